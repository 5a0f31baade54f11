using UnityEngine;

/// <summary>
/// A person at a mailbox: the customer reacts to a good hit, the boss to a bad one. One person shows at
/// a time (Constants.isShowingPersonOrBoss).
/// </summary>
public class ShowBossOrCustomer : MonoBehaviour
{
	public bool isBoss;
	public GameObject person;
	public float showTime = 2f;

	public void ShowAnimation ()
	{
		if (!Constants.isShowingPersonOrBoss)
		{
			Constants.isShowingPersonOrBoss = true;
			person.SetActive (true);
			GetComponent<Animation> ().Play ();
			Invoke ("Hide", showTime);
		}
	}

	void Hide ()
	{
		person.SetActive (false);
		Constants.isShowingPersonOrBoss = false;
	}
}
