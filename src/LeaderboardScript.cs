using System;

using UnityEngine;
using UnityEngine.UI;

using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

public class LeaderboardScript : MonoBehaviour
{
	/// <summary>
	/// Anchor whose local x and y place the cloned rows; row i sits at its y minus i * 45.
	/// </summary>
	public RectTransform positions;
	public GameObject usersSevenDays,usersFacebook,usersOverall;
	public GameObject errorWhileLoading,loadingMessage;
	public Button b;
	public FacebookMethodScript fbObject;

	/// <summary>
	/// Sent both as the plain username and as its HMAC-SHA1 digest; nothing shown here changes it.
	/// </summary>
	private string username = "Test";
	public int gameID = 15;
	public string leaderboardURL = "http://scores.example/scores/get_list";

	/// <summary>
	/// Section roots switched on as each list fills: 0 for overall, 1 for seven days, 2 for
	/// Facebook.
	/// </summary>
	public GameObject[] tmpobjects;

	/// <summary>
	/// The rows cloned from the templates; they go when the panel closes, so the next opening
	/// starts from the templates alone.
	/// </summary>
	List<GameObject> clones = new List<GameObject>();

	void OnDisable()
	{
		foreach(GameObject clone in clones)
		{
			Destroy(clone);
		}
		clones.Clear();
	}

	void OnEnable()
	{
	    
		// Hidden again once the server answers or the request fails.
		loadingMessage.SetActive (true);
		b.GetComponent<ShowHideMenus> ().ChangeTexture ();
		b.GetComponent<ChangeBackgroundForButton> ().ChangeTexture ();
		// The Facebook rows are filled synchronously, before the server request starts.
		if (FB.IsLoggedIn)
		{
			ShowFacebookLeaderboard();
		}
		StartCoroutine(GetLeaderboardFromServer());
	}

	void Start ()
	{

	}

	public void ShowFacebookLeaderboard()
	{
		string data = fbObject.ReturnFacebookLeaderboardData();
		// Empty or missing data leaves the Facebook section hidden and creates no rows.
		if(data!=string.Empty && data!=null && data.Length > 0)
		{
			tmpobjects[2].SetActive (true);
			// json[0] is the entry list; each entry has user.name and score, read through ToString
			// and stripped of the quotes that JSON string output carries.
			JSONObject json = new JSONObject(data);
			if(json[0].Count > 0)
			{
				LeaderboardUser tmpLeaderboardUser = usersFacebook.GetComponent<LeaderboardUser>();
				tmpLeaderboardUser.username = DecodeEncodedNonAsciiCharacters(json[0][0]["user"]["name"].ToString().Replace("\"",string.Empty));
				// Convert.ToInt32 throws FormatException if the score text is not an integer,
				// which ends the method before any rows are cloned.
				tmpLeaderboardUser.score = Convert.ToInt32(json[0][0]["score"].ToString().Replace("\"",string.Empty));
				tmpLeaderboardUser.position = 1;

				// When there are at least two entries, the rows shown number min(count, 5); the
				// template already holds entry 0, so the loop clones for i = 1 up to that total
				// minus one. With 3 entries there are two clones; with 8 there are five rows and
				// four clones; with 1 entry there are no clones.
				int numberOfUsersToDisplay = 0;
				if(json[0].Count > 1)
				{
					numberOfUsersToDisplay = 1;
					
					if(json[0].Count > 5)
					{
						numberOfUsersToDisplay = 5;
					}
					else
					{
						numberOfUsersToDisplay = json[0].Count;
					}
					
					for(int i=1;i<numberOfUsersToDisplay;i++)
					{
						// The spawn position given here is replaced below by localPosition once
						// the clone is parented.
						GameObject obj = Instantiate(usersFacebook, usersFacebook.transform.position+Vector3.down * i *0.8f, usersFacebook.transform.rotation) as GameObject;
						obj.transform.SetParent(usersFacebook.transform.parent);
						clones.Add(obj);
						tmpLeaderboardUser = obj.GetComponent<LeaderboardUser>();
						tmpLeaderboardUser.username = DecodeEncodedNonAsciiCharacters(json[0][i]["user"]["name"].ToString().Replace("\"",string.Empty));
						tmpLeaderboardUser.score = Convert.ToInt32(json[0][i]["score"].ToString().Replace("\"",string.Empty));
						
						// Centered anchors and unit scale make the clone's placement independent
						// of the template's layout and of any scale change SetParent makes while
						// keeping world position.
						obj.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 0.5f);
						obj.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 0.5f);
						// Row i goes 45 * i below positions, so the third row (i = 2) is 90 units
						// down.
						obj.GetComponent<RectTransform>().localPosition = new Vector3(positions.localPosition.x,positions.localPosition.y-i * 45f,0);
						obj.transform.localScale = new Vector3(1f,1f,1f);
						tmpLeaderboardUser.position = i+1;
						obj.SetActive(true);
					}
				}
			}
		}
	}

	IEnumerator GetLeaderboardFromServer()
	{
		// The server receives the game id, the username and the username's HMAC-SHA1 under a fixed
		// key, as lowercase hex.
		WWWForm form = new WWWForm();

		byte[] keyBytes = System.Text.Encoding.UTF8.GetBytes("HMAC_KEY_PLACEHOLDER");
		System.Security.Cryptography.HMACSHA1 myHmacSh1 = new HMACSHA1(keyBytes);
		byte[] byteArray = System.Text.Encoding.UTF8.GetBytes(username);
		System.IO.MemoryStream stream = new System.IO.MemoryStream(byteArray);
		byte[] hashValue = myHmacSh1.ComputeHash(stream);
		
		// Each byte becomes two lowercase hex digits, so the 20-byte SHA-1 result becomes a
		// 40-character string.
		string hashedUsername = string.Join(string.Empty, Array.ConvertAll(hashValue, delegate(byte b) { return b.ToString("x2"); }));
		form.AddField("game_id",gameID.ToString());
		form.AddField("username",username);
		form.AddField("username_hashed",hashedUsername);

		// A form body makes this a POST, and the coroutine resumes when the request finishes or
		// fails.
		WWW w = new WWW(leaderboardURL,form);
		
		yield return w;
		
		if(w.error == null)
		{
			// Both panels parse the same response: json[0][1] is the overall list and json[0][0]
			// is the seven-day list.
			ShowDataFromLeaderboard(w.data);

			ShowDataFromLeaderboardSevenDays(w.data);
			loadingMessage.SetActive(false);
		}
		else
		{
			errorWhileLoading.SetActive(true);
			loadingMessage.SetActive(false);
		}
	}

	private void ShowDataFromLeaderboardSevenDays(string data)
	{
		JSONObject json = new JSONObject(data);
		
		// Each entry is an object whose Score holds username and score; an empty list leaves
		// section 1 hidden.
		if(json[0][0].Count > 0)
		{
			tmpobjects [1].SetActive (true);
			// The LeaderboardUser sits on a child here, so the anchor, position and scale settings
			// below go to that child rather than to the cloned root.
			LeaderboardUser tmpLeaderboardUser = usersSevenDays.GetComponentInChildren<LeaderboardUser>();
			tmpLeaderboardUser.username = DecodeEncodedNonAsciiCharacters(json[0][0][0]["Score"]["username"].ToString().Replace("\"",string.Empty));
			tmpLeaderboardUser.score = Convert.ToInt32(json[0][0][0]["Score"]["score"].ToString().Replace("\"",string.Empty));
			tmpLeaderboardUser.position = 1;

			int numberOfUsersToDisplay = 0;
			if(json[0][0].Count > 1)
			{
				numberOfUsersToDisplay = 1;
				
				if(json[0][0].Count > 5)
				{
					numberOfUsersToDisplay = 5;
				}
				else
				{
					numberOfUsersToDisplay = json[0][0].Count;
				}
					
				for(int i=1;i<numberOfUsersToDisplay;i++)
				{
					GameObject obj = Instantiate(usersSevenDays, usersSevenDays.transform.position+Vector3.down * i *0.8f, usersSevenDays.transform.rotation) as GameObject;
					obj.transform.SetParent(usersSevenDays.transform.parent);
					clones.Add(obj);
					tmpLeaderboardUser = obj.GetComponentInChildren<LeaderboardUser>();
					tmpLeaderboardUser.username = DecodeEncodedNonAsciiCharacters(json[0][0][i]["Score"]["username"].ToString().Replace("\"",string.Empty));
					tmpLeaderboardUser.score = Convert.ToInt32(json[0][0][i]["Score"]["score"].ToString().Replace("\"",string.Empty));
					tmpLeaderboardUser.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 0.5f);
					tmpLeaderboardUser.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 0.5f);
					tmpLeaderboardUser.GetComponent<RectTransform>().localPosition = new Vector3(positions.localPosition.x,positions.localPosition.y-i * 45f,0);
					tmpLeaderboardUser.transform.localScale = new Vector3(1f,1f,1f);
					tmpLeaderboardUser.position = i+1;
					obj.SetActive(true);
				}
			}
			loadingMessage.SetActive(false);
		}
	}

	private void ShowDataFromLeaderboard(string data)
	{

		JSONObject json = new JSONObject(data);
		if(json[0][1].Count > 0)
		{
			tmpobjects [0].SetActive (true);
			LeaderboardUser tmpLeaderboardUser = usersOverall.GetComponent<LeaderboardUser>();
			tmpLeaderboardUser.username = DecodeEncodedNonAsciiCharacters(json[0][1][0]["Score"]["username"].ToString().Replace("\"",string.Empty));
			tmpLeaderboardUser.score = Convert.ToInt32(json[0][1][0]["Score"]["score"].ToString().Replace("\"",string.Empty));
			tmpLeaderboardUser.position = 1;
			// Unlike the other two lists, this one also resets the template row's scale.
			usersOverall.transform.localScale = new Vector3(1f,1f,1f);
			int numberOfUsersToDisplay = 0;
			if(json[0][1].Count > 1)
			{
				numberOfUsersToDisplay = 1;
				
				if(json[0][1].Count > 5)
				{
					numberOfUsersToDisplay = 5;
				}
				else
				{
					numberOfUsersToDisplay = json[0][1].Count;
				}
				
				for(int i=1;i<numberOfUsersToDisplay;i++)
				{
					GameObject obj = Instantiate(usersOverall, usersOverall.transform.position+Vector3.down * i *0.8f, usersOverall.transform.rotation) as GameObject;
					obj.transform.SetParent(usersOverall.transform.parent);
					clones.Add(obj);
					tmpLeaderboardUser = obj.GetComponent<LeaderboardUser>();
					tmpLeaderboardUser.username = DecodeEncodedNonAsciiCharacters(json[0][1][i]["Score"]["username"].ToString().Replace("\"",string.Empty));
					tmpLeaderboardUser.score = Convert.ToInt32(json[0][1][i]["Score"]["score"].ToString().Replace("\"",string.Empty));
					tmpLeaderboardUser.position = i+1;
					obj.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 0.5f);
					obj.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 0.5f);
					obj.GetComponent<RectTransform>().localPosition = new Vector3(positions.localPosition.x,positions.localPosition.y-i * 45f,0);
					obj.transform.localScale = new Vector3(1f,1f,1f);
					obj.SetActive(true);
				}
			}
			loadingMessage.SetActive(false);
		}
	}

	private static string EncodeNonAsciiCharacters( string value )
	{
		StringBuilder sb = new StringBuilder();
		foreach ( char c in value )
		{
			if ( c > 127 )
			{
				// This character is too big for ASCII
				string encodedValue = "\\u" + ((int)c).ToString( "x4" );
				sb.Append( encodedValue );
			}
			else
			{
				sb.Append( c );
			}
		}
		return sb.ToString();
	}

	private static string DecodeEncodedNonAsciiCharacters( string value )
	{
		return Regex.Replace(
			value,
			@"\\u(?<Value>[a-zA-Z0-9]{4})",
			m =>
			{
				return ((char)int.Parse(m.Groups["Value"].Value, System.Globalization.NumberStyles.HexNumber)).ToString();
			} );
	}
}
