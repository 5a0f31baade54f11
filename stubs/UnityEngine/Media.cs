// Stand-in for Unity's rendering, audio, animation and camera (UnityEngine). They keep state only:
// nothing is drawn or heard; an AudioSource plays for its clip's length, an Animation state for its
// length, an Animator keeps the parameters it is given.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object { }

	public class Texture2D : Texture { }

	public class Sprite : Object { }

	public class Font : Object { }

	public class Material : Object
	{
		public Texture mainTexture;
		public Color color = Color.white;

		public Material () { }
		public Material (Material source) { name = source.name; mainTexture = source.mainTexture; color = source.color; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] sharedMaterials = new Material[] { new Material () };
		[NonSerialized] bool instanced;

		/// <summary>Like Unity, reading the materials gives this renderer its own copies.</summary>
		public Material[] materials {
			get {
				if (!instanced) {
					sharedMaterials = sharedMaterials.Select (m => new Material (m)).ToArray ();
					instanced = true;
				}
				return sharedMaterials;
			}
		}

		public Material material {
			get { return materials [0]; }
			set { sharedMaterials [0] = value; instanced = false; }
		}

		/// <summary>In front of the main camera and within its far clip plane.</summary>
		public bool isVisible {
			get {
				Camera c = Camera.main;
				if (!enabled || c == null)
					return false;
				Vector3 d = transform.position - c.transform.position;
				return Vector3.Dot (d, c.transform.forward) > 0 && d.magnitude <= c.farClipPlane;
			}
		}
	}

	public class MeshRenderer : Renderer { }

	public class SkinnedMeshRenderer : Renderer { }

	public enum TextAnchor { UpperLeft }

	public enum TextAlignment { Left }

	public class TextMesh : Component
	{
		public string text;
		public Font font;
		public int fontSize;
		public float lineSpacing = 1;
		public TextAnchor anchor;
		public TextAlignment alignment;
	}

	public class ParticleSystem : Component
	{
		/// <summary>
		/// Does nothing here; Unity's Play starts the particle system emitting.
		/// </summary>
		public void Play () { }
	}

	public class AudioClip : Object
	{
		public float length;

		public static AudioClip Create (string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, length = (float)lengthSamples / frequency };
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		[NonSerialized] float started = -1;

		public bool isPlaying { get { return started >= 0 && clip != null && Time.unscaledTime - started < clip.length; } }
		public void Play () { started = Time.unscaledTime; }
		public void Stop () { started = -1; }
		/// <summary>
		/// Plays nothing and leaves isPlaying as it was, while Unity plays the clip once through
		/// this source.
		/// </summary>
		public void PlayOneShot (AudioClip c) { }
	}

	public enum WrapMode { Once = 1, Loop = 2 }

	public class AnimationState
	{
		public float speed = 1, time, length = 1;
		public WrapMode wrapMode;
		internal bool playing;
	}

	/// <summary>Legacy animation: each state runs for its length (1 s unless set) at its speed.</summary>
	public class Animation : Behaviour
	{
		[NonSerialized] readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState> ();
		public string clip = "default";

		/// <summary>
		/// An unknown name creates and keeps a new state of length 1 here, where Unity's indexer
		/// returns null.
		/// </summary>
		public AnimationState this [string name] {
			get {
				AnimationState s;
				if (!states.TryGetValue (name, out s))
					states [name] = s = new AnimationState ();
				return s;
			}
		}

		public bool isPlaying { get { return states.Values.Any (s => s.playing); } }
		public bool IsPlaying (string name) { return this [name].playing; }

		public bool Play () { return Play (clip); }

		public bool Play (string name)
		{
			foreach (AnimationState s in states.Values)
				s.playing = false;
			this [name].playing = true;
			// Returns true for any name here; Unity's Play returns false when there is no clip of
			// that name.
			return true;
		}

		public void Blend (string name) { this [name].playing = true; }

		public void Stop ()
		{
			foreach (AnimationState s in states.Values) {
				s.playing = false;
				s.time = 0;
			}
		}

		void Update ()
		{
			foreach (AnimationState s in states.Values.Where (s => s.playing)) {
				s.time += Time.deltaTime * s.speed;
				if (s.wrapMode != WrapMode.Loop && (s.time > s.length || s.time < 0)) {
					s.playing = false;
					s.time = 0;
				}
			}
		}
	}

	public struct AnimatorStateInfo
	{
		internal string state;

		public bool IsName (string name) { return state == name; }
	}

	/// <summary>Keeps the parameters it is given; a damped SetFloat moves a share of the way each call.</summary>
	public class Animator : Behaviour
	{
		[NonSerialized] readonly Dictionary<int, object> parameters = new Dictionary<int, object> ();
		[NonSerialized] string state = string.Empty;

		/// <summary>
		/// This hash is not Unity's, so ids taken from Unity do not match the names hashed here.
		/// </summary>
		public static int StringToHash (string name) { return name.Aggregate (17, (h, c) => h * 31 + c); }

		T Get<T> (string name) { object v; return parameters.TryGetValue (StringToHash (name), out v) ? (T)v : default (T); }

		public void SetInteger (string name, int value) { parameters [StringToHash (name)] = value; }
		public int GetInteger (string name) { return Get<int> (name); }
		public void SetBool (string name, bool value) { parameters [StringToHash (name)] = value; }
		public bool GetBool (string name) { return Get<bool> (name); }
		public void SetFloat (string name, float value) { parameters [StringToHash (name)] = value; }
		public float GetFloat (string name) { return Get<float> (name); }
		public void SetTrigger (int id) { parameters [id] = true; }

		public void SetFloat (string name, float value, float dampTime, float deltaTime)
		{
			float current = GetFloat (name);
			SetFloat (name, dampTime <= 0 ? value : current + (value - current) * Mathf.Clamp01 (deltaTime / dampTime));
		}

		/// <summary>Enters the named state (the host's, or a test's, call: no controller runs here).</summary>
		public void Play (string stateName) { state = stateName; }
		/// <summary>
		/// The layer is ignored; every call reports the one state last given to Play.
		/// </summary>
		public AnimatorStateInfo GetCurrentAnimatorStateInfo (int layer) { return new AnimatorStateInfo { state = state }; }
	}

	public static class Screen
	{
		/// <summary>
		/// These are fixed numbers here, while Unity's Screen reports the real window size.
		/// </summary>
		public static int width = 800, height = 480;
	}

	/// <summary>Screen points map one unit to one pixel around the camera's position.</summary>
	public class Camera : Behaviour
	{
		public float farClipPlane = 1000;

		public static Camera main {
			get { return Host.Find (typeof (Camera), false).Cast<Camera> ().FirstOrDefault (c => c.enabled && c.tag == "MainCamera"); }
		}

		public Vector3 WorldToScreenPoint (Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3 (p.x - c.x + Screen.width / 2f, p.y - c.y + Screen.height / 2f, p.z - c.z);
		}

		public Vector3 ScreenToWorldPoint (Vector3 s)
		{
			Vector3 c = transform.position;
			return new Vector3 (s.x - Screen.width / 2f + c.x, s.y - Screen.height / 2f + c.y, s.z + c.z);
		}

		public Ray ScreenPointToRay (Vector3 s) { return new Ray (ScreenToWorldPoint (new Vector3 (s.x, s.y, 0)), Vector3.forward); }
	}

	public static class Gizmos
	{
		public static Color color;

		public static void DrawLine (Vector3 from, Vector3 to) { }
		public static void DrawSphere (Vector3 center, float radius) { }
		public static void DrawRay (Vector3 from, Vector3 direction) { }
	}

	public class GUIStyle { }

	public static class GUI
	{
		public static void Label (Rect position, string text) { }
		public static string TextField (Rect position, string text) { return text; }
	}
}
