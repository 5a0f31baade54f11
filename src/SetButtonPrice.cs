using UnityEngine;

/// <summary>
/// Joins this shop item to the shop's buy and use buttons: the buy button shows while the item is
/// locked, the use button once it is unlocked.
/// </summary>
public class SetButtonPrice : MonoBehaviour
{
	public ButtonBuy buttonBuy;
	public ButtonUseItem buttonUseItem;

	public void SetGameObject ()
	{
		buttonBuy.SetGameObject (gameObject);
		buttonUseItem.SetGameObject (gameObject);
		bool unlocked = GetComponent<PaperBoyTexture> ().isUnlocked;
		buttonBuy.gameObject.SetActive (!unlocked);
		buttonUseItem.gameObject.SetActive (unlocked);
	}
}
