/*
 * Makes one button in a group look selected. ChangeTexture gives it the blue sprite, gives each
 * button in buttons the yellow sprite and clears their isSelected flags. On leaderboard screens it
 * also scales and moves the selected button and restores the other buttons' scale and stored
 * positions. OnEnable reapplies the blue look to a button flagged as selected and calls any
 * ShowHideMenus, SetButtonPrice or SetValues component on it.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeBackgroundForButton : MonoBehaviour {
	

	public Sprite yellowSprite;
	public Sprite blueSprite;
	public GameObject[] buttons;
	public Vector3 scaleImage;
	public Vector3 newYPosition;
	public Vector3 oldYPosition;
	public bool isSelected;
	public bool isOnLeaderboardScreen;

	void OnEnable(){
		if(isSelected){
			gameObject.GetComponent<Image>().sprite = blueSprite;
			if(gameObject.GetComponent<ShowHideMenus>() != null){
				gameObject.GetComponent<ShowHideMenus>().ChangeTexture();
			}
			if(gameObject.GetComponent<SetButtonPrice>() != null){
				gameObject.GetComponent<SetButtonPrice>().SetGameObject();
			}
			if(gameObject.GetComponent<SetValues>() != null){
				gameObject.GetComponent<SetValues>().Set();
			}
			if(isOnLeaderboardScreen){
				ChangeTexture();
			}
		}
	}


	// Use this for initialization
	void Start () {
	
	}

	public void ChangeTexture(){
		GetComponent<Image>().sprite = blueSprite;
		//scaling image in case of leaderboards
		if(isOnLeaderboardScreen){
			GetComponent<RectTransform>().localScale = scaleImage;
			GetComponentInChildren<Text>().color = new Color(255, 255, 255);
			foreach(GameObject button in buttons){
				button.GetComponentInChildren<Text>().color = new Color(0, 0, 0);
			}


		}
		isSelected = true;
		// Each listed button must carry both a ChangeBackgroundForButton and an Image component.
		foreach(GameObject obj in buttons){
			obj.GetComponent<ChangeBackgroundForButton>().isSelected = false;
			obj.GetComponent<Image>().sprite = yellowSprite;
			if(isOnLeaderboardScreen){
				GetComponent<RectTransform>().localPosition = newYPosition;
				obj.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
				obj.GetComponent<RectTransform>().localPosition = obj.GetComponent<ChangeBackgroundForButton>().oldYPosition;
			}
		}
	}
}
