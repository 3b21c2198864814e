// A plain stand-in for the Unity engine, not the engine: the scene objects and components that the
// scripts in src/ call, each doing the plain work its name says.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine {

	public class Object {
		public string name;
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public Renderer renderer {
			get { return gameObject.renderer; }
		}

		public AudioSource audio {
			get { return gameObject.audio; }
		}

		public Component GetComponent( string type ) {
			return gameObject.GetComponent( type );
		}
	}

	public class Behaviour : Component {
	}

	public class MonoBehaviour : Behaviour {
	}

	public class GameObject : Object {
		// Every object made so far, in creation order, so the host can list the scene.
		public static List<GameObject> all = new List<GameObject>();

		public Transform transform;
		List<Component> components = new List<Component>();

		public GameObject( string name ) {
			this.name = name;
			transform = AddComponent<Transform>();
			all.Add( this );
		}

		public Renderer renderer {
			get { return GetComponent<Renderer>(); }
		}

		public AudioSource audio {
			get { return GetComponent<AudioSource>(); }
		}

		public Component AddComponent( Type componentType ) {
			Component component = (Component)Activator.CreateInstance( componentType );
			component.gameObject = this;
			components.Add( component );
			return component;
		}

		public T AddComponent<T>() where T : Component {
			return (T)AddComponent( typeof(T) );
		}

		public T GetComponent<T>() where T : Component {
			foreach ( Component component in components ) {
				if ( component is T ) {
					return (T)component;
				}
			}
			return null;
		}

		public Component GetComponent( string type ) {
			foreach ( Component component in components ) {
				if ( component.GetType().Name == type ) {
					return component;
				}
			}
			return null;
		}
	}

	public enum Space { World }

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3( 1, 1, 1 );

		// Turns about the world axes, the only space the scripts ask for.
		public void Rotate( float xAngle, float yAngle, float zAngle, Space relativeTo ) {
			rotation = Quaternion.Euler( xAngle, yAngle, zAngle ) * rotation;
		}

		// Moves along the transform's own axes.
		public void Translate( float x, float y, float z ) {
			Vector3 move = rotation * new Vector3( x, y, z );
			position = new Vector3( position.x + move.x, position.y + move.y, position.z + move.z );
		}
	}

	public class Material {
		public Color color = Color.white;
		public Vector2 mainTextureOffset = new Vector2( 0, 0 );
		public Vector2 mainTextureScale = new Vector2( 1, 1 );
	}

	public class Renderer : Component {
		public Material material = new Material();
	}

	public class TextMesh : Component {
		public string text = "";
	}

	public class AudioSource : Behaviour {
		public float volume = 1;
		public bool isPlaying;

		// Prints a line in place of the speaker.
		public void Play() {
			isPlaying = true;
			Console.WriteLine( "sound: " + gameObject.name + " (volume " + volume.ToString( CultureInfo.InvariantCulture ) + ")" );
		}

		public void Stop() {
			isPlaying = false;
		}
	}

	public class BoxCollider : Component {
		public Vector3 size = new Vector3( 1, 1, 1 );
	}

	// A GUI element covers the screen rectangle centred on its position in viewport units, sized by its
	// scale in viewport units.
	public class GUIElement : Behaviour {
		public bool HitTest( Vector3 screenPosition ) {
			Vector3 centre = transform.position;
			Vector3 size = transform.localScale;
			return Math.Abs( screenPosition.x - centre.x * Screen.width ) <= size.x * Screen.width / 2
				&& Math.Abs( screenPosition.y - centre.y * Screen.height ) <= size.y * Screen.height / 2;
		}
	}

	public class GUIText : GUIElement {
	}

	public class GUITexture : GUIElement {
		public Color color = Color.white;
	}
}
