/*
 * Tells ChangeTexture to wear this item's id in its parent's slot.
 */
using UnityEngine;

public class ChangeSkin : MonoBehaviour {

	public ChangeTexture skinsObject;

	public void SetNewSkin(){
		skinsObject.ChangeSkinOfElement(transform.parent.GetComponent<TextureItems>().itemID, gameObject.GetComponent<PaperBoyTexture>().id);
	}
}
