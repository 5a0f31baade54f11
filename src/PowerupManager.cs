using UnityEngine;
using System.Collections;

/// <summary>
/// On the rider: runs a power-up for powerupTime seconds and then ends it. Health and revive take
/// effect at once. The end of a stored power-up re-enables its UsePowerup button in CollectCoins.
/// </summary>
public class PowerupManager : MonoBehaviour
{
	public float powerupTime = 10f;
	public float speedUp = 8f;
	public float armorDamageMultiplier = 0.5f;
	public GameObject precisionMarker;

	static PowerupManager instance;

	public static PowerupManager GetInstance ()
	{
		if (instance == null)
		{
			instance = FindObjectOfType (typeof (PowerupManager)) as PowerupManager;
		}
		return instance;
	}

	/// <summary>
	/// Nothing starts while the manager is disabled, as it is after the game is over.
	/// </summary>
	public void CheckPowerup (int powerupID)
	{
		if (enabled)
		{
			StartCoroutine (RunPowerup (powerupID));
		}
	}

	IEnumerator RunPowerup (int powerupID)
	{
		CollectCoins coins = GetComponent<CollectCoins> ();
		HitPoints hitPoints = GetComponent<HitPoints> ();
		UsePowerup button = null;
		switch (powerupID)
		{
			case Constants.SPEED:
				GetComponent<MoveWaypoints> ().speed += speedUp;
				button = coins.btnSpeed;
			break;
			case Constants.MAGNET:
				GetComponent<Magnet> ().enabled = true;
				button = coins.btnMagnet;
			break;
			case Constants.DOUBLE_COINS:
				Constants.coinMultiplier = 2;
				button = coins.btnDoubleCoins;
			break;
			case Constants.INDESTRUCTIBLE:
				hitPoints.hasIndestructiblePowerup = true;
				button = coins.btnIndestructible;
			break;
			case Constants.HEALTH:
				hitPoints.IncreaseNumberOfLives ();
				yield break;
			case Constants.REVIVE:
				Constants.IncreaseNumberOfRevives (1);
				yield break;
			case Constants.PRECISION:
				precisionMarker.SetActive (true);
				button = coins.btnPrecision;
			break;
			case Constants.ARMOR:
				Constants.currentArmorDamageMultiplier = armorDamageMultiplier;
				button = coins.btnArmor;
			break;
		}

		yield return new WaitForSeconds (powerupTime);

		switch (powerupID)
		{
			case Constants.SPEED:
				SendMessage ("ResetSpeed");
			break;
			case Constants.MAGNET:
				GetComponent<Magnet> ().enabled = false;
			break;
			case Constants.DOUBLE_COINS:
				SendMessage ("ResetCoinMultiplierValue");
			break;
			case Constants.INDESTRUCTIBLE:
				hitPoints.hasIndestructiblePowerup = false;
			break;
			case Constants.PRECISION:
				precisionMarker.SetActive (false);
			break;
			case Constants.ARMOR:
				Constants.currentArmorDamageMultiplier = SecurePlayerPrefs.GetFloat ("currentArmorDamageMultiplier");
			break;
		}
		button.DeactivateButton ();
	}

	/// <summary>
	/// Hides the holder of a picked-up power-up.
	/// </summary>
	public void SetParentObject (GameObject parent)
	{
		parent.SetActive (false);
	}
}
