/*
 * Drives the shop's buy button for one item. SetGameObject binds the item, reads its
 * PaperBoyTexture and chooses coin or wheel pricing, which shows the matching currency icon and
 * moves the price label. Update keeps the label reading "BUY FOR" plus the price. BuyItem sends
 * the purchase to the wheel or coin path, which takes the price from the Constants totals, swaps
 * this button for the use button, refreshes the counter text and unlocks the item. SetGameObject
 * must run before Update or BuyItem, because both read the PaperBoyTexture it stores.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonBuy : MonoBehaviour {

	private int price;
	private int priceInWheels;
	//the text that shows the coins required to buy an item
	public Text t;
	//this is the game object that is to be unlocked
	private GameObject itemObject;
	public GameObject btnUseItem;
	public GameObject notEnoughMoneyPopup;
	public GameObject paperBoy;
	private PaperBoyTexture paperBoyTextureObject;
	public Image imgWheel; 
	public Image imgCoin; 

	public Text currentNumberOfCoins;
	public Text currentNumberOfWheels;

	// Use this for initialization
	void Start () {

	}
	
	public void SetGameObject(GameObject g){
		itemObject = g;
		paperBoyTextureObject = itemObject.GetComponent<PaperBoyTexture>(); 
		SetPrice();
	}

	public void SetPrice(){
		if(paperBoyTextureObject.isBuyableWithWheels){
			//set wheel
			ActivateWheelImage();
			priceInWheels = paperBoyTextureObject.priceInWheels;
			// With a wheel price the label moves to x 38, next to the wheel icon, and its y
			// position is kept.
			t.GetComponent<RectTransform>().localPosition = new Vector3(38, t.rectTransform.localPosition.y);
		}else{
			//set coin
			ActivateCoinImage();
			price = paperBoyTextureObject.price;
			// With a coin price the label sits at x 19, and y is kept as it was.
			t.GetComponent<RectTransform>().localPosition = new Vector3(19, t.rectTransform.localPosition.y);
		}
	}

	void Update(){
		//only to change the text
		if(t.text != price.ToString()){
			if(paperBoyTextureObject.isBuyableWithWheels){
				t.text = "BUY FOR " + priceInWheels.ToString();
			}else{
				t.text = "BUY FOR " + price.ToString();
			}

		}
	}

	
	//decide if the item is bought with coins or wheels
	public void BuyItem(){
		if(paperBoyTextureObject.isBuyableWithWheels){
			BuyForWheels();
		}else{
			BuyForCoins();
		}
	}

	public void BuyForWheels(){
		// Example: with 50 wheels and a price of 30, 20 remain; this button hides, the use button
		// appears and the item unlocks. With 20 wheels the popup opens instead and nothing is
		// spent.
		if (Constants.numberOfWheels >= priceInWheels) {
				Constants.numberOfWheels -= priceInWheels;
				Constants.SetNumberOfWheels ();
				this.gameObject.SetActive (false);
				btnUseItem.SetActive (true);
				currentNumberOfWheels.text = Constants.GetNumberOfWheels ().ToString ();
				UnlockObject ();
		} else {
				Debug.Log ("Not enough money");
				notEnoughMoneyPopup.SetActive (true);
		}
	}

	public void BuyForCoins(){
		//do buy for coin and decrease coins
		if (Constants.numberOfCoins >= price) {
				Constants.numberOfCoins -= price;
				Constants.SetNumberOfCoins ();
				this.gameObject.SetActive (false);
				btnUseItem.SetActive (true);
				currentNumberOfCoins.text = Constants.GetNumberOfCoins ().ToString ();
				UnlockObject ();
		} else {
				notEnoughMoneyPopup.SetActive (true);
		}
	}

	/// <summary>
	/// Calls UnlockTexture on the item, highlights its button through ChangeBackgroundForButton,
	/// then updates the item's button icons.
	/// </summary>
	public void UnlockObject(){
		paperBoyTextureObject.UnlockTexture ();
		itemObject.GetComponent<ChangeBackgroundForButton> ().ChangeTexture ();
		paperBoyTextureObject.ShowHideButtonIcons();
	}

	public void ActivateCoinImage(){
		imgCoin.gameObject.SetActive (true);
		imgWheel.gameObject.SetActive(false);
	}

	public void ActivateWheelImage(){
		imgCoin.gameObject.SetActive (false);
		imgWheel.gameObject.SetActive(true);
	}

}
