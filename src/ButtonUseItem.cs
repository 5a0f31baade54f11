/*
 * Equips an item that has already been bought. If its PaperBoyTexture is unlocked, the parent's
 * TextureItems first changes the selection, then the item is selected and highlighted.
 */
using UnityEngine;

public class ButtonUseItem : MonoBehaviour {

	private GameObject itemObject;

	// Use this for initialization
	void Start () {
	
	}

	public void SetGameObject(GameObject g){
		this.itemObject = g;
	}

	public void UseItem(){
		//check if the item is unlocked
		if(itemObject.GetComponent<PaperBoyTexture>().isUnlocked){
			itemObject.transform.parent.GetComponent<TextureItems>().ChangeSelected();
			itemObject.GetComponent<PaperBoyTexture>().SelectTexture();
			itemObject.GetComponent<ChangeBackgroundForButton>().ChangeTexture();
		}else{ 
			Debug.Log ("You must buy first");
		}
	}
}
