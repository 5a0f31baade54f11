// Stand-in for the Google Play Games plug-in (a sign-in service): Activate() makes it the social
// platform; its local user signs in when asked, under the machine's user name, and ReportProgress
// records each achievement's percent and answers success.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		public static bool DebugLogEnabled;
		public static PlayGamesPlatform Instance { get; private set; }

		/// <summary>Achievement id to the last percent reported.</summary>
		public readonly Dictionary<string, double> progress = new Dictionary<string, double> ();

		public static PlayGamesPlatform Activate ()
		{
			if (Instance == null)
				Instance = new PlayGamesPlatform ();
			Social.Active = Instance;
			return Instance;
		}

		internal static void Reset () { Instance = null; }

		public ILocalUser localUser { get { return this; } }
		public bool authenticated { get; private set; }
		public string userName { get { return authenticated ? Environment.UserName : string.Empty; } }

		public void Authenticate (Action<bool> callback)
		{
			authenticated = true;
			callback (true);
		}

		public void ReportProgress (string achievementID, double percent, Action<bool> callback)
		{
			progress [achievementID] = percent;
			callback (true);
		}
	}
}
