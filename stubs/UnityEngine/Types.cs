// Stand-in for Unity's value types, built-in components and helpers (no rendering or physics), as src/ and the player call them.
using System ;
using System.Linq ;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z ;

		public Vector3 (float x, float y, float z) {
			this.x = x ;
			this.y = y ;
			this.z = z ;
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0) ; } }
		public static Vector3 one { get { return new Vector3(1, 1, 1) ; } }

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z) ;
		}
		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z) ;
		}
	}

	public struct Quaternion {
		public float x, y, z, w ;
		public static Quaternion identity { get { return new Quaternion { w = 1 } ; } }
	}

	public struct Color {
		public float r, g, b, a ;

		public Color (float r, float g, float b, float a = 1) {
			this.r = r ;
			this.g = g ;
			this.b = b ;
			this.a = a ;
		}

		/// <summary>
		/// Prints each value as it is, where Unity's Color.ToString prints three decimals, such as
		/// RGBA(0.300, 0.300, 0.300, 1.000).
		/// </summary>
		public override string ToString () {
			return "RGBA(" + r + ", " + g + ", " + b + ", " + a + ")" ;
		}
	}

	public class Collider : Behaviour {
	}

	public class Collision {
		public GameObject gameObject { get ; internal set ; }
	}

	public class Rigidbody : Component {
		public Vector3 velocity ;
		public Vector3 angularVelocity ;
	}

	public class GUIText : Behaviour {
		public string text ;
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public enum RuntimePlatform { LinuxPlayer, Android }

	public class AddComponentMenu : Attribute {
		public AddComponentMenu (string menuName) {
		}
	}

	public static class Mathf {
		public static float Max (params float[] values) {
			return values.Max() ;
		}
		public static float Abs (float f) {
			return Math.Abs(f) ;
		}
	}

	public static class Random {
		static System.Random random = new System.Random() ;

		// The upper bound is left out, as in Unity's integer Range.
		public static int Range (int min, int max) {
			return random.Next(min, max) ;
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine(message) ;
		}
		public static void LogWarning (object message) {
			Console.WriteLine("Warning: " + message) ;
		}
	}
}
