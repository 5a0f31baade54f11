/*
 * Handles the player's trigger pickups: OnTriggerEnter checks the tag of the collider it touched
 * and either adds coins and score to the static counters in Constants or passes a powerup ID and
 * the pickup's parent object to PowerupManager. Most powerup pickups also play a particle effect
 * and a one-second big-image animation, and the pickup itself is destroyed. The particle and image
 * arrays are indexed in a fixed order: speed, magnet, double coins, indestructible, precision,
 * armor. Particle slot 6 is used for newspapers.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class CollectCoins : MonoBehaviour
{	
	
	public UsePowerup btnSpeed; 
	public UsePowerup btnMagnet; 
	public UsePowerup btnDoubleCoins; 
	public UsePowerup btnIndestructible; 
	public UsePowerup btnPrecision; 
	public UsePowerup btnArmor; 
	
	
	public AudioClip coinCollected;
	
	public AudioClip soundPowerupCollected;

	public Text txtNumberOfNewspaper;
	
	/// <summary>
	/// This needs at least seven entries. Slots 0 to 5 follow the order of arrayOfIDs, and slot 6
	/// is played for newspaper pickups.
	/// </summary>
	public ParticleSystem[] particleEffects;
	
	/// <summary>
	/// This needs at least six entries, in the same order as slots 0 to 5 of particleEffects.
	/// </summary>
	public GameObject[] powerupBigImages;
	/// <summary>
	/// These are the six IDs a surprise pickup can become; health and revive are left out. The
	/// position of each ID here is also its particle and image index.
	/// </summary>
	private int[] arrayOfIDs = new int[]{Constants.SPEED,Constants.MAGNET,Constants.DOUBLE_COINS,Constants.INDESTRUCTIBLE,Constants.PRECISION,Constants.ARMOR};
	
	/// <summary>
	/// Only the first matching tag is handled. Every powerup branch reads other.transform.parent,
	/// so those pickups must sit under a parent object, or the call throws before Destroy runs.
	/// </summary>
	public void OnTriggerEnter(Collider other)
	{	
		if(other.tag == "coin")
		{
			// A coin adds a flat 3 to the run score, plus valueOfOneCoin times coinMultiplier to
			// both the lifetime and the run coin count. With value 1 and multiplier 2, each coin
			// adds 2. The coin is only flagged through RotateCoins, not destroyed, and no Set
			// method is called, so nothing is stored here.
			Constants.currentScore += 3;
			other.gameObject.GetComponent<RotateCoins>().isDestroyed = true;
			Constants.numberOfCoins += Constants.valueOfOneCoin * Constants.coinMultiplier;
			Constants.currentNumberOfCoins += Constants.valueOfOneCoin * Constants.coinMultiplier;
			audio.PlayOneShot(coinCollected);
		}
		else if(other.tag == "speed")
		{
			PowerupManager.GetInstance().CheckPowerup(Constants.SPEED);
			audio.PlayOneShot(soundPowerupCollected);
			PowerupManager.GetInstance().SetParentObject(other.transform.parent.gameObject);
			particleEffects[0].Play();
			StartCoroutine(StartAnimationOfBigPowerupImage(0));

			Destroy(other.gameObject);
		}
		else if(other.tag == "newspaper")
		{
			audio.PlayOneShot(soundPowerupCollected);
			// A newspaper pickup adds 20 and starts the counter's Animator. Invoke finds
			// StopAnimationOfNewspaper by name and calls it after 2 seconds. A second pickup
			// within those 2 seconds does not cancel the first pending reset.
			Constants.numberOfNewspaper += 20;
			txtNumberOfNewspaper.gameObject.GetComponent<Animator>().SetInteger("StartAnimation", 1);
			particleEffects[6].Play();
			Invoke("StopAnimationOfNewspaper", 2f);
			
			Destroy(other.gameObject);
		}
		else if(other.tag == "magnet")
		{
			audio.PlayOneShot(soundPowerupCollected);
			PowerupManager.GetInstance().CheckPowerup(Constants.MAGNET);
			PowerupManager.GetInstance().SetParentObject(other.transform.parent.gameObject);
			particleEffects[1].Play();
			StartCoroutine(StartAnimationOfBigPowerupImage(1));

			Destroy(other.gameObject);
		}
		else if(other.tag == "double")
		{
			audio.PlayOneShot(soundPowerupCollected);
			PowerupManager.GetInstance().CheckPowerup(Constants.DOUBLE_COINS);
			PowerupManager.GetInstance().SetParentObject(other.transform.parent.gameObject);
			particleEffects[2].Play();
			StartCoroutine(StartAnimationOfBigPowerupImage(2));

			Destroy(other.gameObject);
		}
		else if(other.tag == "health")
		{
			audio.PlayOneShot(soundPowerupCollected);
			// Health and revive pickups have no particle slot or big image; they only notify
			// PowerupManager.
			PowerupManager.GetInstance().CheckPowerup(Constants.HEALTH);
			PowerupManager.GetInstance().SetParentObject(other.transform.parent.gameObject);
			
			Destroy(other.gameObject);
		}
		else if(other.tag == "indestructible")
		{
			audio.PlayOneShot(soundPowerupCollected);
			PowerupManager.GetInstance().CheckPowerup(Constants.INDESTRUCTIBLE);
			PowerupManager.GetInstance().SetParentObject(other.transform.parent.gameObject);
			particleEffects[3].Play();
			StartCoroutine(StartAnimationOfBigPowerupImage(3));

			Destroy(other.gameObject);
		}
		else if(other.tag == "revive")
		{
			audio.PlayOneShot(soundPowerupCollected);
			PowerupManager.GetInstance().CheckPowerup(Constants.REVIVE);
			PowerupManager.GetInstance().SetParentObject(other.transform.parent.gameObject);

			Destroy(other.gameObject);
		}
		else if(other.tag == "precision")
		{
			audio.PlayOneShot(soundPowerupCollected);
			PowerupManager.GetInstance().CheckPowerup(Constants.PRECISION);
			PowerupManager.GetInstance().SetParentObject(other.transform.parent.gameObject);
			particleEffects[4].Play();
			StartCoroutine(StartAnimationOfBigPowerupImage(4));

			Destroy(other.gameObject);
		}
		else if(other.tag == "armor")
		{
			audio.PlayOneShot(soundPowerupCollected);
			PowerupManager.GetInstance().CheckPowerup(Constants.ARMOR);
			PowerupManager.GetInstance().SetParentObject(other.transform.parent.gameObject);
			particleEffects[5].Play();
			StartCoroutine(StartAnimationOfBigPowerupImage(5));

			Destroy(other.gameObject);
		}
		else if(other.tag == "surprise")
		{
			audio.PlayOneShot(soundPowerupCollected);
			
			// The int overload of Random.Range excludes the upper bound, so IDNumber is 0 to 5.
			// For example, 1 picks MAGNET, which lights particle 1 and image 1 through the two ID
			// switches.
			int IDNumber = Random.Range(0, arrayOfIDs.Length);
			TurnOnSpecificEffect(arrayOfIDs[IDNumber]);
			StartCoroutine(StartAnimationOfBigPowerupImageForID(arrayOfIDs[IDNumber]));
			PowerupManager.GetInstance().CheckPowerup(arrayOfIDs[IDNumber]);
			PowerupManager.GetInstance().SetParentObject(other.transform.parent.gameObject);

			Destroy(other.gameObject);
		}
	}
	
	private void StopAnimationOfNewspaper()
	{
		txtNumberOfNewspaper.gameObject.GetComponent<Animator>().SetInteger("StartAnimation", 0);
	}
	private void ResetSpeed()
	{
		// Each call lowers speed by a fixed 8, whatever its current value.
		gameObject.GetComponent<MoveWaypoints>().speed -= 8f;
	}
	private void ResetCoinMultiplierValue()
	{
		Constants.coinMultiplier = 1;
	}
	
	/// <summary>
	/// IDs outside the six powerup cases play no effect.
	/// </summary>
	private void TurnOnSpecificEffect(int number)
	{
		switch(number)
		{
			case Constants.SPEED:
				particleEffects[0].Play();
			break;
			case Constants.MAGNET:
				particleEffects[1].Play();
			break;
			case Constants.DOUBLE_COINS:
				particleEffects[2].Play();
			break;
			case Constants.INDESTRUCTIBLE:
				particleEffects[3].Play();
			break;
			case Constants.PRECISION:
				particleEffects[4].Play();
			break;
			case Constants.ARMOR:
				particleEffects[5].Play();
			break;
		}
	}
	
	/// <summary>
	/// Shows the image and sets StartAnimation to 1, then sets it back to 0 after one second; the
	/// object stays active afterwards. Two pickups of the same type close together let the earlier
	/// coroutine clear the flag early.
	/// </summary>
	private IEnumerator StartAnimationOfBigPowerupImage(int index)
	{
			powerupBigImages[index].SetActive(true);
			powerupBigImages[index].GetComponent<Animator>().SetInteger("StartAnimation", 1);
			yield return new WaitForSeconds(1f);
		
			powerupBigImages[index].GetComponent<Animator>().SetInteger("StartAnimation", 0);
	}
	
	private IEnumerator StartAnimationOfBigPowerupImageForID(int powerupID)
	{
		Debug.Log("Dobijen2:" + powerupID);
		int indOfBigImages = 0;
		// Any ID other than the six powerups falls back to image slot 1.
		switch(powerupID)
		{
			case Constants.SPEED:
				indOfBigImages = 0;
			break;
			case Constants.MAGNET:
				indOfBigImages = 1;
			break;
			case Constants.DOUBLE_COINS:
				indOfBigImages = 2;
			break;
			case Constants.INDESTRUCTIBLE:
				indOfBigImages = 3;
			break;
			case Constants.PRECISION:
				indOfBigImages = 4;
			break;
			case Constants.ARMOR:
				indOfBigImages = 5;
			break;
			default:
				indOfBigImages = 1;
			break;
		}
		
		Debug.Log("NUM2:" + indOfBigImages);
		powerupBigImages[indOfBigImages].SetActive(true);
		powerupBigImages[indOfBigImages].GetComponent<Animator>().SetInteger("StartAnimation", 1);
		yield return new WaitForSeconds(1f);
	
		powerupBigImages[indOfBigImages].GetComponent<Animator>().SetInteger("StartAnimation", 0);
	}

}
