/*
 * Button for a social network chosen by socialNetworkID: 1 uses the Facebook-page flag in
 * Constants, 2 the Twitter flag, 3 the YouTube flag, and other values do nothing. On enable it
 * shows the disabled state when that flag is 1. A click opens url, sets the flag and one second
 * later switches to the disabled state.
 */
using UnityEngine;

public class LikeFollow : MonoBehaviour
{
	public  GameObject disabledState;
	public GameObject pressedState;
	public int socialNetworkID = 1;
	public string url;

	void OnEnable ()
	{
		switch (socialNetworkID)
		{
		case 1:
			if (Constants.IsFacebookPageLiked() == 1)
			{
				ShowDisabledButton();
			}
			else
			{
				ShowEnabledButton();
			}
			break;
		case 2:
			if (Constants.IsTwitterFollowed() == 1)
			{
				ShowDisabledButton();
			}
			else
			{
				ShowEnabledButton();
			}
			break;
		case 3:
			if (Constants.IsYoutubeSubscribe() == 1)
			{
				ShowDisabledButton();
			}
			else
			{
				ShowEnabledButton();
			}
			break;
		default:
			break;
		}
	}

	void OnMouseDown()
	{
	    
		Application.OpenURL(url);
		switch (socialNetworkID)
		{
		case 1:
			Constants.SetFacebookPageLiked();
			break;
		case 2:
			Constants.SetTwitterFollowed();
			break;
		case 3:
			Constants.SetYoutubeSubscribe();
			break;
		default:
			break;
		}
		// Invoke looks the method up by name, so renaming ShowDisabledButton breaks this without a
		// compile error.
		Invoke("ShowDisabledButton",1f);
	}
	
	void ShowEnabledButton()
	{
	    
		gameObject.SetActive (true);
		pressedState.SetActive(true);
		disabledState.SetActive(false);
		GetComponent<Renderer>().enabled = true;
		pressedState.GetComponent<Renderer>().enabled = false;
	}
	
	void ShowDisabledButton()
	{
	  
		gameObject.SetActive (false);
		pressedState.SetActive(false);
		disabledState.SetActive(true);
	}
}
