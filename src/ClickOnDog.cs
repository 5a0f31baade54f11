using UnityEngine;

/// <summary>
/// Tapping the dog stops it, plays the attack animation, and it walks on after 1.5 s.
/// </summary>
public class ClickOnDog : MonoBehaviour {

	//when the user touches the dog

	void OnMouseDown(){
		//play dog sound
		audio.Play();
		//stop walking
		gameObject.GetComponent<MoveWaypoints>().speed = 0;
		//stop the auto animation
		gameObject.GetComponent<StartAnimation>().enabled = false;
		//play attack animation
		gameObject.animation.Play("attack");
		//after 1.5s continue walking
		Invoke("ContinueWalking", 1.5f);
	}

	//activates the auto animation and enables the waypointMovement
	void ContinueWalking(){
		// Sets speed to 3 rather than to the value before the tap.
		gameObject.GetComponent<MoveWaypoints>().speed = 3f;
		gameObject.GetComponent<StartAnimation>().enabled = true;
	}
}
