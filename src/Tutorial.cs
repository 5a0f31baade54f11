/*
 * Runs the first-launch tutorial as a chain of timed steps. Start decides whether the tutorial
 * plays, and each step schedules the next through Invoke by method name. Update grows the fill of
 * whichever images the step flags have switched on, and it waits for the first good mailbox hit.
 * The chain runs swipe text, left hint, right hint and second text, then after a good mailbox the
 * bad-mailbox text and the power-up text with arrows.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tutorial : MonoBehaviour
{
	public Image swipeLeft;
	public bool startFillingSwipeLeft = false;

	public Image swipeRight;
	public bool startFillingSwipeRight = false;

	public Button buttonLeft;
	public Button buttonRight;

	bool isPlayingLeftAnimation = false;
	bool isPlayingRightAnimation = false;

	public Image swipeText;
	public bool isPlayingSwipeTextAnimation = false;

	public Image swipeText2;
	public bool isPlayingSwipeText2Animation = false;

	public Image swipeText3;
	public bool isPlayingSwipeText3Animation = false;

	public Image swipeText4;
	public bool isPlayingSwipeText4Animation = false;

	public GameObject[] powerupsSmallArrows;

	public bool isCheckingTutorial = false;

	void OnEnable()
	{
		// Clears both button animations so a re-enabled tutorial starts with the buttons still.
		buttonLeft.GetComponent<Animator>().SetBool("startAnimating", false);
		buttonRight.GetComponent<Animator>().SetBool("startAnimating", false);
	}

	// Use this for initialization
	void Start ()
	{
		// A return of 0 means the tutorial has not run yet. Marking it here sends every later
		// launch to the else branch, which hides all tutorial images and buttons.
		if(Constants.IsFirstTimeOpened() == 0)
		{
			Invoke ("ShowText", 1.5f);
			Invoke ("ShowSwipeLeft", 2f);
			Constants.SetFirstTimeOpened();
			isCheckingTutorial = true;
		}
		else
		{
			buttonLeft.gameObject.SetActive(false);
			buttonRight.gameObject.SetActive(false);
			swipeLeft.gameObject.SetActive(false);
			swipeRight.gameObject.SetActive(false);
			swipeText.gameObject.SetActive(false);
			swipeText2.gameObject.SetActive(false);
			swipeText3.gameObject.SetActive(false);
			swipeText4.gameObject.SetActive(false);
		}
	}

	void ShowSwipeLeft()
	{
			startFillingSwipeLeft = true;
	}

	void ShowText()
	{
		isPlayingSwipeTextAnimation = true;
	}

	void ShowText2()
	{
		isPlayingSwipeText2Animation = true;
	}

	void ShowSwipeRight()
	{
		startFillingSwipeRight = true;
	}

	
	// Update is called once per frame
	void Update ()
	{
		if(isCheckingTutorial)
		{
			if(isPlayingSwipeTextAnimation)
			{
				if(swipeText.fillAmount < 1)
				{
					// Image fill is clamped to 0..1, so this grows the text from empty to full in
					// about 0.9 seconds (1 / 1.1111112).
					swipeText.fillAmount += 1.1111112f * Time.deltaTime;
				}
			}

			if(isPlayingSwipeText2Animation)
			{
				if(swipeText2.fillAmount < 1)
				{
					swipeText2.fillAmount += 1.1111112f * Time.deltaTime;
				}
			}

			if(startFillingSwipeLeft)
			{
				if(swipeLeft.fillAmount < 1)
				{
					// This fills in about a quarter second. The clamp lets the exact comparison
					// with 1 below succeed, and the flag stops the delayed animation from being
					// scheduled again each frame.
					swipeLeft.fillAmount += 4 * Time.deltaTime;
				}	

				if(swipeLeft.fillAmount == 1 && !isPlayingLeftAnimation)
				{
					isPlayingLeftAnimation = true;
					Invoke ("PlaySwipeLeftAnimation", 1f);
				}
			}

			if(startFillingSwipeRight)
			{
				if(swipeRight.fillAmount < 1)
				{
					swipeRight.fillAmount += 4 * Time.deltaTime;
				
					if(swipeRight.fillAmount == 1 && !isPlayingRightAnimation)
					{
						isPlayingRightAnimation = true;
						Invoke ("PlaySwipeRightAnimation", 2f);
					}
				}

				// On the first filling frame the flag is still unset here. The right animation is
				// therefore scheduled 0.5 s later unless the fill already reached 1 in that frame.
				if(!isPlayingRightAnimation)
				{
					isPlayingRightAnimation = true;
					Invoke ("PlaySwipeRightAnimation", 0.5f);
				}		

			}

			if(isPlayingSwipeText3Animation)
			{
				if(swipeText3.fillAmount < 1)
				{
					swipeText3.fillAmount += 1.1111112f * Time.deltaTime;
				}
			}
			
			if(isPlayingSwipeText4Animation)
			{
				if(swipeText4.fillAmount < 1)
				{
					swipeText4.fillAmount += 1.1111112f * Time.deltaTime;
				}
			}

			// HideCanvas sets this flag. Clearing it on the first good mailbox hit makes the
			// bad-mailbox step start only once.
			if(Constants.checkEveryFrameMailboxes)
			{
				if(Constants.hitGoodMailboxTutorial)
				{
					Constants.checkEveryFrameMailboxes = false;
					ShowTextForBadMailboxes();
				}
			}
		}
	}

	/// <summary>
	/// Pulses the left button animation for 0.2 s and starts filling the right hint one second
	/// after this call.
	/// </summary>
	void PlaySwipeLeftAnimation()
	{
		buttonLeft.GetComponent<Animator>().SetBool("startAnimating", true);
		Invoke ("StopSwipingLeft", 0.2f);
		
		Invoke ("ShowSwipeRight", 1f);
	}

	void PlaySwipeRightAnimation()
	{
		buttonRight.GetComponent<Animator>().SetBool("startAnimating", true);
		Invoke ("StopSwipingRight", 0.2f);
	}

	void StopSwipingLeft()
	{
		buttonLeft.GetComponent<Animator>().SetBool("startAnimating", false);
	}

	/// <summary>
	/// Ends the right pulse, and 1.5 s later the first text gives way to the second.
	/// </summary>
	void StopSwipingRight()
	{
		buttonRight.GetComponent<Animator>().SetBool("startAnimating", false);
		Invoke ("ShowSecondText", 1.5f);
	}

	void ShowSecondText()
	{
		swipeText.gameObject.SetActive(false);
		ShowText2();

		Invoke ("HideCanvas", 4f);

	}

	/// <summary>
	/// Once the swipe hints hide, Update starts watching for a good mailbox hit.
	/// </summary>
	void HideCanvas()
	{
		swipeLeft.gameObject.SetActive(false);
		swipeRight.gameObject.SetActive(false);

		Constants.checkEveryFrameMailboxes = true;

	}

	void ShowTextForBadMailboxes()
	{
		swipeText2.gameObject.SetActive(false);
		Invoke ("ShowBadMailboxesText", 1.5f);
	}

	void ShowBadMailboxesText()
	{
		isPlayingSwipeText3Animation = true;

		Invoke ("ShowPowerupsUsage", 4f);
	}

	void ShowPowerupsUsage()
	{
		swipeText3.gameObject.SetActive(false);

		Invoke ("ShowTextForPowerups", 1.5f);
	}

	/// <summary>
	/// This is the last step: the power-up text and its arrows stay for 8 seconds.
	/// </summary>
	void ShowTextForPowerups()
	{
		isPlayingSwipeText4Animation = true;

		foreach(GameObject arrow in powerupsSmallArrows)
		{
			arrow.SetActive(true);
		}

		Invoke ("HidePowerupsText", 8f);
	}

	void HidePowerupsText()
	{
		swipeText4.gameObject.SetActive(false);

		foreach(GameObject arrow in powerupsSmallArrows)
		{
			arrow.SetActive(false);
		}
	}
}
