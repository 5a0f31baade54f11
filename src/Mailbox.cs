/*
 * A mailbox that is either good or bad, scored when Hit is called and counted as missed when the
 * paper boy passes it. OnEnable makes it bad on a roll of 1–39 out of 1–99 and sorts the people
 * under bossCustomerContainer into bosses and customers. Hitting a good mailbox scores and turns
 * it bad, while hitting a bad one costs points. Either way the state is rerolled five seconds
 * after the last hit, and results go to static counters in Constants and to achievement progress.
 */
using UnityEngine;
using System.Collections.Generic;

public class Mailbox : MonoBehaviour
{
	public bool isBadMailbox = false;
	public Material badmaterial,goodMaterial;
    
	public GameObject hiteff;
	public GameObject hiteffBad;
	public GameObject hiteffectParticle;

	public GameObject bossCustomerContainer;

	private ShowBossOrCustomer[] listPerson;

	public GameObject paperBoy;

	private bool isPassed = false;

	public AudioClip soundMailboxGood;
	public AudioClip soundMailboxBad;

	public GameObject flagGood;
	public GameObject flagBad;

    public GameObject bubbleAura;

	private List<ShowBossOrCustomer>listBoss = new List<ShowBossOrCustomer>();
	private List<ShowBossOrCustomer>listCustomer = new List<ShowBossOrCustomer>();
	void OnEnable ()
	{


		// Random.Range with ints excludes the upper bound, so 1–99 are drawn and 39 of them make
		// the mailbox bad. This path never sets it good or restores goodMaterial.
		if(Random.Range(1,100) < 40)
		{
			isBadMailbox = true;
		    bubbleAura.SetActive(false);
			GetComponent<Renderer>().material = badmaterial;
		}

		listPerson = bossCustomerContainer.GetComponentsInChildren<ShowBossOrCustomer>();
		
		// The lists are appended to, not cleared, on each enable.
		foreach(ShowBossOrCustomer sboc in listPerson)
		{
			if(sboc.isBoss)
			{
				listBoss.Add(sboc);
			}
			else
			{
				listCustomer.Add(sboc);
			}
	        
		}
	}
    
	void Update ()
	{

		// A pass is counted only within 10 units and while Constants.startCountingThrownNewspapers
		// is set.
		if(Vector3.Distance(gameObject.transform.position,paperBoy.transform.position) < 10)
		{
			if(Constants.startCountingThrownNewspapers)
			{
				// A negative local z means the mailbox is behind the paper boy. isPassed makes
				// each pass count once and is cleared when the mailbox is in front again.
				if (paperBoy.transform.InverseTransformPoint(transform.position).z < 0)
				{
					if(!isPassed)
					{
						isPassed = true;
						Constants.numberOfPassedMailboxes++;
					    
						// Only a good mailbox passed without a hit counts as a miss, because a hit
						// one has already been turned bad.
						if(!isBadMailbox)
						{
							Constants.numberOfMissedGoodMailboxes++;
							Constants.pointsRedMailbox++;

							Constants.numberOfThrownNewspaper++;
							flagBad.GetComponent<Animation>().Play();
						}
					}
				}
				else
				{
					isPassed = false;
				}
			}
		}
	}

	public void Hit()
	{
        
		if(!isBadMailbox)
		{
		    
			GameObject hiteffremoveAfter  = Instantiate(hiteff.gameObject,transform.position + Vector3.up * 2f,transform.rotation) as GameObject;
			hiteffremoveAfter.GetComponent<HitMailEffect>().Activate(!isBadMailbox);
		    
			Constants.pointsBlueMailbox++;
			Constants.currentScore+= 10;

			bubbleAura.SetActive(false);
			// Turning it bad at once means a second hit before the reroll scores as a bad hit.
			isBadMailbox = true;
			GetComponent<Renderer>().material = badmaterial;
			// 1 animates a random customer, while -1 picks a boss.
			AnimatePerson(1);
			UpdateGoodMailboxesAchievements();
			GameObject hiteffremoveAfter2  = Instantiate(hiteffectParticle.gameObject,transform.position + Vector3.up * 2f,transform.rotation) as GameObject;

			PlayGoodSound();
			flagGood.GetComponent<Animation>().Play();
		    
			if(Constants.checkEveryFrameMailboxes)
			{
				Constants.hitGoodMailboxTutorial = true;
			}

		}
		else
		{

			GameObject hiteffremoveAfter = Instantiate(hiteffBad.gameObject, transform.position + Vector3.up * 2f, transform.rotation) as GameObject;
			hiteffremoveAfter.GetComponent<HitMailEffect>().Activate(!isBadMailbox);
		    
			Constants.currentScore-= 5;
			Constants.numberOfInsertedIntoBadMailboxes++;
			UpdateBadMailboxesAchievements();
			PlayBadSound();
			flagBad.GetComponent<Animation>().Play();
		    
			Constants.pointsRedMailbox++;
		    
			AnimatePerson(-1);
		}

		// Every hit restarts the reroll's 5 s, by name, so renaming DefineMailbox breaks this
		// without a compile error.
		CancelInvoke("DefineMailbox");
		Invoke("DefineMailbox",5f);
	}

	private void AnimatePerson(int number)
	{
		// Any value other than -1 picks a customer.
		if(number == -1)
		{
			int random = Random.Range(0,listBoss.Count);
			listBoss[random].ShowAnimation();
		}
		else
		{
			listCustomer[Random.Range(0,listCustomer.Count)].ShowAnimation();
		}
	}
    
	void DefineMailbox()
	{
		// The reroll turns the mailbox bad on 1–9 of 1–99, about 9 percent; otherwise it becomes
		// good, with the aura and the good material.
		if(Random.Range(1,100) < 10)
		{
			isBadMailbox = true;
			bubbleAura.SetActive(false);
			GetComponent<Renderer>().material = badmaterial;
		}
		else
		{
			isBadMailbox = false;

			bubbleAura.SetActive(true);
			GetComponent<Renderer>().material = goodMaterial;
		}
	}

	void UpdateGoodMailboxesAchievements()
	{

		// Advances progress for achievement indices 0 to 9; the bad-hit counterpart covers 17 to
		// 28.
		for(int i=0;i<10;i++)
		{
			AchievementUnlock.achievementUnlock.SetProgress(i);
		}
	}
    
	void UpdateBadMailboxesAchievements()
	{

		for(int i=17;i<29;i++)
		{
			AchievementUnlock.achievementUnlock.SetProgress(i);
		}
	}

	void PlayGoodSound()
	{
		GetComponent<AudioSource>().PlayOneShot(soundMailboxGood);
	}
	void PlayBadSound()
	{
		GetComponent<AudioSource>().PlayOneShot(soundMailboxBad);
	}
}
