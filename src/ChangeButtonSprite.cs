/*
 * Holds two button references; ShowLeaderboard has an empty body.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeButtonSprite : MonoBehaviour {

	public Button buttonFirst;
	public Button buttonSecond;

	// Use this for initialization
	void Start () {
	
	}
	
	public void ShowLeaderboard(){
	}
}
