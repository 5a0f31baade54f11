/*
 * Runs a gift countdown per id that keeps counting while the object is disabled or the app is in
 * the background, by saving the remaining seconds and a timestamp under keys ending in id (id 3
 * uses "timer3", "sysString3" and "is_showed_object3"). OnEnable and regained focus subtract the
 * wall-clock time since that save, and Update counts down each frame. At zero the text switches to
 * the pickup prompt and giftCollider is enabled. The two reset paths hide the text, run delayed
 * steps by Invoke name, then restart from defaultValue with a fresh save.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class CountDownTimer : MonoBehaviour
{

    public float timer = 10; 
    public GameObject gift;
    public float defaultValue = 59.0f;
    public BoxCollider giftCollider;
    DateTime currentDate;
    DateTime oldDate;
    public Text txtCoinGift;
    bool isShowedObject = false;
    public bool isCoinGift;
    public int id;

    void OnEnable() {
		// A zero flag means this id has never been enabled. The flag is set and timer is forced to
		// 0, so the first Update shows the gift at once.
		if(PlayerPrefs.GetInt("openingfirttime"+id) != 0)
		{
       		// A stored 0 leaves timer at its current value instead of loading it.
       		if(SecurePlayerPrefs.GetFloat("timer"+id) == 0)
			{
			}else{
				timer = SecurePlayerPrefs.GetFloat("timer"+id);
			}
			currentDate = System.DateTime.Now;
			long temp;
			// With no saved timestamp, now is used, so the elapsed time below is zero.
			if(PlayerPrefs.GetString("sysString"+id) != null && PlayerPrefs.GetString("sysString"+id) != string.Empty)
				temp = Convert.ToInt64(PlayerPrefs.GetString("sysString"+id));
			else
				temp = System.DateTime.Now.ToBinary();
				
			DateTime oldDate = System.DateTime.FromBinary(temp);
			TimeSpan difference = currentDate.Subtract(oldDate);
			// Counts whole seconds only, dropping milliseconds: 1 day 2 h 3 min 4 s gives
			// 86400+7200+180+4 = 93784. A clock set back gives a negative value, which adds time.
			double totalSeconds = difference.Days*86400.0 + difference.Hours*3600+ difference.Minutes*60 + difference.Seconds;

			// A saved 30 s and 45 s away gives -15, which Update clamps to 0 before showing the
			// gift.
			timer = timer - (float)totalSeconds;
			int temp2 = PlayerPrefs.GetInt("is_showed_object"+id);
			if(temp2 == 0)
			{
				isShowedObject = false;
			}else{
				isShowedObject = true;
				txtCoinGift.text = "Pick up the gift";
				giftCollider.enabled = true;
			}
		}else
		{
			PlayerPrefs.SetInt("openingfirttime"+id,1);
			timer = 0;
		}
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    public void Update()
    {       // subtract the amount of time since the last frame
		if(!isShowedObject)
		{
        	timer = Mathf.Max(0, timer - Time.deltaTime); //So we don't go past 0.
        	TimeSpan t = TimeSpan.FromSeconds(timer);
        	// Hours excludes whole days, so this reads as HH:MM:SS only below 24 hours; 59 s shows
        	// "00:00:59".
        	txtCoinGift.text = t.Hours.ToString("00") + ":" + t.Minutes.ToString("00") + ":" + t.Seconds.ToString("00");
			// For timers under a day this fires once under one second remains. The saved flag
			// keeps the gift shown across later enables.
			if(t.Minutes == 0 && t.Hours == 0 && t.Seconds == 0)
			{
				isShowedObject = true;
				PlayerPrefs.SetInt("is_showed_object"+id,1);
				txtCoinGift.text = "Pick up the gift";
				giftCollider.enabled = true;
			}
		}
    }

    public void OnDisable() {
        SecurePlayerPrefs.SetFloat("timer"+id, timer);
        // Saving timer and timestamp together is what lets OnEnable deduct the time spent
        // disabled.
        PlayerPrefs.SetString("sysString"+id, System.DateTime.Now.ToBinary().ToString());
    }

    //When the app is in background, save the current date and timer; back in focus, take off the
    //time spent in the background, as on enable.
    public void OnApplicationFocus(bool focusStatus)
    {
        if (!focusStatus)
        {    
			SecurePlayerPrefs.SetFloat("timer"+id, timer);
            PlayerPrefs.SetString("sysString"+id, System.DateTime.Now.ToBinary().ToString());

        }
        else
        {
			OnEnable();
        }
    }
	
	public void ResetValues()
	{
		txtCoinGift.gameObject.SetActive(false);
		// Reset is called by name after 3.5 s, so the text stays hidden for that long.
		Invoke("Reset",3.5f);
	}
	
    public void Reset()
    {
		txtCoinGift.gameObject.SetActive(true);
        timer = defaultValue;
        SecurePlayerPrefs.SetFloat("timer"+id, timer);
        PlayerPrefs.SetString("sysString"+id, System.DateTime.Now.ToBinary().ToString());
        isShowedObject = false;
        PlayerPrefs.SetInt("is_showed_object"+id, 0);
		gift.GetComponent<Animator>().SetInteger("startAnimation",0);
		Invoke("ResetAnimator",0.5f);
		giftCollider.enabled = false;
    }
	
	void ResetAnimator()
	{
		gift.GetComponent<Animator>().enabled = false;
	}

	public void ResetValuesForGroupOfCoins()
	{
		txtCoinGift.gameObject.SetActive(false);
		// Text hidden, then 2 s later the gift animates at triple scale, then 1 s after that
		// ResetingGroupOf restarts the countdown.
		Invoke("ResetForGroupOfCoins",2f);
	}
	public void ResetForGroupOfCoins()
	{
		gift.GetComponent<Animator>().SetInteger("startAnimation",1);
		gift.transform.localScale = new Vector3(3f,3f,3f);
		Invoke("ResetingGroupOf",1f);
	}

	void ResetingGroupOf()
	{
		gift.GetComponent<Animator>().SetInteger("startAnimation",0);
		gift.GetComponent<Animator>().enabled = false;
		txtCoinGift.gameObject.SetActive(true);
		timer = defaultValue;
		SecurePlayerPrefs.SetFloat("timer"+id, timer);
		PlayerPrefs.SetString("sysString"+id, System.DateTime.Now.ToBinary().ToString());
		isShowedObject = false;
		PlayerPrefs.SetInt("is_showed_object"+id, 0);
		giftCollider.enabled = false;
	}
}
