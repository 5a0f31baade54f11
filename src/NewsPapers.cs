using UnityEngine;

public class NewsPapers : MonoBehaviour {

	public Texture[] textures;			//We load the different texture we can have on our paper
	public float speed = 1000f;			//The force that is applied on the paper when it is thrown
	public Vector2 randomRotSpeedMinMax = new Vector2(200f, 500f);	//Where we can have our paper's rotation speed
	private float randomRotSpeed = 10f;		//Paper's rotation speed when thrown
	private Vector3 randomRot;			//Random.Where our paper will rotate on when thrown
	public bool hasPowerup;				//Only set the first time a power up is instantiated with newspaper
	private Mailbox[] mailboxes;		//mailboxes
	public GameObject paperboy;			//Find the paperboy

	public Vector3 goalMailbox = new Vector3(0f, 0f, 0f);

	// Use this for initialization
	void Start () {
	
	}

	void OnEnable () {
		GameObject mailbox = GetClosestMailBox ();
		// With the precision power-up the paper is first aimed horizontally at the nearest good
		// mailbox; either way the same force is applied.
		if (!paperboy.GetComponentInChildren<PrecisionPowerup> ()) {
			rigidbody.AddForce (transform.forward * speed);
		} else {
			Vector3 toTarget = mailbox.transform.position - transform.position;
			toTarget = new Vector3(toTarget.x, 0, toTarget.z);
			transform.rotation = Quaternion.LookRotation (toTarget);
			rigidbody.AddForce (transform.forward * speed);
		}

		renderer.material.mainTexture = textures[Random.Range (0, textures.Length)];
		randomRotSpeed = Random.Range (randomRotSpeedMinMax.x, randomRotSpeedMinMax.y);
		// Each spin axis component is -1, 0 or 1, because the int max is excluded.
		randomRot = new Vector3 (Random.Range (-1, 2), Random.Range (-1, 2), 0f);

	}
	
	// Update is called once per frame
	void Update () {
		// The paper spins only until its first collision turns gravity on; after that it is
		// destroyed once it is slow and off screen.
		if (rigidbody.useGravity == false) {
			transform.eulerAngles += randomRot * randomRotSpeed * Time.deltaTime;
		} else {
			if (rigidbody.velocity.magnitude < 3 && renderer.isVisible == false) {
				Destroy (gameObject);
			}
		}

	}

	void OnCollisionEnter (Collision collision) {
		if (rigidbody.useGravity == false) {
			rigidbody.useGravity = true;
		}
		// Hitting a mailbox scores the hit, counts the throw and removes the paper.
		if (collision.transform.GetComponent<Mailbox> ()) {
			collision.transform.GetComponent<Mailbox> ().Hit ();
			Constants.numberOfThrownNewspaper++;
			Destroy (gameObject);
		}

	}

	public GameObject GetClosestMailBox () {
		mailboxes = FindObjectsOfType (typeof (Mailbox)) as Mailbox[];
		GameObject closest = null;
		foreach (Mailbox  mailbox in mailboxes) {
			// The first mailbox seeds closest even if it is bad; any good one replaces a bad seed, so
			// a bad one is returned only when no good mailbox exists.
			if(!closest){
				closest = mailbox.gameObject;
			}
			if ((Vector3.Distance (transform.position, mailbox.transform.position) <= Vector3.Distance (transform.position, closest.transform.position) || closest.GetComponent<Mailbox> ().isBadMailbox) && mailbox.isBadMailbox == false) {
				closest = mailbox.gameObject;
			}
		}
		return closest;
	}

	void OnBecameInvisible(){
			
	}
}
