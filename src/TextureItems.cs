/*
 * Keeps one item selected in a group. On enable it refreshes the background and price of each
 * selected item. ChangeSelected deselects every item and stores 0 under keys such as isSelected23
 * for itemID 2 and item 3.
 */
using UnityEngine;

public class TextureItems : MonoBehaviour
{
	public GameObject[] itemsArray;
	public int itemID;

	void OnEnable ()
	{
		for(int i = 0 ; i < itemsArray.Length ; i++)
		{
			if(itemsArray[i].GetComponent<PaperBoyTexture>().isSelected)
			{
				itemsArray[i].GetComponent<ChangeBackgroundForButton>().ChangeTexture();
				itemsArray[i].GetComponent<SetButtonPrice>().SetGameObject();
			}
		}
	}

	public void ChangeSelected()
	{
		for(int i = 0 ; i < itemsArray.Length ; i++)
		{
			itemsArray[i].GetComponent<PaperBoyTexture>().isSelected = false;	
			SecurePlayerPrefs.SetInt("isSelected" + itemID + string.Empty + i, 0);

			itemsArray[i].GetComponent<PaperBoyTexture>().ShowHideButtonIcons();
		}
	}
}
