using UnityEngine;

public class MoveBiker : MonoBehaviour {
	public Transform target;//the target to move towards
	public float speed=5;//move speed

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// The object faces the target and moves at a constant speed, independent of its distance
		// from it, stopping on it rather than passing it.
		Vector3 moveDirection = target.transform.position - transform.position;
		// On the target the direction is zero, and the last facing is kept.
		if(moveDirection != Vector3.zero)
			transform.rotation = Quaternion.LookRotation(moveDirection);
		transform.position = Vector3.MoveTowards(transform.position, target.transform.position, Time.deltaTime*speed);//move towards the target
	}
}
