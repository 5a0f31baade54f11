/*
 * Tracks player health, handles damaging trigger hits and ends the run when health runs out.
 * OnTriggerEnter skips pickup tags and "longtrigger", then subtracts damage scaled by the armor
 * and clothing multipliers in Constants. It hides one hpImages icon per whole point lost and sets
 * isUnvarable, which stops further damage while it stays true. The hit starts renderer blinking
 * and slows MoveWaypoints by 1.5 for 2 s. If too little health would remain, hp becomes 0 and
 * ResetPaperBoy stops play and shows gameOverPopup.
 */
using UnityEngine;
using System.Collections.Generic;

public class HitPoints : MonoBehaviour {

	public TextMesh hptext;
	/// <summary>
	/// hp can exceed defaultHP after IncreaseNumberOfLives; the whole-number part above defaultHP
	/// turns on plusSign.
	/// </summary>
	public float hp = 10;
	public float defaultHP = 10;
	public GameObject[] hpImages;
	public GameObject plusSign;
	private Quaternion[] hpImageRotations;
	public GameObject paperBoyBody;
	public bool isUnvarable;
	public bool hasIndestructiblePowerup;
	public List<SkinnedMeshRenderer> renderers;
	public List<MeshRenderer> mrenderers;
	public GameObject gameOverPopup;
	/// <summary>
	/// Start resizes this to match hpImages; Revive uses the stored start positions to move icons
	/// back.
	/// </summary>
	private Vector3[] hpImagePositions = new Vector3[10];

	private float hpOldValue;
	/// <summary>
	/// Revive sets this false for 10 s, so the delayed reset after a trigger exit cannot end
	/// invulnerability early.
	/// </summary>
	private bool canResetIsUnvarable = true;

	public GameObject collisionEffect;

	public AudioClip[] hitSound;
	public AudioClip hitSoundCar;

	void Start () {
		hpImagePositions = new Vector3[hpImages.Length];
		for (int i = 0; i < hpImages.Length; i++) 
		{
			hpImagePositions[i] = hpImages[i].transform.position;		
		}

		// Compares truncated values: hp 10.5 against defaultHP 10 gives 10 > 10, so no plus sign.
		if((int)hp > (int)defaultHP)
		{
			plusSign.SetActive(true);
		}
		else
		{
			plusSign.SetActive(false);
		}
	}

	public void OnEnable()
	{
		// Counts a played game on every enable of this component.
		Constants.IncreaseNumberOfPlayedGames();
	}

	void Update () {
		// Reassigns the text only when the displayed value differs.
		if (hptext.text != "hp:" + hp.ToString()) {
			hptext.text = "hp:" + hp.ToString ();		
		}
	}

	void OnTriggerEnter(Collider other) {

		// These pickup tags never deal damage; the empty branch just skips them.
		if(other.tag == "coin"||other.tag == "newspaper" || other.tag == "health" || other.tag == "speed" || other.tag  == "double" || other.tag == "indestructible" || other.tag == "magnet" || other.tag == "revive" || other.tag == "precision" || other.tag == "armor" || other.tag == "surprise"){

		}
		else if(other.tag != "longtrigger" && !isUnvarable && !hasIndestructiblePowerup)
		{

			// Cars deal healthDamageCar and everything else deals healthDamageRest; both are
			// scaled by healthDamageMultiplier minus the armor, shirt and pants multipliers.
			if(other.tag == "car")
			{
				// kontrola is the truncated health after the hit; the hit is survivable only if at
				// least the base damage would remain. With a factor of 1 and damage 3: hp 10 gives
				// kontrola 7, so hp becomes 7; hp 5 gives kontrola 2, so hp goes to 0.
				int kontrola = (int)(hp - Constants.healthDamageCar * (Constants.healthDamageMultiplier - Constants.currentArmorDamageMultiplier - Constants.currentShirtDamageMultiplier - Constants.currentPantsDamageMultiplier));
				if(kontrola >= Constants.healthDamageCar)
				{
					hpOldValue = hp;
					hp-= Constants.healthDamageCar * (Constants.healthDamageMultiplier - Constants.currentArmorDamageMultiplier - Constants.currentShirtDamageMultiplier - Constants.currentPantsDamageMultiplier);
					Instantiate(collisionEffect,transform.position + Vector3.up * 1.8f,Quaternion.identity);
					audio.PlayOneShot(hitSoundCar);
					// Hides icons from the new hp upward: up to the old hp if it was below
					// defaultHP, else up to defaultHP. Points above defaultHP hide nothing: old 12
					// to new 9 with defaultHP 10 hides hpImages[9] only.
					if((int)hpOldValue < (int)defaultHP)
					{
						for(int i = (int)hp; i<(int)hpOldValue;i++)
						{
							LosingLifeAnimated(hpImages[i]);
						}
					} else if((int)hp < (int)defaultHP)
					{
						for(int i = (int)hp; i<(int)defaultHP;i++)
						{
							LosingLifeAnimated(hpImages[i]);
						}
					}
				}
				else
				{
					hpOldValue = hp;
					hp = 0;
					ResetPaperBoy();
					// On a fatal hit, every icon up to the old hp, bounded by the array length, is
					// hidden.
					for(int i = 0; i<=hpOldValue && i<hpImages.Length; i++)
					{
						LosingLifeAnimated(hpImages[i]);
					}

				}


			}
			else
			{
				int kontrola = (int)(hp - Constants.healthDamageRest * (Constants.healthDamageMultiplier - Constants.currentArmorDamageMultiplier - Constants.currentShirtDamageMultiplier - Constants.currentPantsDamageMultiplier));
				if(kontrola>=Constants.healthDamageRest)
				{
					hpOldValue = hp;
					hp-= Constants.healthDamageRest * (Constants.healthDamageMultiplier - Constants.currentArmorDamageMultiplier - Constants.currentShirtDamageMultiplier - Constants.currentPantsDamageMultiplier);
					Instantiate(collisionEffect,transform.position + Vector3.up * 1.8f,Quaternion.identity);
					audio.PlayOneShot(hitSound[Random.Range(0,hitSound.Length)]);
					if((int)hp < (int)defaultHP)
					{
						// Applies the same rule as the car branch in one loop, stopping at the
						// smaller of the old hp and defaultHP.
						for(int i = (int)hp; i<Mathf.Min((int)hpOldValue,(int)defaultHP);i++)
						{
							LosingLifeAnimated(hpImages[i]);
						}
					}
				}
				else
				{
					hpOldValue = hp;
					hp = 0;
					ResetPaperBoy();
					for(int i = 0; i<=hpOldValue && i<hpImages.Length; i++)
					{
						LosingLifeAnimated(hpImages[i]);
					}
				}
			}
			if((int)hp > (int)defaultHP)
			{
				plusSign.SetActive(true);
			}
			else
			{
				plusSign.SetActive(false);
			}
			TurnOn(false);
			// isUnvarable is set before TurnOnRenderer so that call takes its blinking branch.
			isUnvarable = true;
			TurnOnRenderer();
			// ReturnSpeed adds the same 1.5 back after 2 s.
			this.gameObject.GetComponent<MoveWaypoints>().speed -= 1.5f;
			Invoke("ReturnSpeed",2f);
		}
	}

	void OnTriggerExit(Collider other)
	{
		// Any trigger exit, including pickups, schedules the invulnerability reset 0.3 s later.
		Invoke("SetIsUnvarableToFalse",0.3f);
	}
	 
	void SetIsUnvarableToFalse()
	{
		// Does nothing while a revive window holds canResetIsUnvarable false.
		if(canResetIsUnvarable)
		{
			isUnvarable = false;
		}
	}

	void TurnOn(bool turn) {
	}

	void TurnOnRenderers()
	{
		foreach(SkinnedMeshRenderer p in renderers)
		{
			LeanTween.color(p.gameObject,new Color(1f,1f,1f,1f),0.2f);
		}
		
		foreach(MeshRenderer p in mrenderers)
		{
			LeanTween.color(p.gameObject,new Color(1f,1f,1f,1f),0.2f);
		}
	}

	void ReturnSpeed()
	{
		this.gameObject.GetComponent<MoveWaypoints>().speed += 1.5f;
	}

	void LosingLifeAnimated(GameObject g)
	{
		g.SetActive(false);
	}

	void RemoveObject()
	{
	}

	public void Revive()
	{
		isUnvarable = true;
		// Each icon is reactivated, moved back to its start position and faded to full opacity.
		for (int i = 0; i < hpImages.Length; i++) 
		{
			hpImages[i].SetActive(true);
			LeanTween.move(hpImages[i],hpImagePositions[i],0.1f);
			LeanTween.alpha(hpImages[i],1f,0.8f);
		}
		canResetIsUnvarable = false;
		// After 10 s, ResetUnvarable ends invulnerability and allows the exit reset again.
		Invoke("ResetUnvarable",10f);
	}

	public void IncreaseNumberOfLives()
	{
		// Adds 10 hp, turns on plusSign and runs Revive, which also grants the 10 s invulnerable
		// window.
		hp += 10;
		plusSign.SetActive(true);
		Revive();
	}

	/// <summary>
	/// While isUnvarable holds, this and TurnOffRenderer call each other: renderers are hidden 0.05
	/// s, then shown 0.2 s. Once it is false, either call shows all renderers and cancels pending
	/// calls, ending the loop.
	/// </summary>
	public void TurnOnRenderer()
	{
		if(isUnvarable)
		{
			Renderer[] children = gameObject.GetComponentsInChildren<Renderer>(); 
			foreach (var child in children) 
			{ 
			    child.enabled = false; 
			} 
			Invoke("TurnOffRenderer",0.05f);
		}
		else
		{
			Renderer[] children = gameObject.GetComponentsInChildren<Renderer>(); 
			foreach (var child in children) 
			{ 
				child.enabled = true; 
			} 
			CancelInvoke("TurnOffRenderer");
			CancelInvoke("TurnOnRenderer");
		}

	}

	public void TurnOffRenderer()
	{
		if(isUnvarable)
		{
			Renderer[] children = gameObject.GetComponentsInChildren<Renderer>(); 
			foreach (var child in children) 
			{ 
				child.enabled = true; 
			} 
			Invoke("TurnOnRenderer",0.2f);
		}
		else
		{
			Renderer[] children = gameObject.GetComponentsInChildren<Renderer>(); 
			foreach (var child in children) 
			{ 
				child.enabled = true; 
			} 
			CancelInvoke("TurnOffRenderer");
			CancelInvoke("TurnOnRenderer");
		}
	}

	public void ResetUnvarable()
	{
		canResetIsUnvarable = true;
		isUnvarable = false;
	}

	public void ResetPaperBoy()
	{
		// Keeps isUnvarable set so no further hits register, then disables movement, news sending,
		// coin collection and powerups. It stops the animation, shows the popup, halts every
		// EnemyAI and calls Constants.SetNumberOfCoins.
		isUnvarable = true;
		gameObject.GetComponentInChildren<MoveWaypoints>().enabled = false;
		gameObject.GetComponentInChildren<SendNews>().enabled = false;
		gameObject.GetComponentInChildren<CollectCoins>().enabled = false;
		gameObject.GetComponentInChildren<PowerupManager>().enabled = false;
		gameObject.GetComponentInChildren<Animation>().Stop();
		gameObject.GetComponentInChildren<SendNews>().StopInvoking();
		gameOverPopup.SetActive(true);
		EnemyAI[] enems =(EnemyAI[]) FindObjectsOfType(typeof(EnemyAI));
		foreach(EnemyAI e in enems)
		{
			e.isMoving = false;
		}
		Constants.SetNumberOfCoins();
	}
}
