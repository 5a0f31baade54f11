using UnityEngine;

/// <summary>
/// Closes a popup and plays its click sound first when an AudioSource is present.
/// </summary>
public class ClosePopup : MonoBehaviour {

	public GameObject windowToClose;
	public bool isCube; //in case of isCube you need to turn back the boxcollider on the other menu buttons
	public GameObject[] otherMenuButtons;

	public void ClosePopupWindow(){
		if(transform.GetComponent<AudioSource>() != null){
			audio.Play();
			Close();
		}
		else{
			Close();
		}
	}


	public void Close(){
		windowToClose.SetActive(false);
	}

	/// <summary>
	/// Turns the colliders on the other menu buttons back on, for the isCube case.
	/// </summary>
	public void ReturnBoxColliders(){
		foreach(GameObject go in otherMenuButtons){
			go.GetComponent<BoxCollider>().enabled = true;
		}
	}

}
