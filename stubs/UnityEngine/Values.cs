// A plain stand-in for the Unity engine, not the engine: the vector, rotation and colour values the
// scripts in src/ use. Rotations turn about z, then x, then y, as Unity's Euler angles do.
using System;
using System.Globalization;

namespace UnityEngine {

	public struct Vector2 {
		public float x;
		public float y;

		public Vector2( float x, float y ) {
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector2( Vector3 v ) {
			return new Vector2( v.x, v.y );
		}

		public static implicit operator Vector3( Vector2 v ) {
			return new Vector3( v.x, v.y, 0 );
		}

		public override string ToString() {
			return "(" + Vector3.Format( x ) + ", " + Vector3.Format( y ) + ")";
		}
	}

	public struct Vector3 {
		public float x;
		public float y;
		public float z;

		public Vector3( float x, float y, float z ) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		/// <summary>
		/// Prints at most three decimals with trailing zeros dropped, as (1, 0.5, 0); Unity's
		/// Vector3.ToString prints a fixed count of decimals instead, and Unity has no public
		/// Format here.
		/// </summary>
		public static string Format( float value ) {
			// Minus zero prints as 0.
			return ( value == 0 ? 0 : value ).ToString( "0.###", CultureInfo.InvariantCulture );
		}

		public override string ToString() {
			return "(" + Format( x ) + ", " + Format( y ) + ", " + Format( z ) + ")";
		}
	}

	public struct Quaternion {
		public float x;
		public float y;
		public float z;
		public float w;

		public Quaternion( float x, float y, float z, float w ) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity {
			get { return new Quaternion( 0, 0, 0, 1 ); }
		}

		static Quaternion AngleAxis( float degrees, float ax, float ay, float az ) {
			double half = degrees * Math.PI / 360;
			float s = (float)Math.Sin( half );
			return new Quaternion( ax * s, ay * s, az * s, (float)Math.Cos( half ) );
		}

		public static Quaternion Euler( float x, float y, float z ) {
			return AngleAxis( y, 0, 1, 0 ) * AngleAxis( x, 1, 0, 0 ) * AngleAxis( z, 0, 0, 1 );
		}

		public static Quaternion operator *( Quaternion a, Quaternion b ) {
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z );
		}

		public static Vector3 operator *( Quaternion q, Vector3 v ) {
			Quaternion turned = q * new Quaternion( v.x, v.y, v.z, 0 ) * new Quaternion( -q.x, -q.y, -q.z, q.w );
			return new Vector3( turned.x, turned.y, turned.z );
		}

		// Each angle in [0, 360).
		public Vector3 eulerAngles {
			get {
				double m02 = 2 * ( x * z + w * y ), m12 = 2 * ( y * z - w * x ), m22 = 1 - 2 * ( x * x + y * y );
				double m10 = 2 * ( x * y + w * z ), m11 = 1 - 2 * ( x * x + z * z );
				return new Vector3( Degrees( Math.Asin( Math.Clamp( -m12, -1, 1 ) ) ), Degrees( Math.Atan2( m02, m22 ) ), Degrees( Math.Atan2( m10, m11 ) ) );
			}
		}

		static float Degrees( double radians ) {
			double degrees = radians * 180 / Math.PI;
			return (float)( degrees < 0 ? degrees + 360 : degrees );
		}
	}

	public struct Color {
		public float r;
		public float g;
		public float b;
		public float a;

		public Color( float r, float g, float b, float a ) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color black {
			get { return new Color( 0, 0, 0, 1 ); }
		}

		public static Color white {
			get { return new Color( 1, 1, 1, 1 ); }
		}

		/// <summary>
		/// Unity prints each channel with three fixed decimals, as RGBA(1.000, 1.000, 1.000,
		/// 1.000), where this stub prints RGBA(1, 1, 1, 1).
		/// </summary>
		public override string ToString() {
			return "RGBA(" + Vector3.Format( r ) + ", " + Vector3.Format( g ) + ", " + Vector3.Format( b ) + ", " + Vector3.Format( a ) + ")";
		}
	}
}
