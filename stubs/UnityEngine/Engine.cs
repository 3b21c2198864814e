// A plain stand-in for the Unity engine, not the engine: input, time, screen, application and log
// as the scripts in src/ read them. The host program sets input and time frame by frame.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}

	public class Input {
		public static Vector3 mousePosition;
		public static Touch[] touches = new Touch[0];
		// The buttons pressed in this frame; the host clears them after it.
		public static List<string> buttonsDown = new List<string>();

		public static int touchCount {
			get { return touches.Length; }
		}

		public static bool GetButtonDown( string buttonName ) {
			return buttonsDown.Contains( buttonName );
		}
	}

	public class Time {
		public static float deltaTime;
		public static float time;
		public static float timeScale = 1;
	}

	public class Screen {
		public static int width = 960;
		public static int height = 640;
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public class Application {
		public static bool isEditor = false;
		// There is no network here.
		public static NetworkReachability internetReachability = NetworkReachability.NotReachable;
		// The scene asked for last, -1 while none is; the other scenes are not part of this project.
		public static int levelToLoad = -1;

		public static void LoadLevel( int index ) {
			levelToLoad = index;
			Console.WriteLine( "LoadLevel " + index );
		}
	}

	public class Debug {
		public static void Log( object message ) {
			Console.WriteLine( message );
		}
	}

	public class Mathf {
		public static int Min( int a, int b ) {
			return Math.Min( a, b );
		}

		public static float Min( float a, float b ) {
			return Math.Min( a, b );
		}

		public static int Max( int a, int b ) {
			return Math.Max( a, b );
		}

		public static float Max( float a, float b ) {
			return Math.Max( a, b );
		}
	}

	public class Random {
		static System.Random generator = new System.Random();

		// In [0, 1).
		public static float value {
			get { return (float)generator.NextDouble(); }
		}
	}
}
