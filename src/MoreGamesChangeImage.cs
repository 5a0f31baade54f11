/*
 * Runs a carousel of game previews taken from dmg's list. ChangeImage slides the shown image out
 * sideways, drops the next one in from above, and points dmg.mgd at that game's URL while updating
 * the title and description. step chooses the direction, 1 for forward and -1 for back, and both
 * ends wrap around. Both buttons are disabled for the transition. ResetImage re-enables them; the
 * outgoing slide calls it when it finishes, and it returns that image to its saved position with
 * zero alpha.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoreGamesChangeImage : MonoBehaviour
{
	public DownloadMoreGames dmg;
	public int step = 1;
	/// <summary>
	/// Refreshed from dmg on each ChangeImage, so games added to the list after Start are included.
	/// </summary>
	private System.Collections.Generic.List<GameObject> lgo;
	/// <summary>
	/// objectToReset and initialPosition hold only one outgoing image. The buttons stay disabled
	/// until ResetImage, so a second change cannot overwrite them before the first image is
	/// restored.
	/// </summary>
	private GameObject objectToReset;
	private Vector3 initialPosition;
	public Text gameTitle;
	public Text gameDescription;
	public Button buttonPrevious;
	public Button buttonNext;
	void Start()
	{
		lgo = dmg.GetListMoreGamesObjects ();
	}
	public void SetInteractable(){
		buttonPrevious.interactable = true;
		buttonNext.interactable = true;
	}
	public void ChangeImage(){
		lgo = dmg.GetListMoreGamesObjects ();
		buttonPrevious.interactable = false;
		buttonNext.interactable = false;
		// Forward example: with three games and currentlyShowing 1, the next index is 2. At 2 the
		// check 2 < 2 fails, and the else branch wraps to index 0.
		if (step == 1) {
			if (dmg.currentlyShowing < lgo.Count - 1) {
				initialPosition = lgo [dmg.currentlyShowing].gameObject.transform.position;
				// The slide waits 0.2 s and lasts 0.3 s, and only its completion calls ResetImage.
				LeanTween.moveLocalX (lgo [dmg.currentlyShowing].gameObject, -550f, 0.3f).setDelay (0.2f).setOnComplete (ResetImage);
				objectToReset = lgo [dmg.currentlyShowing].gameObject;
				// The incoming image is lifted 500 units above where it sits and then tweened down
				// to local Y 0, so it drops into place.
				lgo [dmg.currentlyShowing + step].gameObject.transform.position = new Vector3 (lgo [dmg.currentlyShowing + step].gameObject.transform.position.x, lgo [dmg.currentlyShowing + step].gameObject.transform.position.y + 500f, lgo [dmg.currentlyShowing + step].gameObject.transform.position.z);
				lgo [dmg.currentlyShowing + step].GetComponent<RawImage> ().color = new Color (255, 255, 255, 255);
				LeanTween.moveLocalY (lgo [dmg.currentlyShowing + step].gameObject, 0f, 0.3f);
				dmg.mgd.SetURL (lgo [dmg.currentlyShowing + step].GetComponent<MoreGames> ().gameURL);
				// currentlyShowing moves only after the URL has been taken from the incoming
				// index; the text lines below read the new value.
				dmg.currentlyShowing = dmg.currentlyShowing + step;
				gameTitle.text = lgo [dmg.currentlyShowing].GetComponent<MoreGames> ().name;
				gameDescription.text = lgo [dmg.currentlyShowing].GetComponent<MoreGames> ().description;
			} else {
				initialPosition = lgo [dmg.currentlyShowing].gameObject.transform.position;
				LeanTween.moveLocalX (lgo [dmg.currentlyShowing].gameObject, -550f, 0.3f).setDelay (0.2f).setOnComplete (ResetImage);
				objectToReset = lgo [dmg.currentlyShowing].gameObject;

				lgo [0].gameObject.transform.position = new Vector3 (lgo [0].gameObject.transform.position.x, lgo [0].gameObject.transform.position.y + 500f, lgo [0].gameObject.transform.position.z);
				lgo [0].GetComponent<RawImage> ().color = new Color (255, 255, 255, 255);
				LeanTween.moveLocalY (lgo [0].gameObject, 0f, 0.3f);
				dmg.mgd.SetURL (lgo [0].GetComponent<MoreGames> ().gameURL);
				dmg.currentlyShowing = 0;
				gameTitle.text = lgo [0].GetComponent<MoreGames> ().name;
				gameDescription.text = lgo [0].GetComponent<MoreGames> ().description;
			}
		}
		// Backward mirrors forward, with the outgoing slide going to +550 instead. At index 0 it
		// wraps to the last entry, Count - 1.
		if(step== -1){
			if (dmg.currentlyShowing > 0) {
				initialPosition = lgo [dmg.currentlyShowing].gameObject.transform.position;
				LeanTween.moveLocalX (lgo [dmg.currentlyShowing].gameObject, 550f, 0.3f).setDelay (0.2f).setOnComplete (ResetImage);
				objectToReset = lgo [dmg.currentlyShowing].gameObject;

				lgo [dmg.currentlyShowing + step].gameObject.transform.position = new Vector3 (lgo [dmg.currentlyShowing + step].gameObject.transform.position.x, lgo [dmg.currentlyShowing + step].gameObject.transform.position.y + 500f, lgo [dmg.currentlyShowing + step].gameObject.transform.position.z);
				lgo [dmg.currentlyShowing + step].GetComponent<RawImage> ().color = new Color (255, 255, 255, 255);
				LeanTween.moveLocalY (lgo [dmg.currentlyShowing + step].gameObject, 0f, 0.3f);
				dmg.mgd.SetURL (lgo [dmg.currentlyShowing + step].GetComponent<MoreGames> ().gameURL);
				dmg.currentlyShowing = dmg.currentlyShowing + step;
				gameTitle.text = lgo [dmg.currentlyShowing].GetComponent<MoreGames> ().name;
				gameDescription.text = lgo [dmg.currentlyShowing].GetComponent<MoreGames> ().description;
			} else {
				initialPosition = lgo [dmg.currentlyShowing].gameObject.transform.position;
				LeanTween.moveLocalX (lgo [dmg.currentlyShowing].gameObject, 550f, 0.3f).setDelay (0.2f).setOnComplete (ResetImage);
				objectToReset = lgo [dmg.currentlyShowing].gameObject;

				lgo [lgo.Count - 1].gameObject.transform.position = new Vector3 (lgo [lgo.Count - 1].gameObject.transform.position.x, lgo [lgo.Count - 1].gameObject.transform.position.y + 500f, lgo [lgo.Count - 1].gameObject.transform.position.z);
				lgo [lgo.Count - 1].GetComponent<RawImage> ().color = new Color (255, 255, 255, 255);
				LeanTween.moveLocalY (lgo [lgo.Count - 1].gameObject, 0f, 0.3f);
				dmg.mgd.SetURL (lgo [lgo.Count - 1].GetComponent<MoreGames> ().gameURL);
				dmg.currentlyShowing = lgo.Count - 1;
				gameTitle.text = lgo [lgo.Count - 1].GetComponent<MoreGames> ().name;
				gameDescription.text = lgo [lgo.Count - 1].GetComponent<MoreGames> ().description;
			}
		}
	}

	public void ResetImage(){
		SetInteractable ();
		objectToReset.transform.position = initialPosition;
		objectToReset.GetComponent<RawImage>().color = new Color (255, 255, 255, 000);
	}
}
