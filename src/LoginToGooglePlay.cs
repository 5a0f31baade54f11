/*
 * Activates Google Play Games in Awake and, in Start, signs in again when an earlier sign-in was
 * recorded and the device has a network. Login authenticates asynchronously; on success it records
 * the sign-in and copies the Google Play user name into the player name only the first time, since
 * a missing PlayerPrefs key reads as 0. It then refreshes the settings-screen name and the button
 * text when those flags are set. A failed sign-in changes nothing.
 */
using UnityEngine;
using UnityEngine.UI;
public class LoginToGooglePlay : MonoBehaviour
{
	public bool isSettingsButton;
	public Text txtButtonConnect;
	public bool isOnSettinsScreen;
    public InputSettings txtPlayerNameOnSettingsScreen;
	void Awake ()
	{
		// recommended for debugging:
		GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = true;
		
		// Activate the Google Play Games platform
	    GooglePlayGames.PlayGamesPlatform.Activate();
	}
	
	// Use this for initialization
	void Start ()
	{
		if (Constants.GetIsLogingToGooglePlay() == 1)
		{
			if (Application.internetReachability == NetworkReachability.NotReachable)
			{
                Debug.Log("Not Reachable");
			}
			else
			{
				Login();
			}
		}
	}
	
	public void Login()
	{
	   
		if (!Social.localUser.authenticated)
		{
	        
			Social.localUser.Authenticate((bool success) =>
			{
				if (success)
				{
			        
					Constants.SetIsLogingToGooglePlay();
			        
					if (PlayerPrefs.GetInt("is_getted_gpname") == 0)
					{
						Constants.SetPlayerName(Social.localUser.userName);
						PlayerPrefs.SetInt("is_getted_gpname",1);
					}
					if (isOnSettinsScreen)
					{
						txtPlayerNameOnSettingsScreen.SetNewName();
					}

					if(isSettingsButton)
					{
					   	txtButtonConnect.text = "CONNECTED WITH GOOGLE PLAY";
					}

				}
				else
				{
			        
				}
			});
		}
		else
		{
	        
		}
	}
}
