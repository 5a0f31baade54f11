/*
 * Loads the scene named sceneMine after setting Time.timeScale back to 1.
 */
using UnityEngine;

public class GotoScene : MonoBehaviour {

	public string sceneMine;

	// Use this for initialization
	void Start () {
	
	}

	public void OpenScene()
	{
		Time.timeScale = 1f;
		Application.LoadLevel(sceneMine);
	}
}
