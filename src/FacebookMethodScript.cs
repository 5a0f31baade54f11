using UnityEngine;

/// <summary>
/// Fetches the friends' scores through Facebook while logged in; LeaderboardScript reads them as JSON.
/// </summary>
public class FacebookMethodScript : MonoBehaviour
{
	private string leaderboardData = string.Empty;

	void OnEnable ()
	{
		if (FB.IsLoggedIn)
		{
			FB.API ("/app/scores?fields=score,user.limit(20)", HttpMethod.GET, OnScores);
		}
	}

	void OnScores (FBResult result)
	{
		if (string.IsNullOrEmpty (result.Error))
		{
			leaderboardData = result.Text;
		}
	}

	public string ReturnFacebookLeaderboardData ()
	{
		return leaderboardData;
	}
}
