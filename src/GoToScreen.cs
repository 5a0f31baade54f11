/*
 * Swaps UI screens on mouse release or when OpenScreen is called, hiding screenToHide and showing
 * screenToShow.
 */
using UnityEngine;

public class GoToScreen : MonoBehaviour {
	
	public GameObject screenToHide;
	public GameObject screenToShow;

	// Use this for initialization
	void Start () {
	
	}


	public void OpenScreen()
	{
		screenToHide.SetActive(false);
		screenToShow.SetActive(true);
	}

	void OnMouseUp()
	{
		OpenScreen();
	}
}
