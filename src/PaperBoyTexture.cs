using UnityEngine;

/// <summary>
/// One shop item of a TextureItems list. Its unlocked and selected flags are saved under the keys
/// that TextureItems.ChangeSelected writes: "isUnlocked" / "isSelected" + itemID + the item's index in
/// the list's itemsArray. An item set unlocked in the inspector (the free default) stays unlocked.
/// </summary>
public class PaperBoyTexture : MonoBehaviour
{
	public int id;
	public Texture m;
	public int price;
	public int priceInWheels;
	public bool isBuyableWithWheels;
	public bool isUnlocked;
	public bool isSelected;
	public GameObject lockIcon;
	public GameObject selectedIcon;

	void Awake ()
	{
		isUnlocked = isUnlocked || SecurePlayerPrefs.GetInt ("isUnlocked" + Key ()) == 1;
		if (PlayerPrefs.HasKey ("isSelected" + Key ()))
		{
			isSelected = SecurePlayerPrefs.GetInt ("isSelected" + Key ()) == 1;
		}
		ShowHideButtonIcons ();
	}

	string Key ()
	{
		TextureItems items = transform.parent.GetComponent<TextureItems> ();
		return items.itemID + string.Empty + System.Array.IndexOf (items.itemsArray, gameObject);
	}

	public void UnlockTexture ()
	{
		isUnlocked = true;
		SecurePlayerPrefs.SetInt ("isUnlocked" + Key (), 1);
	}

	public void SelectTexture ()
	{
		isSelected = true;
		SecurePlayerPrefs.SetInt ("isSelected" + Key (), 1);
		ShowHideButtonIcons ();
	}

	public void ShowHideButtonIcons ()
	{
		lockIcon.SetActive (!isUnlocked);
		selectedIcon.SetActive (isSelected);
	}
}
