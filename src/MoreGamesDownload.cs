/*
 * Stores the URL given to SetURL and opens it with Application.OpenURL.
 */
using UnityEngine;

public class MoreGamesDownload : MonoBehaviour{
	private string gameURL = string.Empty;

	void Start(){
	}

	public void SetURL(string url){
		gameURL = url;
	}

	public void OpenURL(){
		Application.OpenURL (gameURL);
	}
}
