/*
 * Fills a more-games panel from a web request. Start fetches JSON in a coroutine, and on success
 * ProcessData clones tmpObject once per entry under tmpObject's parent. It fills each clone's
 * MoreGames fields and shows the first entry's title, description and link.
 * GetListMoreGamesObjects hands the clones to other code.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class DownloadMoreGames : MonoBehaviour {

	private List<MoreGames> listMoreGames;
	private List<GameObject> listRectTransform;
	public int currentlyShowing;
	public GameObject tmpObject;
	public string mainURL = "http://moregames.example";
	public MoreGamesDownload mgd;
	public Text loadingText;
	public Button btnPrevious;
	public Button btnNext;
	public Text gameTitle;
	public Text gameDescription;
	public GameObject gameDescriptionContainer;

    void OnEnable()
    {
        GA.API.Design.NewEvent("EnteredOn:MoreGames");
    }

	// Use this for initialization
	IEnumerator Start () {
		listMoreGames = new List<MoreGames>();
		listRectTransform = new List<GameObject>();
		// Paging stays off until entries arrive, and stays off if the request fails.
		btnNext.interactable = false;
		btnPrevious.interactable = false;
		WWW www = new WWW(mainURL + "/adds/get_adds/android/15/500/282");
		yield return www;

		if (www.error == null)
		{
			ProcessData(www.text);
		}else{
			loadingText.text = "Error while loading data";
			btnNext.interactable = false;
			btnPrevious.interactable = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void ProcessData(string jsonString)
	{
		JSONObject jsonObject = new JSONObject(jsonString);
		// The entry list is read from jsonObject[0]; each item wraps its fields in an "Add"
		// object.
		if(jsonObject[0].Count > 0)
		{
			btnNext.interactable = true;
			btnPrevious.interactable = true;
		}

		for(int i = 0; i < jsonObject[0].Count; i++)
		{
			
			GameObject g = Instantiate(tmpObject, tmpObject.transform.position, tmpObject.transform.rotation) as GameObject;
			g.transform.SetParent(tmpObject.transform.parent);
			g.GetComponent<RectTransform>().localScale = new Vector3(1,1,1);
			string id = jsonObject[0][i]["Add"]["id"].ToString();
			MoreGames m = g.GetComponent<MoreGames>();
			// id is the position in this list, not the server's id.
			m.id = i;
			m.name = jsonObject[0][i]["Add"]["title"].ToString().Replace("\"", string.Empty);
			m.description = jsonObject[0][i]["Add"]["description"].ToString().Replace("\"", string.Empty);
			m.description = m.description.Replace("\\u2019", "'");
			m.description = m.description.Replace("\\n", string.Empty);
			m.description = m.description.Replace("\\r", string.Empty);
			m.imageURL = mainURL  + jsonObject[0][i]["Add"]["thumb"].ToString().Replace("\"", string.Empty);
			// Removing backslashes turns JSON-escaped slashes back into plain ones: "\/img\/a.png"
			// becomes "/img/a.png".
			m.imageURL = m.imageURL.Replace("\\", string.Empty);
			m.gameURL = jsonObject[0][i]["Add"]["android_url"].ToString().Replace("\"", string.Empty);
			m.gameURL = m.gameURL.Replace("\\", string.Empty);
			m.GetImage();
			listRectTransform.Add(g);
			listMoreGames.Add(m);
		}
		// An empty list shows no details, only hides the loading text.
		if(listMoreGames.Count > 0)
		{
			gameDescriptionContainer.SetActive(true);
			gameTitle.text = listMoreGames[0].name;
			gameDescription.text = listMoreGames[0].description;
			mgd.SetURL(listMoreGames[0].gameURL);
		}
		loadingText.gameObject.SetActive(false);
	}

	public List<GameObject> GetListMoreGamesObjects()
	{
		return listRectTransform;
	}
}
