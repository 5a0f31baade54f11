// Stand-in for Unity's object model (UnityEngine): Object, GameObject, Component, Behaviour and
// MonoBehaviour with Invoke and coroutines. A destroyed object compares equal to null, as in Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		static int lastID;
		readonly int id = ++lastID;
		string objectName = string.Empty;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public int GetInstanceID () { return id; }

		public static bool operator == (Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b) { return !(a == b); }
		public static implicit operator bool (Object o) { return o != null; }
		public override bool Equals (object o) { return ReferenceEquals (this, o) || (o == null && destroyed); }
		public override int GetHashCode () { return id; }
		public override string ToString () { return name + " (" + GetType ().Name + ")"; }

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) { return Host.Clone (original, position, rotation); }
		public static T Instantiate<T> (T original) where T : Object { return (T)Host.Clone (original, null, null); }

		/// <summary>Destroys at the end of the frame (or after t seconds), as Unity does.</summary>
		public static void Destroy (Object o) { Host.DestroyLater (o, 0); }
		public static void Destroy (Object o, float t) { Host.DestroyLater (o, t); }
		public static void DestroyImmediate (Object o) { Host.DestroyNow (o); }

		public static void DontDestroyOnLoad (Object o)
		{
			GameObject g = o as GameObject ?? (o as Component).gameObject;
			// This stub marks the root of any object passed in, whereas Unity keeps only root
			// objects or their components and warns for the rest.
			g.transform.root.gameObject.keep = true;
		}

		public static Object FindObjectOfType (Type type) { return Host.Find (type, false).FirstOrDefault (); }
		public static T FindObjectOfType<T> () where T : Object { return (T)FindObjectOfType (typeof (T)); }
		public static T[] FindObjectsOfType<T> () where T : Object { return (T[])FindObjectsOfType (typeof (T)); }

		/// <summary>Components on active objects, as an array of the asked type so that `as T[]` works.</summary>
		public static Object[] FindObjectsOfType (Type type)
		{
			List<Component> found = Host.Find (type, false).ToList ();
			Array result = Array.CreateInstance (type, found.Count);
			for (int i = 0; i < found.Count; i++)
				result.SetValue (found [i], i);
			return (Object[])result;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool keep;
		bool active = true;
		/// <summary>
		/// Any string is accepted here, while Unity throws when the tag is not defined in the
		/// project.
		/// </summary>
		public string tag = "Untagged";

		public GameObject () : this ("New Game Object") { }

		public GameObject (string name)
		{
			this.name = name;
			AddComponent (typeof (Transform));
			Host.objects.Add (this);
		}

		public Transform transform { get { return (Transform)components [0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value)
		{
			if (active == value)
				return;
			active = value;
			Host.Sync (this, true);
		}

		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof (T)); }

		public Component AddComponent (Type type)
		{
			// Asking for a second Transform just returns the existing one here, where Unity
			// refuses the add and returns null; asking for RectTransform swaps the first slot, as
			// Unity does.
			if (typeof (Transform).IsAssignableFrom (type)) {
				if (components.Count > 0 && !(components [0] is RectTransform) && type == typeof (RectTransform))
					components [0] = ((Transform)components [0]).ToRect ();
				else if (components.Count == 0)
					components.Add (new Transform { gameObject = this });
				return components [0];
			}
			foreach (RequireComponent r in type.GetCustomAttributes (typeof (RequireComponent), true))
				if (GetComponent (r.type) == null)
					AddComponent (r.type);
			if (typeof (UI.Graphic).IsAssignableFrom (type) || typeof (UI.Selectable).IsAssignableFrom (type))
				AddComponent (typeof (RectTransform));
			Component c = (Component)Activator.CreateInstance (type, true);
			c.gameObject = this;
			Host.FillEmpty (c);
			components.Add (c);
			Host.Sync (this, false);
			return c;
		}

		public Component GetComponent (Type type) { return components.FirstOrDefault (c => type.IsInstanceOfType (c)); }
		public T GetComponent<T> () { return components.OfType<T> ().FirstOrDefault (); }
		public T GetComponentInChildren<T> () { return GetComponentsInChildren<T> ().FirstOrDefault (); }
		public T[] GetComponentsInChildren<T> () { return GetComponentsInChildren<T> (false); }
		public T[] GetComponentsInChildren<T> (bool includeInactive) { return Host.Subtree (this, includeInactive).SelectMany (g => g.components.OfType<T> ()).ToArray (); }

		/// <summary>Calls the named method on every MonoBehaviour of this object (host events such as OnMouseDown).</summary>
		public void SendMessage (string methodName) { Host.Send (this, methodName, null); }

		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public Animation animation { get { return GetComponent<Animation> (); } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
		public Collider collider { get { return GetComponent<Collider> (); } }
	}

	public class Component : Object
	{
		[NonSerialized] internal GameObject gameObjectRef;
		[NonSerialized] internal bool awoken;

		public GameObject gameObject { get { return gameObjectRef; } internal set { gameObjectRef = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
		public T GetComponentInChildren<T> () { return gameObject.GetComponentInChildren<T> (); }
		public T[] GetComponentsInChildren<T> () { return gameObject.GetComponentsInChildren<T> (); }
		public T[] GetComponentsInChildren<T> (bool includeInactive) { return gameObject.GetComponentsInChildren<T> (includeInactive); }
		public void SendMessage (string methodName) { gameObject.SendMessage (methodName); }

		public AudioSource audio { get { return gameObject.audio; } }
		public Animation animation { get { return gameObject.animation; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Collider collider { get { return gameObject.collider; } }
	}

	public class Behaviour : Component
	{
		[NonSerialized] internal bool enableSent, started;
		bool isEnabled = true;

		public bool enabled {
			get { return isEnabled; }
			set {
				if (isEnabled == value)
					return;
				isEnabled = value;
				Host.Sync (gameObject, false);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke (string methodName, float time) { Host.Schedule (this, methodName, time, 0); }
		public void InvokeRepeating (string methodName, float time, float repeatRate) { Host.Schedule (this, methodName, time, repeatRate); }
		public void CancelInvoke (string methodName) { Host.Unschedule (this, methodName); }
		public bool IsInvoking (string methodName) { return Host.IsScheduled (this, methodName); }
		public Coroutine StartCoroutine (IEnumerator routine) { return Host.StartRoutine (this, routine); }
		public Coroutine StartCoroutine (string methodName) { return Host.StartRoutine (this, (IEnumerator)Host.Body (this, methodName, null)); }
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal bool done;
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public readonly Type type;

		public RequireComponent (Type type) { this.type = type; }
	}

	[AttributeUsage (AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }

	[AttributeUsage (AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }
}
