/*
 * Shows the stored coin, wheel and revive counts and nudges the wheel and revive icons right at
 * start so that two-digit counts fit. UpdateData refreshes only the texts whose counts changed.
 */
using UnityEngine;
using UnityEngine.UI;

public class WriteCurrentData : MonoBehaviour
{
	public Text txtCoins;
	public Text txtWheels;
	public Text txtRevives;

	public Image imageCoins;
	public Image imageWheels;
	public Image imageRevives;
	
	public float xPositionWheels;
	public float xPositionRevives;

	void OnEnable()
	{	
	
	}

	// Use this for initialization
	void Start()
	{
		txtCoins.text = Constants.GetNumberOfCoins().ToString();
		txtWheels.text = Constants.GetNumberOfWheels().ToString ();
		txtRevives.text = Constants.GetNumberOfRevives().ToString ();
	
		// The shifts add up across both checks. Coins 50 and wheels 50 move both icons 5 and then
		// 13, for 18 in all. Coins 50 and wheels 5 move wheels 8 and revives 13. Coins 5 and
		// wheels 50 move both 13.
		if(Constants.GetNumberOfCoins() > 9 && Constants.GetNumberOfCoins () < 100)
		{
			if(Constants.GetNumberOfWheels() > 9 && Constants.GetNumberOfWheels () < 100)
			{
				// GetComponentInChildren checks the image's own object before its children, so
				// this normally returns the image's own RectTransform.
				RectTransform tempWheels = imageWheels.GetComponentInChildren<RectTransform>();
				tempWheels.localPosition += new Vector3(5f, 0f, 0f);

				RectTransform tempRevives = imageRevives.GetComponent<RectTransform>();
				tempRevives.localPosition += new Vector3(5f, 0f, 0f);
			}
			else
			{
				RectTransform tempWheels = imageWheels.GetComponentInChildren<RectTransform>();
				tempWheels.localPosition += new Vector3(8f, 0f, 0f);
				
				RectTransform tempRevives = imageRevives.GetComponent<RectTransform>();
				tempRevives.localPosition += new Vector3(13f, 0f, 0f);
			}

		}

		if(Constants.GetNumberOfWheels() > 9 && Constants.GetNumberOfWheels () < 100)
		{
			RectTransform tempWheels = imageWheels.GetComponentInChildren<RectTransform>();
			tempWheels.localPosition += new Vector3(13f, 0f, 0f);
			
			RectTransform tempRevives = imageRevives.GetComponent<RectTransform>();
			tempRevives.localPosition += new Vector3(13f, 0f, 0f);
		}
	}

	public void UpdateData()
	{
		// Comparing first leaves the text untouched when the count has not changed.
		if(txtCoins.text != Constants.GetNumberOfCoins().ToString())
		{
			txtCoins.text = Constants.GetNumberOfCoins().ToString();
		}

		if(txtWheels.text != Constants.GetNumberOfWheels().ToString())
		{
			txtWheels.text = Constants.GetNumberOfWheels().ToString ();
		}

		if(txtRevives.text != Constants.GetNumberOfRevives().ToString())
		{
			txtRevives.text = Constants.GetNumberOfRevives().ToString ();
		}
	}
}
