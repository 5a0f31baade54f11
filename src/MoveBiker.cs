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
		// from it.
		Vector3 moveDirection = target.transform.position - transform.position;
		// If the object reaches the target position the direction is zero, and LookRotation gets
		// no usable direction.
		transform.rotation = Quaternion.LookRotation(moveDirection);
		transform.position+=moveDirection.normalized*Time.deltaTime*speed;//move towards the target
	}
}
