using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Power-up button; the count shown drops at once, but the stored count drops 10 s later, or when
/// the button is destroyed before that.
/// </summary>
public class UsePowerup : MonoBehaviour
{
	public int powerupID = 0;
	public Text txtNumber;
	public Image imgPowerup;

	int powerupState = 0;
	bool isPowerupUsed = false;

	void OnEnable ()
	{
		if(Constants.GetPowerupNumber(powerupID) > 0)
		{
			txtNumber.text = string.Empty + Constants.GetPowerupNumber(powerupID);
		}
		else
		{
			txtNumber.text = string.Empty;
		}

		powerupState = Constants.GetPowerupNumber(powerupID);
	}

	void Start()
	{
		if(Constants.GetPowerupNumber(powerupID) < 1)
		{
			gameObject.GetComponent<Button>().interactable = false;
			// Color takes 0–1 channels, so 255 clamps to full; only alpha 0.2 dims the icon.
			imgPowerup.color = new Color(255,255,255,0.2f);
		}
	}

	public void StartUsingPowerup ()
	{
		powerupState = Constants.GetPowerupNumber(powerupID);

		// isPowerupUsed blocks reuse until DeactivateButton clears it.
		if(powerupState > 0 && !isPowerupUsed)
		{
			isPowerupUsed = true;
			PowerupManager.GetInstance().CheckPowerup(powerupID);

			// Local count only; the stored count still holds the old value during the 10 s delay.
			powerupState--;
			
			if(powerupState > 0)
			{
				txtNumber.text = string.Empty + powerupState;
			}
			else
			{
				txtNumber.text = string.Empty;
			}
			
			Check();
			// The delayed decrement still runs even if the object is disabled; if it is destroyed
			// first, OnDestroy deducts it.
			Invoke("SetPowerupNumber", 10);
		}
	}

	void SetPowerupNumber()
	{
		Constants.ChangePowerupNumber(powerupID, -1);
	}

	void OnDestroy ()
	{
		if(IsInvoking("SetPowerupNumber"))
		{
			SetPowerupNumber();
		}
	}

	public void Check ()
	{	
		if(powerupState < 1)
		{
			gameObject.GetComponent<Button>().interactable = false;
			imgPowerup.color = new Color(255,255,255,0.2f);
		}
		else
		{
			gameObject.GetComponent<Button>().interactable = true;
			imgPowerup.color = new Color(255,255,255,255f);
		}
	}

	public void ActivateButton()
	{
		gameObject.GetComponent<Button>().interactable = true;
		imgPowerup.color = new Color(255,255,255,255f);
	}

	public void DeactivateButton()
	{
		// Re-reads the stored count, so after the delayed decrement this matches the label.
		isPowerupUsed = false;
		powerupState = Constants.GetPowerupNumber(powerupID);

		if(powerupState < 1)
		{
			gameObject.GetComponent<Button>().interactable = false;
			imgPowerup.color = new Color(255,255,255,0.2f);
		}
	}
		
}
