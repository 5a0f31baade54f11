/*
 * Shows rewarded video ads for a daily button and for a revive button. For the daily button,
 * OnEnable shows or hides the parent object from the saved time and the clicked flag, which allows
 * one reward per 24 hours. A finished ad records the click and hides that button. For the revive
 * button, a finished ad adds revives. The end-of-game ad also plays a popup animation, which
 * LateUpdate advances once the animation reaches state 1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class WatchVideo : MonoBehaviour
{
	public static bool isShowingInvitePopupVideo = false;

	public bool isButtonForRevive = false;
	public Text txtNumberOfRevives;

	public int rewardForRevives = 1;

	System.DateTime currentDate;
	System.DateTime oldDate;

	public GameObject showText;
	public Text txtForPopupInfo;

	void OnEnable ()
	{
		showText.GetComponent<Animator>().SetInteger("first",0);

		if(!isButtonForRevive)
		{
			
			// With no saved time, the current time is stored and the button is shown, so the
			// 24-hour window starts from this first view.
			if( Constants.GetLastTime() == string.Empty || Constants.GetLastTime() == null)
			{
				Constants.SetTime();
				gameObject.transform.parent.gameObject.SetActive(true);
			}
			else
			{
				// The saved string is read as the binary form of a DateTime. For example, a click
				// 25 hours ago resets the clicked flag and shows the button again.
				long temp = System.Convert.ToInt64(Constants.GetLastTime()); 
				currentDate = System.DateTime.Now;
				oldDate = System.DateTime.FromBinary(temp);
				
				//allowPrecache = true get video even when battery is not charging
				Advertisement.allowPrecache = true;
				
				if(currentDate.Subtract(oldDate).TotalHours >= 24)
				{
					Constants.ResetWatchVideoClicked();
					gameObject.transform.parent.gameObject.SetActive(true);
				}
				else
				{
					if(Constants.IsWatchVideoClicked() == 1)
					{
						gameObject.transform.parent.gameObject.SetActive(false);
					}
					else
					{
						gameObject.transform.parent.gameObject.SetActive(true);
					}
				}
			}
		}
	}
	
	void Start ()
	{
		Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);

	}
	
	/// <summary>
	/// The reward is given only when the ad reports that it was watched to the end.
	/// </summary>
	public void Watch ()
	{
		if(Advertisement.isReady())
		{
			ShowOptions so = new ShowOptions();
			so.resultCallback = r =>
			{
				if(r == ShowResult.Finished)
				{
					GiveReward();
				}
			};
			//START A VIDEO AD PLAYER
			Advertisement.Show(null, so);
		}
		else
		{
			Debug.Log("Advertisement still not ready");
		}
	}

	public void LateUpdate()
	{
		if(isShowingInvitePopupVideo)
		{
			// The ad callback sets this static flag. Once the popup animator reaches state 1, the
			// parameter moves to 3 and the flag clears, so this runs once per popup.
			if(showText.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("1"))
			{				
				Debug.Log("IS NAME");
				showText.GetComponent<Animator>().SetInteger("first",3);
				isShowingInvitePopupVideo = false;
			}
		}
	}

	public void WatchVideoAtEndOfGame ()
	{
		if(Advertisement.isReady())
		{
			ShowOptions so = new ShowOptions();
			so.pause = true;
			// The popup and the reward come only with a finished ad.
			so.resultCallback = r => 
			{
				switch (r)
				{
					case ShowResult.Finished:
						showText.GetComponent<Animator>().SetInteger("first",1);
						txtForPopupInfo.text = "YOU HAVE RECEIVED 1 ENERGIZER";
						Debug.Log("asdfsdfsadadsaf");
						isShowingInvitePopupVideo = true;
						GiveReward();
						break;
					case ShowResult.Skipped:
						break;
					case ShowResult.Failed:
						break;
				}
			};
			
			Advertisement.Show(null, so);
		}
	}

	/// <summary>
	/// The daily button records its click and hides; the revive button adds revives.
	/// </summary>
	void GiveReward()
	{
		if(!isButtonForRevive)
		{
			Constants.SetWatchVideoClicked();
			Constants.SetTime();

			Invoke ("HideWatchVideoButton", 2f);
		}
		else
		{
			Constants.IncreaseNumberOfRevives(rewardForRevives);

			// The revive count text is optional; without it only the stored count changes.
			if(txtNumberOfRevives != null)
			{
				txtNumberOfRevives.text = string.Empty +  Constants.GetNumberOfRevives().ToString();
			}
		}
	}

	void HideWatchVideoButton()
	{
		gameObject.transform.parent.gameObject.SetActive(false);
	}

	void ShowTextAtTheEnd()
	{
		Invoke ("Hide", 2.1f);
	}

	void Hide()
	{
	}

	void HideText()
	{
	}
}
