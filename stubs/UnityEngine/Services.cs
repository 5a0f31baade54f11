// Stand-in for Unity's services (UnityEngine): Time, Input (a state the host sets for each frame),
// PlayerPrefs (in memory), Application (the browser stand-in records and prints the address),
// Debug, Resources (the Resources folder shipped beside the game), WWW over HttpClient, and Social.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; private set; }
		public static float time { get; private set; }
		public static float unscaledTime { get; private set; }
		public static float timeScale = 1;
		public static float fixedDeltaTime = 0.02f;
		public static int frameCount { get; private set; }

		internal static void Advance (float seconds)
		{
			deltaTime = seconds * timeScale;
			time += deltaTime;
			unscaledTime += seconds;
			frameCount++;
		}

		internal static void Reset ()
		{
			deltaTime = time = unscaledTime = 0;
			timeScale = 1;
			frameCount = 0;
		}
	}

	public enum KeyCode { Space, A, D }

	/// <summary>The device's state for the current frame; the host (or a test) sets it before Host.Step.</summary>
	public static class Input
	{
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode> ();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float> ();
		static readonly HashSet<string> buttons = new HashSet<string> ();
		static bool clicked;

		public static Vector3 mousePosition { get; private set; }
		public static bool GetKeyDown (KeyCode key) { return down.Contains (key); }
		public static bool GetMouseButtonDown (int button) { return button == 0 && clicked; }
		public static float GetAxis (string axisName) { float v; return axes.TryGetValue (axisName, out v) ? v : 0; }
		public static bool GetButton (string buttonName) { return buttons.Contains (buttonName); }

		/// <summary>Host: the key goes down in the next frame.</summary>
		public static void PressKey (KeyCode key) { down.Add (key); }

		/// <summary>Host: the left button goes down at this screen point in the next frame.</summary>
		public static void Click (Vector3 screenPoint) { clicked = true; mousePosition = screenPoint; }

		/// <summary>Host: a stick axis or button held until changed.</summary>
		public static void SetAxis (string axisName, float value) { axes [axisName] = value; }
		public static void SetButton (string buttonName, bool held) { if (held) buttons.Add (buttonName); else buttons.Remove (buttonName); }

		internal static void EndFrame () { down.Clear (); clicked = false; }

		internal static void Reset ()
		{
			EndFrame ();
			axes.Clear ();
			buttons.Clear ();
			mousePosition = Vector3.zero;
		}
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object> ();

		static T Get<T> (string key, T defaultValue) { object v; return prefs.TryGetValue (key, out v) && v is T ? (T)v : defaultValue; }

		public static int GetInt (string key) { return Get (key, 0); }
		public static void SetInt (string key, int value) { prefs [key] = value; }
		public static float GetFloat (string key) { return Get (key, 0f); }
		public static float GetFloat (string key, float defaultValue) { return Get (key, defaultValue); }
		public static void SetFloat (string key, float value) { prefs [key] = value; }
		public static string GetString (string key) { return Get (key, string.Empty); }
		public static void SetString (string key, string value) { prefs [key] = value; }
		public static bool HasKey (string key) { return prefs.ContainsKey (key); }
		public static void DeleteAll () { prefs.Clear (); }
		public static void Save () { }
	}

	public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }
		public static NetworkReachability internetReachability { get; set; }

		/// <summary>The addresses the browser stand-in was asked to open.</summary>
		public static readonly List<string> openedURLs = new List<string> ();

		public static void OpenURL (string url)
		{
			openedURLs.Add (url);
			Console.WriteLine ("[browser] " + url);
		}

		/// <summary>Loads at the end of the frame, as Unity does.</summary>
		public static void LoadLevel (string name) { Host.pendingLevel = name; }
		public static void LoadLevel (int index) { LoadLevel (Host.LevelName (index)); }

		internal static void Reset ()
		{
			openedURLs.Clear ();
			loadedLevel = -1;
			loadedLevelName = string.Empty;
			internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		}
	}

	/// <summary>Writes to the standard error, as Unity writes its log apart from the game's screen.</summary>
	public static class Debug
	{
		public static void Log (object message) { Console.Error.WriteLine (message); }
		public static void LogError (object message) { Console.Error.WriteLine ("ERROR: " + message); }
		public static void LogException (Exception e) { Console.Error.WriteLine ("EXCEPTION: " + e); }
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public static class Resources
	{
		/// <summary>A text file from the Resources folder beside the game; Unity drops its last extension.</summary>
		public static Object Load (string path)
		{
			string dir = Path.Combine (AppContext.BaseDirectory, "Resources");
			if (!Directory.Exists (dir))
				return null;
			string file = Directory.GetFiles (dir, "*", SearchOption.AllDirectories)
				.FirstOrDefault (f => Path.ChangeExtension (Path.GetRelativePath (dir, f), null).Replace ('\\', '/') == path);
			return file == null ? null : new TextAsset { name = path, text = File.ReadAllText (file) };
		}

		public static Object[] FindObjectsOfTypeAll (Type type) { return Host.Find (type, true).ToArray (); }
	}

	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>> ();

		public void AddField (string fieldName, string value) { fields.Add (new KeyValuePair<string, string> (fieldName, value)); }
	}

	/// <summary>A real HTTP GET (or POST of the form) through HttpClient; a coroutine yielding it waits until it is done.</summary>
	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds (10) };
		volatile bool done;

		public WWW (string url) : this (url, null) { }

		public WWW (string url, WWWForm form)
		{
			this.url = url;
			Task.Run (async () => {
				try {
					HttpResponseMessage r = form == null ? await client.GetAsync (url) : await client.PostAsync (url, new FormUrlEncodedContent (form.fields));
					bytes = await r.Content.ReadAsByteArrayAsync ();
					if (!r.IsSuccessStatusCode)
						error = (int)r.StatusCode + " " + r.ReasonPhrase;
				} catch (Exception e) {
					error = e.Message;
					bytes = new byte[0];
				}
				done = true;
			});
		}

		public readonly string url;
		public bool isDone { get { return done; } }
		public string error { get; private set; }
		public byte[] bytes { get; private set; }
		public string text { get { return System.Text.Encoding.UTF8.GetString (bytes); } }
		public string data { get { return text; } }
		public Texture2D texture { get { return new Texture2D { name = url }; } }

		/// <summary>Lets go of the downloaded bytes.</summary>
		public void Dispose () { bytes = null; }
	}

	/// <summary>The social platform that PlayGamesPlatform.Activate() sets; with none, nobody is signed in.</summary>
	public static class Social
	{
		class Nobody : ILocalUser, ISocialPlatform
		{
			public bool authenticated { get { return false; } }
			public string userName { get { return string.Empty; } }
			public void Authenticate (Action<bool> callback) { callback (false); }
			public ILocalUser localUser { get { return this; } }
			public void ReportProgress (string achievementID, double progress, Action<bool> callback) { callback (false); }
		}

		public static ISocialPlatform Active { get; set; }
		public static ILocalUser localUser { get { return (Active ?? new Nobody ()).localUser; } }

		public static void ReportProgress (string achievementID, double progress, Action<bool> callback)
		{
			(Active ?? new Nobody ()).ReportProgress (achievementID, progress, callback);
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		string userName { get; }
		void Authenticate (Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportProgress (string achievementID, double progress, Action<bool> callback);
	}
}

namespace UnityEngine.SceneManagement
{
	/// <summary>Present for the files that name the namespace; they call none of it.</summary>
	public static class SceneManager { }
}
