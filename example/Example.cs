// Plays the Unity engine's part for one scene: builds it as its scene file would, calls Start, runs
// frames, feeds taps and touches, and prints the screen.
// dotnet run --project example -- SCENE [NAME=VALUE ...] [STEP ...]
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public class Example {

	/// <summary>
	/// Maps the SCENE argument to the script type placed on the scene's script object; Main checks
	/// the name here first, because the constructor indexes this dictionary without a check.
	/// </summary>
	public static Dictionary<string, Type> scenes = new Dictionary<string, Type> {
		{ "cutscene", typeof(CutSceneScript) },
		{ "credits", typeof(EndGameScript) },
		{ "backdrop", typeof(BackImageJitter) },
		{ "model", typeof(ModelSpin) },
		{ "analytics", typeof(FlurryAndroidEventStuff) },
	};

	// The objects the scripts read a TextMesh from, and those they hit-test.
	static string[] textObjects = { "helpTitle", "helpText", "continueText", "skateRedS_K_A_T_E", "skateBlueS_K_A_T_E",
		"skateReadyText", "skateReadyTextScore", "skateReadyTextScoreToBeat", "skateBlueText", "skateBlueSmallText",
		"skateRedText", "skateRedSmallText", "textTitle", "textBody", "textTitleShadow", "textBodyShadow" };
	/// <summary>
	/// continueText is in both lists, so it gets both a TextMesh and a collider.
	/// </summary>
	static string[] buttonObjects = { "homeIcon", "retryText", "continueText" };

	public Camera camera;
	public MonoBehaviour script;

	/// <summary>
	/// Resets the statics a previous Example left behind (the object list, a pending level load,
	/// the clock), so each scene starts empty at time 0.
	/// </summary>
	public Example( string sceneName ) {
		GameObject.all.Clear();
		Application.levelToLoad = -1;
		Time.time = 0;
		// The camera is made first, so Camera.main, which returns the first camera in
		// GameObject.all, finds it.
		camera = new GameObject( "Main Camera" ).AddComponent<Camera>();
		script = (MonoBehaviour)NewObject( sceneName ).AddComponent( scenes[sceneName] );
		// Only public instance fields declared on the script's own type are filled, not inherited
		// ones. Each Transform or GameObject field gets a new object named after the field, in
		// field order, and Print later lists objects in that same order.
		foreach ( FieldInfo field in script.GetType().GetFields( BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly ) ) {
			if ( field.FieldType == typeof(Camera) ) {
				field.SetValue( script, camera );
			} else if ( field.FieldType == typeof(Transform) || field.FieldType == typeof(GameObject) ) {
				GameObject item = NewObject( field.Name );
				if ( Array.IndexOf( textObjects, field.Name ) >= 0 ) {
					item.AddComponent<TextMesh>();
				}
				if ( Array.IndexOf( buttonObjects, field.Name ) >= 0 ) {
					// Two world units wide and one high, centred on the object; the stub raycast
					// hits when the ray's x and y fall within half of that.
					item.AddComponent<BoxCollider>().size = new Vector3( 2, 1, 1 );
				}
				// Only GameObject fields get an AudioSource, which the audio property looks up; a
				// Transform field's object has none.
				if ( field.FieldType == typeof(GameObject) ) {
					item.AddComponent<AudioSource>();
					field.SetValue( script, item );
				} else {
					field.SetValue( script, item.transform );
				}
			}
		}
	}

	// Scene art is a blank placeholder in front of the camera.
	static GameObject NewObject( string name ) {
		GameObject item = new GameObject( name );
		// With the camera left at the origin, z 10 puts the object 10 units ahead, past the 0.3
		// near plane, at screen centre (480, 320) on the 960 by 640 screen.
		item.transform.position = new Vector3( 0, 0, 10 );
		item.AddComponent<Renderer>();
		return item;
	}

	public static GameObject Find( string name ) {
		// Gives the first object with that name in creation order, or null when no object has it.
		return GameObject.all.Find( item => item.name == name );
	}

	// Sets a GlobalSettings static field from NAME=VALUE.
	public static void Set( string assignment ) {
		// Splits at the first '=' only, so the value may itself contain '='.
		string[] parts = assignment.Split( '=', 2 );
		FieldInfo field = typeof(GlobalSettings).GetField( parts[0] );
		if ( field == null ) {
			throw new ArgumentException( "GlobalSettings has no field " + parts[0] );
		}
		// The invariant culture makes 1.5 read as a float whatever the machine's locale; a value
		// that can't convert to the field's type throws.
		field.SetValue( null, Convert.ChangeType( parts[1], field.FieldType, CultureInfo.InvariantCulture ) );
	}

	// Unity calls a script's messages by name, private or not.
	public void Send( string message ) {
		// No parameter types are given and the call passes no arguments, so the message must be a
		// method without parameters; a script that lacks the method is skipped, as Unity does.
		MethodInfo method = script.GetType().GetMethod( message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic );
		if ( method != null ) {
			method.Invoke( script, null );
		}
	}

	public void Frame() {
		// A fixed 30 frames a second: after 30 frames Time.time is 1, up to float rounding.
		Time.deltaTime = 1 / 30f;
		Time.time += Time.deltaTime;
		Send( "Update" );
		// Cleared after Update, so a tap reads as down for one frame only, as GetButtonDown
		// expects.
		Input.buttonsDown.Clear();
	}

	public void Tap( string objectName ) {
		// Taps at the object's screen point: an object at (0, 0, 10) gives (480, 320, 10). A name
		// that no object has gives null from Find, and this line then throws.
		Input.mousePosition = camera.WorldToScreenPoint( Find( objectName ).transform.position );
		Input.buttonsDown.Add( "Fire1" );
		Frame();
	}

	public void Touch( float x, float y, TouchPhase phase ) {
		Input.touches = new Touch[] { new Touch { position = new Vector2( x, y ), phase = phase } };
		Frame();
		// Emptied after the frame, so the next frame sees touchCount 0.
		Input.touches = new Touch[0];
	}

	// One touch from the screen centre, moved dx, dy pixels over 10 frames, then lifted.
	public void Swipe( float dx, float dy ) {
		// swipe:100,0 begins at (480, 320), moves through x 490, 500 and on up to 580, and ends at
		// 580: twelve frames in all.
		float x = Screen.width / 2f, y = Screen.height / 2f;
		Touch( x, y, TouchPhase.Began );
		for ( int i = 1; i <= 10; i++ ) {
			Touch( x + dx * i / 10, y + dy * i / 10, TouchPhase.Moved );
		}
		Touch( x + dx, y + dy, TouchPhase.Ended );
	}

	public void Run( string step ) {
		string[] parts = step.Split( ':', 2 );
		if ( parts[0] == "wait" ) {
			// Seconds become frames at 30 a second, rounded: wait:2.5 runs 75 frames, and
			// wait:0.01 runs none.
			int frames = (int)Math.Round( float.Parse( parts[1], CultureInfo.InvariantCulture ) * 30 );
			// Stops early once a script calls Application.LoadLevel, since the next scene isn't
			// run here.
			for ( int i = 0; i < frames && Application.levelToLoad < 0; i++ ) {
				Frame();
			}
		} else if ( parts[0] == "tap" ) {
			Tap( parts[1] );
		} else if ( parts[0] == "swipe" ) {
			string[] delta = parts[1].Split( ',' );
			Swipe( float.Parse( delta[0], CultureInfo.InvariantCulture ), float.Parse( delta[1], CultureInfo.InvariantCulture ) );
		} else if ( step == "pause" ) {
			Send( "OnApplicationPause" );
		} else if ( step == "quit" ) {
			Send( "OnApplicationQuit" );
		} else {
			throw new ArgumentException( "unknown step " + step );
		}
	}

	// A line per object inside the camera's view.
	public void Print() {
		foreach ( GameObject item in GameObject.all ) {
			Vector3 onScreen = camera.WorldToScreenPoint( item.transform.position );
			// Skips objects outside the screen rectangle or closer than the near plane. The camera
			// itself, at distance 0, is skipped here, so its missing Renderer is never read below.
			if ( onScreen.x < 0 || onScreen.x > Screen.width || onScreen.y < 0 || onScreen.y > Screen.height || onScreen.z < camera.nearClipPlane ) {
				continue;
			}
			string line = item.name + " " + item.transform.position;
			TextMesh text = item.GetComponent<TextMesh>();
			if ( text != null ) {
				line += " \"" + text.text.Replace( "\n", "\\n" ) + "\"";
			}
			// Every printed object needs a Renderer, which NewObject gives each one.
			Material material = item.renderer.material;
			line += " colour " + material.color;
			if ( !material.mainTextureOffset.Equals( new Vector2( 0, 0 ) ) ) {
				line += " offset " + material.mainTextureOffset;
			}
			if ( !item.transform.rotation.Equals( Quaternion.identity ) ) {
				line += " rotation " + item.transform.rotation.eulerAngles;
			}
			Console.WriteLine( line );
		}
	}

	public static int Main( string[] args ) {
		// Returns 1 with the usage text when no scene is named or the name is not in scenes.
		if ( args.Length == 0 || !scenes.ContainsKey( args[0] ) ) {
			Console.WriteLine( "usage: dotnet run --project example -- SCENE [NAME=VALUE ...] [STEP ...]" );
			Console.WriteLine( "scenes: " + string.Join( ", ", scenes.Keys ) + "; steps: wait:S tap:OBJECT swipe:DX,DY pause quit" );
			return 1;
		}
		Example scene = new Example( args[0] );
		int next = 1;
		// Leading NAME=VALUE arguments are settings, applied before Start so the script reads
		// them; the first argument without '=' begins the steps.
		for ( ; next < args.Length && args[next].Contains( "=" ); next++ ) {
			Set( args[next] );
		}
		scene.Send( "Start" );
		Console.WriteLine( "== after Start" );
		scene.Print();
		// Stops once a level load is asked for, leaving any later steps unrun.
		for ( ; next < args.Length && Application.levelToLoad < 0; next++ ) {
			scene.Run( args[next] );
			Console.WriteLine( "== after " + args[next] );
			scene.Print();
			// quit ends the run after its screen is printed.
			if ( args[next] == "quit" ) {
				break;
			}
		}
		// Unity saves the preferences on quit.
		PlayerPrefs.Save();
		return 0;
	}
}
