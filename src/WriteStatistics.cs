/*
 * Fills the game-over statistics panel. OnEnable captures the statistics text and a header holding
 * the played-games count and date. ShowStatistics writes them together with the current coin and
 * wheel totals.
 */
using UnityEngine;
using UnityEngine.UI;

public class WriteStatistics : MonoBehaviour
{
	public Text txtStatistics;
	public Text txtDate;
	public Text txtNumberOfCoins;
	public Text txtNumberOfWheels;

	string stats = string.Empty;
	string dateTime = string.Empty;

	string numberOfPlayedGames = string.Empty;

	void OnEnable()
	{
		stats = string.Empty + Constants.getGameOverStatisticsString();


		string n = "N°";
		numberOfPlayedGames = n + string.Empty + Constants.GetNumberOfPlayedGames();
		// For game 12, the header is the number mark, 12, ten spaces, then the game-over time.
		dateTime = numberOfPlayedGames + "          " + Constants.gameoOverDateTime;
	}

	public void ShowStatistics()
	{

		int numberOfCoins = Constants.numberOfCoins;
		int numberOfWheels = Constants.numberOfWheels;

		txtDate.gameObject.SetActive(true);
		txtStatistics.text = string.Empty + stats;

		txtDate .text = string.Empty + dateTime;
		txtNumberOfCoins.text = string.Empty + numberOfCoins.ToString();
		txtNumberOfWheels.text = string.Empty + numberOfWheels.ToString();

		// Hides the statistics text and shows it again one second later through ActivateAgain.
		txtStatistics.gameObject.SetActive(false);
		Invoke("ActivateAgain", 1f);


	}

	public void ActivateAgain()
	{
		txtStatistics.gameObject.SetActive(true);
	}
}
