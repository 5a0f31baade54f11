// Stand-in for the game's servers, which can't be had: the scores server (POST /scores/get_list)
// and the more-games server (GET /adds/get_adds/..., and the thumbnails), on 127.0.0.1 only, serving
// the data they are started with.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Web;

public class GameServers : IDisposable
{
	readonly HttpListener listener = new HttpListener ();
	readonly JsonElement data;

	/// <summary>The address to point LeaderboardScript.leaderboardURL and DownloadMoreGames.mainURL at.</summary>
	public readonly string Url;

	/// <param name="json">{"hmacKey", "scores": [{username, score, daysAgo}], "games": [{id, title, description, thumb, android_url}]}</param>
	public GameServers (string json, int port = 0)
	{
		data = JsonDocument.Parse (json).RootElement.Clone ();
		if (port == 0) {
			TcpListener probe = new TcpListener (IPAddress.Loopback, 0);
			probe.Start ();
			port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop ();
		}
		Url = "http://127.0.0.1:" + port;
		listener.Prefixes.Add (Url + "/");
		listener.Start ();
		listener.BeginGetContext (Serve, null);
	}

	void Serve (IAsyncResult result)
	{
		HttpListenerContext context;
		try {
			context = listener.EndGetContext (result);
			listener.BeginGetContext (Serve, null);
		} catch (Exception) {
			return;
		}
		string path = context.Request.Url.AbsolutePath;
		int status = 200;
		byte[] body;
		if (path == "/scores/get_list" && context.Request.HttpMethod == "POST")
			body = Scores (new StreamReader (context.Request.InputStream).ReadToEnd (), ref status);
		else if (path.StartsWith ("/adds/get_adds/"))
			body = Json (new { adds = data.GetProperty ("games").EnumerateArray ().Select (g => new { Add = g }) });
		else if (data.GetProperty ("games").EnumerateArray ().Any (g => g.GetProperty ("thumb").GetString () == path))
			body = Convert.FromBase64String ("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8/5+hHgAHggJ/PchI7wAAAABJRU5ErkJggg==");
		else {
			status = 404;
			body = Encoding.UTF8.GetBytes ("not found");
		}
		context.Response.StatusCode = status;
		context.Response.OutputStream.Write (body, 0, body.Length);
		context.Response.Close ();
	}

	/// <summary>The signed request's seven-day and overall lists, highest first; a wrong signature is refused.</summary>
	byte[] Scores (string form, ref int status)
	{
		var fields = HttpUtility.ParseQueryString (form);
		string username = fields ["username"] ?? string.Empty;
		using (HMACSHA1 hmac = new HMACSHA1 (Encoding.UTF8.GetBytes (data.GetProperty ("hmacKey").GetString ()))) {
			string expected = string.Concat (hmac.ComputeHash (Encoding.UTF8.GetBytes (username)).Select (b => b.ToString ("x2")));
			if (fields ["username_hashed"] != expected) {
				status = 403;
				return Encoding.UTF8.GetBytes ("bad signature");
			}
		}
		IEnumerable<JsonElement> all = data.GetProperty ("scores").EnumerateArray ().OrderByDescending (s => s.GetProperty ("score").GetInt32 ());
		Func<IEnumerable<JsonElement>, object> list = scores => scores.Select (s => new { Score = new { username = s.GetProperty ("username").GetString (), score = s.GetProperty ("score").GetInt32 ().ToString () } });
		return Json (new { scores = new[] { list (all.Where (s => s.GetProperty ("daysAgo").GetInt32 () < 7)), list (all) } });
	}

	static byte[] Json (object value) { return JsonSerializer.SerializeToUtf8Bytes (value); }

	public void Dispose () { listener.Close (); }

	/// <summary>Starts the servers alone: [data file] [port].</summary>
	public static void Main (string[] args)
	{
		string file = args.Length > 0 ? args [0] : Path.Combine (AppContext.BaseDirectory, "data.json");
		using (GameServers servers = new GameServers (File.ReadAllText (file), args.Length > 1 ? int.Parse (args [1]) : 8080)) {
			Console.WriteLine ("Scores: " + servers.Url + "/scores/get_list  More games: " + servers.Url + "/adds/get_adds/android/15/500/282");
			Console.WriteLine ("Press Enter to stop.");
			Console.ReadLine ();
		}
	}
}
