/*
 * Stretches a fill bar horizontally to the share of thrown newspapers that earned blue-mailbox
 * points, starting empty; 3 of 4 sets x to 0.75.
 */
using UnityEngine;

public class SuccessRate : MonoBehaviour
{
	public Transform fillBar;

	void Start ()
	{
		fillBar.localScale = new Vector3 (0, 1, 1);
	}

	void Update ()
	{
		if (fillBar.localScale.x != GetSuccessRate ()) {
			fillBar.localScale = new Vector3 (GetSuccessRate (), 1, 1);
		}
	}

	float GetSuccessRate ()
	{
		if (Constants.numberOfThrownNewspaper > 0) {
			return Constants.pointsBlueMailbox / (float)Constants.numberOfThrownNewspaper;
		} else {
			return 0;
		}
	}
}
