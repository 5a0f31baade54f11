/*
 * Shifts a UI element down by lowerValue on each MoveLower, so repeated calls keep lowering it.
 * MoveToOldPosition restores the local position recorded when it was last enabled.
 */
using UnityEngine;

public class MoveButtonLower : MonoBehaviour {

	public float lowerValue = 0.5f;
	private Vector3 oldPosition;
	void OnEnable(){
		oldPosition = transform.localPosition;
	}

	public void MoveLower(){
		transform.GetComponent<RectTransform> ().localPosition = new Vector3 (transform.GetComponent<RectTransform> ().localPosition.x, transform.GetComponent<RectTransform> ().localPosition.y - lowerValue, transform.GetComponent<RectTransform> ().localPosition.z);
	}

	public void MoveToOldPosition(){
		transform.localPosition = oldPosition;
	}
}
