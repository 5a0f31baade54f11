/*
 * Shows the running game counters on UI texts. OnEnable zeroes the current coin and score counters
 * in Constants and blanks every text. Update then reads the values from Constants each frame and
 * writes a text only when its formatted string has changed. Other scripts reach the single scene
 * instance through GetInstance.
 */
using UnityEngine;
using UnityEngine.UI;

public class Statistics : MonoBehaviour
{
	public Text txtBlueMailbox;
	public Text txtRedMailbox;
	public Text txtScore;
	public Text txtNumberOfCoins;
	public Text txtDistance;
	public Text txtNumberOfNewspapers;
	public Transform fillBar1;
	public Transform fillBar2;

	static Statistics instance;

	/// <summary>
	/// Caches the first Statistics found in the scene. If none exists it returns null, and later
	/// calls keep searching until one does.
	/// </summary>
	public static Statistics GetInstance()
	{	
		if (instance == null)
		{
			instance = FindObjectOfType(typeof(Statistics)) as Statistics;
		}
	
		return instance;
	}

	void OnEnable ()
	{
		Constants.currentNumberOfCoins = 0;
		Constants.currentScore = 0;
		ResetValues ();
		
	}
	
	void Start ()
	{
		
	}
	
	void Update ()
	{
		// Blue mailbox points show with a leading plus and red ones with a leading minus.
		// Comparing first avoids reassigning the same text every frame.
		if(txtBlueMailbox.text != "+" + Constants.pointsBlueMailbox.ToString())
		{
			txtBlueMailbox.text = "+" + Constants.pointsBlueMailbox.ToString();
		}
		
		if(txtRedMailbox.text != "-" + Constants.pointsRedMailbox.ToString())
		{
			txtRedMailbox.text = "-" + Constants.pointsRedMailbox.ToString();
		}
		
		if(txtScore.text != string.Empty + Constants.currentScore.ToString())
		{
			txtScore.text = string.Empty + Constants.currentScore.ToString();
		}
		
		if(txtNumberOfCoins.text != string.Empty + Constants.currentNumberOfCoins.ToString())
		{
			txtNumberOfCoins.text = string.Empty + Constants.currentNumberOfCoins.ToString();
		}
		
		if(txtDistance.text != string.Empty + Constants.currentGameDistance.ToString())
		{
			txtDistance.text = string.Empty + Constants.currentGameDistance.ToString();
		}
		
		if(txtNumberOfNewspapers.text != string.Empty + Constants.numberOfNewspaper.ToString())
		{
			txtNumberOfNewspapers.text = string.Empty + Constants.numberOfNewspaper.ToString();
		}
		
	}
	
	float GetSuccessRate()
	{
		// Returns the ratio of blue-mailbox points to thrown newspapers, so 3 over 4 gives 0.75.
		// With nothing thrown it returns 0 instead of dividing by zero.
		if(Constants.numberOfThrownNewspaper > 0)
		{
			return Constants.pointsBlueMailbox / (float)Constants.numberOfThrownNewspaper;
		}
		else
		{
			return 0;
		}
	}
	
	float GetFailureRate()
	{
		if(Constants.numberOfThrownNewspaper > 0)
		{
			return Constants.pointsRedMailbox / (float)Constants.numberOfThrownNewspaper;
		}
		else
		{
			return 0;
		}
	}
	
	void ResetValues()
	{
		fillBar1.localScale = new Vector3(0, 1, 1);
		txtBlueMailbox.text = string.Empty;
		txtRedMailbox.text = string.Empty;
		txtScore.text = string.Empty;
		txtNumberOfCoins.text = string.Empty;
		txtDistance.text = string.Empty;
		txtNumberOfNewspapers.text = string.Empty;
	}

}
