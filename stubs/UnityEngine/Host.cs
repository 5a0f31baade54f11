// Stand-in for the Unity player loop, and the host's part of it (not in Unity): Host.Step advances one
// frame (Start, physics, Update, Invokes and coroutines, LateUpdate, OnGUI), Host.Load builds a level
// through the builder registered for it, and Host.Reset empties the world between tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		class Timer
		{
			public MonoBehaviour owner;
			public string method;
			public Action action;
			public float due, repeat;
		}

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public Coroutine handle;
			public float until;
			public int frame;
		}

		internal static readonly List<GameObject> objects = new List<GameObject> ();
		static readonly List<Timer> timers = new List<Timer> ();
		static readonly List<Routine> routines = new List<Routine> ();
		static readonly List<Object> doomed = new List<Object> ();
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action> ();
		static readonly List<string> levels = new List<string> ();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();
		static int loading;
		internal static string pendingLevel;

		/// <summary>Exceptions thrown by the game's messages; Unity logs them and goes on, and so does the host.</summary>
		public static readonly List<Exception> errors = new List<Exception> ();

		/// <summary>Registers the builder that Application.LoadLevel(name) runs.</summary>
		public static void Register (string level, Action build)
		{
			if (!levels.Contains (level))
				levels.Add (level);
			builders [level] = build;
		}

		internal static string LevelName (int index) { return levels [index]; }

		/// <summary>Removes the objects not kept by DontDestroyOnLoad and builds the level, as Unity loads a scene.</summary>
		public static void Load (string level)
		{
			foreach (GameObject g in objects.ToArray ())
				if (!g.keep && g.transform.parent == null)
					DestroyNow (g);
			Application.loadedLevelName = level;
			// Here a level's index is its place in registration order, whereas Unity takes it from
			// the scene list in the build settings.
			Application.loadedLevel = levels.IndexOf (level);
			Action build;
			if (builders.TryGetValue (level, out build))
				Build (build);
		}

		/// <summary>Creates objects as a scene holds them: Awake and OnEnable run once all are built.</summary>
		public static void Build (Action build)
		{
			loading++;
			try {
				build ();
			} finally {
				loading--;
			}
			foreach (GameObject g in objects.ToArray ())
				if (g.transform.parent == null)
					Sync (g, true);
		}

		/// <summary>Advances one frame by the given seconds of real time.</summary>
		public static void Step (float seconds)
		{
			Time.Advance (seconds);
			Flush ();
			StartNew ();
			// FixedUpdate and the physics step run exactly once per frame over the whole
			// deltaTime, unlike Unity, whose fixed timestep can run them several times or not at
			// all in one frame; a zero deltaTime, as at time scale zero, skips both.
			if (Time.deltaTime > 0) {
				Broadcast ("FixedUpdate");
				Physics.Step (Time.deltaTime);
			}
			StartNew ();
			Broadcast ("Update");
			RunTimers ();
			RunRoutines ();
			Broadcast ("LateUpdate");
			// Tweens advance after every LateUpdate here, while the LeanTween library advances
			// them in an Update of its own, among the other Updates.
			LeanTween.Tick (Time.deltaTime);
			// OnGUI gets one call per frame here; Unity calls it at least twice a frame, for
			// layout and repaint, and again for each input event.
			Broadcast ("OnGUI");
			Flush ();
			Input.EndFrame ();
			if (pendingLevel != null) {
				string level = pendingLevel;
				pendingLevel = null;
				Load (level);
			}
		}

		/// <summary>Calls Start on each enabled behaviour that has not started, before its first FixedUpdate or Update.</summary>
		static void StartNew ()
		{
			foreach (Behaviour b in Live ())
				if (!b.started && b.enabled && b.gameObject.activeInHierarchy) {
					b.started = true;
					Call (b, "Start", null);
				}
		}

		/// <summary>
		/// Empties the world and every stand-in's state, as a new run of the program starts; with
		/// keepSaved the PlayerPrefs stay, as they do on the device.
		/// </summary>
		public static void Reset (bool keepSaved = false)
		{
			foreach (GameObject g in objects.ToArray ())
				Kill (g);
			objects.Clear ();
			timers.Clear ();
			routines.Clear ();
			doomed.Clear ();
			errors.Clear ();
			pendingLevel = null;
			Time.Reset ();
			Input.Reset ();
			if (!keepSaved)
				PlayerPrefs.DeleteAll ();
			Application.Reset ();
			Physics.Reset ();
			LeanTween.Reset ();
			Unibiller.Reset ();
			Advertisements.Advertisement.Reset ();
			GooglePlayGames.PlayGamesPlatform.Reset ();
			Social.Active = null;
		}

		static IEnumerable<Behaviour> Live ()
		{
			return objects.ToArray ().Where (g => g.activeInHierarchy).SelectMany (g => g.components.OfType<Behaviour> ().ToArray ());
		}

		static void Broadcast (string message)
		{
			foreach (Behaviour b in Live ())
				if (b.enabled && !b.destroyed && b.gameObject.activeInHierarchy)
					Call (b, message, null);
		}

		internal static void Send (GameObject g, string message, object arg)
		{
			if (!g.activeInHierarchy)
				return;
			foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour> ().ToArray ())
				if (!m.destroyed)
					Call (m, message, arg);
		}

		/// <summary>Calls a message by name, private ones included; a coroutine it returns is started.</summary>
		internal static object Call (Component target, string name, object arg)
		{
			object result = Body (target, name, arg);
			if (result is IEnumerator && target is MonoBehaviour)
				return StartRoutine ((MonoBehaviour)target, (IEnumerator)result);
			return result;
		}

		internal static object Body (Component target, string name, object arg)
		{
			MethodInfo m;
			Type type = target.GetType ();
			if (!methods.TryGetValue ((type, name), out m)) {
				for (Type t = type; t != null && m == null; t = t.BaseType)
					m = t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where (x => x.Name == name && x.GetParameters ().Length <= 1).OrderByDescending (x => x.GetParameters ().Length).FirstOrDefault ();
				methods [(type, name)] = m;
			}
			if (m == null)
				return null;
			try {
				return m.Invoke (target, m.GetParameters ().Length == 0 ? null : new object[] { arg });
			} catch (TargetInvocationException e) {
				errors.Add (e.InnerException);
				Debug.LogException (e.InnerException);
				return null;
			}
		}

		internal static void FillEmpty (Component c)
		{
			foreach (FieldInfo f in Serialized (c.GetType ()))
				if (f.GetValue (c) == null) {
					if (f.FieldType == typeof (string))
						f.SetValue (c, string.Empty);
					else if (f.FieldType.IsArray)
						f.SetValue (c, Array.CreateInstance (f.FieldType.GetElementType (), 0));
					else if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition () == typeof (List<>))
						f.SetValue (c, Activator.CreateInstance (f.FieldType));
				}
		}

		/// <summary>The fields Unity's serializer keeps: public or [SerializeField], not static, readonly or [NonSerialized].</summary>
		static IEnumerable<FieldInfo> Serialized (Type type)
		{
			for (Type t = type; t != typeof (Component) && t != null; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if ((f.IsPublic || f.IsDefined (typeof (SerializeField)) || t.Assembly == typeof (Host).Assembly) && !f.IsInitOnly && !f.IsNotSerialized)
						yield return f;
		}

		/// <summary>
		/// Sends Awake, OnEnable and OnDisable so that each component's state matches its object's
		/// activity: first every Awake due in the hierarchy, then every OnEnable and OnDisable.
		/// </summary>
		internal static void Sync (GameObject root, bool recursive)
		{
			if (loading > 0 || root.destroyed)
				return;
			List<GameObject> tree = recursive ? Subtree (root, true).ToList () : new List<GameObject> { root };
			foreach (GameObject g in tree)
				foreach (Component c in g.components.ToArray ())
					if (!c.awoken && g.activeInHierarchy && !c.destroyed) {
						c.awoken = true;
						if (c is MonoBehaviour)
							Call (c, "Awake", null);
					}
			foreach (GameObject g in tree)
				foreach (Behaviour b in g.components.OfType<Behaviour> ().ToArray ()) {
					bool on = b.awoken && b.enabled && g.activeInHierarchy && !b.destroyed;
					if (on == b.enableSent)
						continue;
					b.enableSent = on;
					if (!on)
						routines.RemoveAll (r => r.owner == b && !b.gameObject.activeInHierarchy);
					Call (b, on ? "OnEnable" : "OnDisable", null);
				}
		}

		internal static IEnumerable<GameObject> Subtree (GameObject root, bool includeInactive)
		{
			if (!includeInactive && !root.activeInHierarchy)
				yield break;
			yield return root;
			foreach (Transform c in root.transform.children.ToArray ())
				foreach (GameObject g in Subtree (c.gameObject, includeInactive))
					yield return g;
		}

		internal static IEnumerable<Component> Find (Type type, bool includeInactive)
		{
			return objects.ToArray ().Where (g => includeInactive || g.activeInHierarchy).SelectMany (g => g.components).Where (c => type.IsInstanceOfType (c));
		}

		internal static Object Clone (Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object> (ReferenceEqualityComparer.Instance);
			GameObject copy;
			loading++;
			try {
				copy = CopyTree (source, null, map);
				foreach (KeyValuePair<Object, Object> pair in map.ToArray ())
					if (pair.Key is Component && !(pair.Key is Transform))
						foreach (FieldInfo f in Serialized (pair.Key.GetType ()))
							f.SetValue (pair.Value, CopyValue (f.GetValue (pair.Key), map));
				copy.name = source.name + "(Clone)";
				if (position.HasValue)
					copy.transform.position = position.Value;
				if (rotation.HasValue)
					copy.transform.rotation = rotation.Value;
			} finally {
				loading--;
			}
			Sync (copy, true);
			return map [original];
		}

		static GameObject CopyTree (GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject g = new GameObject (source.name) { tag = source.tag };
			if (source.transform is RectTransform)
				g.AddComponent<RectTransform> ();
			map [source] = g;
			map [source.transform] = g.transform;
			Transform s = source.transform, t = g.transform;
			if (parent != null)
				t.SetParent (parent, false);
			t.localPosition = s.localPosition;
			t.localRotation = s.localRotation;
			t.localScale = s.localScale;
			if (s is RectTransform) {
				((RectTransform)t).anchorMin = ((RectTransform)s).anchorMin;
				((RectTransform)t).anchorMax = ((RectTransform)s).anchorMax;
			}
			foreach (Component c in source.components.Skip (1)) {
				Component n = (Component)Activator.CreateInstance (c.GetType (), true);
				n.gameObject = g;
				g.components.Add (n);
				map [c] = n;
			}
			if (!source.activeSelf)
				g.SetActive (false);
			foreach (Transform child in s.children.ToArray ())
				CopyTree (child.gameObject, t, map);
			return g;
		}

		static object CopyValue (object value, Dictionary<Object, Object> map)
		{
			Object o = value as Object;
			if ((object)o != null) {
				Object mapped;
				return map.TryGetValue (o, out mapped) ? mapped : o;
			}
			if (value is Array) {
				Array a = (Array)((Array)value).Clone ();
				for (int i = 0; i < a.Length; i++)
					a.SetValue (CopyValue (a.GetValue (i), map), i);
				return a;
			}
			if (value is IList && value.GetType ().IsGenericType) {
				IList list = (IList)Activator.CreateInstance (value.GetType ());
				foreach (object item in (IList)value)
					list.Add (CopyValue (item, map));
				return list;
			}
			// Any other reference, such as an instance of a Serializable class, is shared between
			// the copy and the original, whereas Unity's Instantiate gives the copy its own
			// instance.
			return value;
		}

		internal static void DestroyLater (Object o, float delay)
		{
			if (delay <= 0)
				doomed.Add (o);
			else
				timers.Add (new Timer { action = () => doomed.Add (o), due = Time.time + delay });
		}

		static void Flush ()
		{
			while (doomed.Count > 0) {
				Object o = doomed [0];
				doomed.RemoveAt (0);
				DestroyNow (o);
			}
		}

		internal static void DestroyNow (Object o)
		{
			if ((object)o == null || o.destroyed)
				return;
			GameObject g = o as GameObject;
			if (g != null) {
				foreach (GameObject d in Subtree (g, true).Reverse ().ToArray ())
					foreach (Component c in d.components.ToArray ())
						Retire (c);
				g.transform.Detach ();
				foreach (GameObject d in Subtree (g, true).ToArray ())
					Kill (d);
			} else if (!(o is Transform)) {
				Component c = (Component)o;
				Retire (c);
				c.gameObject.components.Remove (c);
				c.destroyed = true;
			}
		}

		static void Retire (Component c)
		{
			Behaviour b = c as Behaviour;
			if (b != null && b.enableSent) {
				b.enableSent = false;
				Call (b, "OnDisable", null);
			}
			if (c is MonoBehaviour && c.awoken)
				Call (c, "OnDestroy", null);
		}

		static void Kill (GameObject g)
		{
			objects.Remove (g);
			g.destroyed = true;
			foreach (Component c in g.components)
				c.destroyed = true;
		}

		internal static void Schedule (MonoBehaviour owner, string method, float delay, float repeat)
		{
			timers.Add (new Timer { owner = owner, method = method, due = Time.time + delay, repeat = repeat });
		}

		internal static void Unschedule (MonoBehaviour owner, string method)
		{
			timers.RemoveAll (t => t.owner == owner && t.method == method);
		}

		internal static bool IsScheduled (MonoBehaviour owner, string method)
		{
			return timers.Exists (t => t.owner == owner && t.method == method);
		}

		static void RunTimers ()
		{
			while (true) {
				Timer next = timers.Where (t => t.due <= Time.time).OrderBy (t => t.due).FirstOrDefault ();
				if (next == null)
					return;
				if ((object)next.owner != null && next.owner.destroyed) {
					timers.Remove (next);
					continue;
				}
				if (next.repeat > 0)
					next.due += next.repeat;
				else
					timers.Remove (next);
				if (next.action != null)
					next.action ();
				else
					Call (next.owner, next.method, null);
			}
		}

		internal static Coroutine StartRoutine (MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body, handle = new Coroutine () };
			if (Advance (r))
				routines.Add (r);
			return r.handle;
		}

		/// <summary>Runs the body to its next yield; false once it has ended.</summary>
		static bool Advance (Routine r)
		{
			bool more;
			try {
				more = r.body.MoveNext ();
			} catch (Exception e) {
				errors.Add (e);
				Debug.LogException (e);
				more = false;
			}
			if (!more) {
				r.handle.done = true;
				return false;
			}
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.until = wait == null ? 0 : Time.time + wait.seconds;
			r.frame = Time.frameCount;
			return true;
		}

		static void RunRoutines ()
		{
			foreach (Routine r in routines.ToArray ()) {
				if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy) {
					routines.Remove (r);
					continue;
				}
				object wait = r.body.Current;
				// Any other yielded value resumes on the next frame's pass; Unity resumes a
				// WaitForEndOfFrame later in the same frame.
				bool ready = wait is WWW ? ((WWW)wait).isDone
					: wait is Coroutine ? ((Coroutine)wait).done
					: wait is WaitForSeconds ? Time.time >= r.until
					: Time.frameCount > r.frame;
				if (ready && !Advance (r))
					routines.Remove (r);
			}
		}
	}
}
