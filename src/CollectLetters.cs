using UnityEngine;
using System.Collections.Generic;

public class CollectLetters : MonoBehaviour {

	public List<Letter> collectedLetters ;
	public GameObject emptyGameObject;
	public bool isShowingGUI = false;			
	public string givenWord = "BOY";			
	private string letterGot = string.Empty;
	
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

	}
				
	/// <summary>
	/// Every letter is recorded. The label appears only when the letter occurs in givenWord, and it
	/// hides 5 seconds after the last such letter.
	/// </summary>
	public void InsertIntoCollectedArray(Letter l){
		collectedLetters.Add(l);
		
		Debug.Log(l.value);			
		// Contains is case-sensitive, so a lowercase value does not match "BOY" even though the
		// label upper-cases it.
		if(givenWord.Contains(l.value))
		{
			Debug.Log("Contains");
			letterGot = l.value;
			ShowGUI();
			
			CancelInvoke("HideGUI");
			Invoke("HideGUI", 5f);
		}
	}

	void OnGUI()
	{
		if(isShowingGUI)
			GUI.Label(new Rect(100,100,100,100),string.Empty + letterGot.ToUpper());
	}
	
	private void ShowGUI()
	{
		isShowingGUI = true;
	}
	
	private void HideGUI()
	{
		isShowingGUI = false;
	}
}
