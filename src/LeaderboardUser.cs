/*
 * Row display for one leaderboard entry: Start and then every frame copy position, username and
 * score into the three Text fields, so values that LeaderboardScript writes after cloning appear
 * on the next frame without an explicit refresh.
 */
using UnityEngine;
using UnityEngine.UI;

using System.Runtime.CompilerServices;
using System.Security.Cryptography;

public class LeaderboardUser : MonoBehaviour {
	public string username;
	public int score;
	public int listID;
	public int position;

	public Text txtPosition;
	public Text txtUsername;
	public Text txtUserScore;

	void Start()
	{
		txtPosition.text = string.Empty + position.ToString();
		txtUsername.text = string.Empty + username.ToString();
		txtUserScore.text = score.ToString ();
	}

	void Update()
	{
		txtPosition.text = string.Empty + position.ToString();
		txtUsername.text = string.Empty + username.ToString();
		txtUserScore.text = score.ToString ();
	}
}
