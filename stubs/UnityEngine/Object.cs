// Stand-in for Unity's scene objects (not the engine): objects, components, transforms and messages, as src/ and the player call them.
using System ;
using System.Collections ;
using System.Collections.Generic ;
using System.Linq ;
using System.Reflection ;

namespace UnityEngine {

	public class Object {
		public string name ;
		internal bool destroyed ;

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator == (Object a, Object b) {
			bool aGone = (object)a == null || a.destroyed ;
			bool bGone = (object)b == null || b.destroyed ;
			return aGone || bGone ? aGone && bGone : (object)a == (object)b ;
		}
		public static bool operator != (Object a, Object b) {
			return !(a == b) ;
		}
		public static implicit operator bool (Object o) {
			return o != null ;
		}

		/// <summary>
		/// Only a GameObject can be copied here, while Unity's Instantiate also accepts a
		/// component.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject copy = ((GameObject)original).Copy(original.name + "(Clone)") ;
			copy.transform.position = position ;
			copy.transform.rotation = rotation ;
			return copy ;
		}

		public static void Destroy (Object o) {
			if (o is Component) {
				((Component)o).gameObject.components.Remove((Component)o) ;
				o.destroyed = true ;
				return ;
			}
			GameObject g = (GameObject)o ;
			if (g.activeInHierarchy)
				g.Enable(false) ;
			g.transform.parent = null ;
			g.Kill() ;
		}
	}

	public class GameObject : Object {
		// The loaded scene's objects, children included; prefabs are kept out of it.
		internal static List<GameObject> all = new List<GameObject>() ;
		internal List<Component> components = new List<Component>() ;
		public string tag = "Untagged" ;
		public Transform transform { get ; private set ; }
		bool active = true ;

		public GameObject (string name) {
			this.name = name ;
			transform = new Transform { gameObject = this } ;
			components.Add(transform) ;
			all.Add(this) ;
		}

		public bool activeSelf { get { return active ; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy) ; } }
		public GUIText guiText { get { return GetComponent<GUIText>() ; } }
		public Collider collider { get { return GetComponent<Collider>() ; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>() ; } }

		public void SetActive (bool value) {
			bool was = activeInHierarchy ;
			active = value ;
			if (was != activeInHierarchy)
				Enable(value) ;
		}

		internal void Enable (bool on) {
			SendMessage(on ? "OnEnable" : "OnDisable", SendMessageOptions.DontRequireReceiver) ;
			foreach (Transform child in transform)
				if (child.gameObject.activeSelf)
					child.gameObject.Enable(on) ;
		}

		internal void Kill () {
			destroyed = true ;
			all.Remove(this) ;
			foreach (Component c in components)
				c.destroyed = true ;
			foreach (Transform child in transform)
				child.gameObject.Kill() ;
		}

		internal GameObject Copy (string copyName) {
			GameObject copy = new GameObject(copyName) ;
			copy.tag = tag ;
			copy.active = active ;
			foreach (Component c in components)
				if (!(c is Transform))
					copy.components.Add(c.Clone(copy)) ;
			foreach (Transform child in transform) {
				GameObject childCopy = child.gameObject.Copy(child.gameObject.name) ;
				childCopy.transform.parent = copy.transform ;
				childCopy.transform.localPosition = child.localPosition ;
			}
			return copy ;
		}

		public T GetComponent<T> () where T : Component {
			return (T)components.FirstOrDefault(c => c is T) ;
		}

		public T AddComponent<T> () where T : Component {
			return (T)AddComponent(typeof(T)) ;
		}

		public Component AddComponent (Type type) {
			Component c = (Component)Activator.CreateInstance(type) ;
			c.gameObject = this ;
			components.Add(c) ;
			if (activeInHierarchy)
				c.Call("OnEnable", null) ;
			return c ;
		}

		// Calls the method on each of the object's scripts, whatever its access.
		public void SendMessage (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
			bool received = false ;
			foreach (Component c in components.ToArray())
				received |= c.Call(methodName, value) ;
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.Log("SendMessage " + methodName + " has no receiver on " + name) ;
		}

		public void SendMessage (string methodName, SendMessageOptions options) {
			SendMessage(methodName, null, options) ;
		}

		public static GameObject Find (string name) {
			return all.FirstOrDefault(o => o.name == name && o.activeInHierarchy) ;
		}

		public static GameObject FindWithTag (string tag) {
			return all.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy) ;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get ; internal set ; }
		public Transform transform { get { return gameObject.transform ; } }
		internal bool started ;

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T>() ;
		}

		internal Component Clone (GameObject owner) {
			Component c = (Component)MemberwiseClone() ;
			c.gameObject = owner ;
			return c ;
		}

		internal bool Call (string method, object value) {
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) ;
			if (m == null)
				return false ;
			ParameterInfo[] p = m.GetParameters() ;
			if (p.Length == 1 && value != null && !p[0].ParameterType.IsInstanceOfType(value))
				value = Convert.ChangeType(value, p[0].ParameterType) ;
			try {
				m.Invoke(this, p.Length == 0 ? null : new object[] { value }) ;
			}
			catch (TargetInvocationException e) {
				Debug.Log(e.InnerException) ;
			}
			return true ;
		}
	}

	public class Behaviour : Component {
		public bool enabled = true ;
	}

	public class MonoBehaviour : Behaviour {
	}

	public class Transform : Component, IEnumerable {
		Transform mParent ;
		List<Transform> children = new List<Transform>() ;
		public Vector3 localPosition ;
		public Vector3 localScale = Vector3.one ;
		public Quaternion rotation = Quaternion.identity ;
		public Quaternion localRotation = Quaternion.identity ;

		public Vector3 position {
			// World position is the parent's plus the local offset, ignoring the parent's rotation
			// and scale, which Unity applies.
			get { return mParent == null ? localPosition : mParent.position + localPosition ; }
			set { localPosition = mParent == null ? value : value - mParent.position ; }
		}

		// Setting the parent keeps the world position, as in Unity.
		public Transform parent {
			get { return mParent ; }
			set {
				Vector3 p = position ;
				if (mParent != null)
					mParent.children.Remove(this) ;
				mParent = value ;
				if (value != null)
					value.children.Add(this) ;
				position = p ;
			}
		}

		public IEnumerator GetEnumerator () {
			return children.ToArray().GetEnumerator() ;
		}
	}
}
