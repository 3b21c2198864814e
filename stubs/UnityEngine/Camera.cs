// A plain stand-in for the Unity engine, not the engine: an orthographic camera looking along +z,
// and the raycast against box colliders that the scripts' hit tests use.
using System;

namespace UnityEngine {

	public class Camera : Behaviour {
		public float orthographicSize = 5;
		public float nearClipPlane = 0.3f;

		// The first camera in the scene.
		public static Camera main {
			get {
				foreach ( GameObject gameObject in GameObject.all ) {
					Camera camera = gameObject.GetComponent<Camera>();
					if ( camera != null ) {
						return camera;
					}
				}
				return null;
			}
		}

		public int pixelWidth {
			get { return Screen.width; }
		}

		public int pixelHeight {
			get { return Screen.height; }
		}

		float HalfWidth() {
			return orthographicSize * pixelWidth / pixelHeight;
		}

		// The z of the point is its distance in front of the camera.
		public Vector3 ViewportToWorldPoint( Vector3 position ) {
			Vector3 camera = transform.position;
			return new Vector3( camera.x + ( position.x * 2 - 1 ) * HalfWidth(), camera.y + ( position.y * 2 - 1 ) * orthographicSize, camera.z + position.z );
		}

		public Vector3 ScreenToWorldPoint( Vector3 position ) {
			return ViewportToWorldPoint( new Vector3( position.x / pixelWidth, position.y / pixelHeight, position.z ) );
		}

		public Vector3 WorldToScreenPoint( Vector3 position ) {
			Vector3 camera = transform.position;
			return new Vector3( ( ( position.x - camera.x ) / HalfWidth() + 1 ) / 2 * pixelWidth, ( ( position.y - camera.y ) / orthographicSize + 1 ) / 2 * pixelHeight, position.z - camera.z );
		}

		// From the near plane, straight ahead.
		public Ray ScreenPointToRay( Vector3 position ) {
			return new Ray( ScreenToWorldPoint( new Vector3( position.x, position.y, nearClipPlane ) ) );
		}
	}

	// Every ray here goes straight ahead along +z, so only its origin is kept.
	public struct Ray {
		public Vector3 origin;

		public Ray( Vector3 origin ) {
			this.origin = origin;
		}
	}

	public struct RaycastHit {
		public Transform transform;
	}

	public class Physics {
		// Finds the nearest box in front of a ray going straight ahead along +z that holds the ray's x
		// and y.
		public static bool Raycast( Ray ray, out RaycastHit hitInfo ) {
			hitInfo = new RaycastHit();
			float nearest = float.MaxValue;
			foreach ( GameObject gameObject in GameObject.all ) {
				BoxCollider box = gameObject.GetComponent<BoxCollider>();
				if ( box == null ) {
					continue;
				}
				Vector3 position = gameObject.transform.position;
				float distance = position.z - ray.origin.z;
				if ( distance >= 0 && distance < nearest && Math.Abs( position.x - ray.origin.x ) <= box.size.x / 2 && Math.Abs( position.y - ray.origin.y ) <= box.size.y / 2 ) {
					nearest = distance;
					hitInfo.transform = gameObject.transform;
				}
			}
			return hitInfo.transform != null;
		}
	}
}
