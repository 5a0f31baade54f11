using UnityEngine;

/// <summary>
/// On the rider: the throw key (or a tap on the rider) throws a newspaper while any are left. The
/// count drops at once and the paper leaves the hand after throwDelay, along the hand's direction.
/// </summary>
public class SendNews : MonoBehaviour
{
	public KeyCode key = KeyCode.Space;
	public GameObject newspaper;
	public Transform hand;
	public float throwDelay = 0.2f;

	void Update ()
	{
		if (Input.GetKeyDown (key))
		{
			Throw ();
		}
	}

	void OnMouseDown ()
	{
		Throw ();
	}

	public void Throw ()
	{
		if (Constants.numberOfNewspaper > 0)
		{
			Constants.numberOfNewspaper--;
			Constants.startCountingThrownNewspapers = true;
			Invoke ("SendNewspaper", throwDelay);
		}
	}

	void SendNewspaper ()
	{
		newspaper.GetComponent<NewsPapers> ().paperboy = gameObject;
		Instantiate (newspaper, hand.position, hand.rotation);
	}

	public void StopInvoking ()
	{
		CancelInvoke ("SendNewspaper");
	}
}
