/*
 * On every enable, moves the object 250 units left, then tweens it back linearly to its starting x
 * after the delay.
 */
using UnityEngine;

public class LookNFeelButtonsAnimation : MonoBehaviour
{

	public float delayOfAnimation = 0.1f;
	public float timeOfAnimation = 0.2f;
	void OnEnable()
	{
		gameObject.transform.localPosition -= Vector3.right*250;
		LeanTween.moveLocalX(gameObject,gameObject.transform.localPosition.x +250,timeOfAnimation).setEase(LeanTweenType.linear).setDelay(delayOfAnimation);
	}
}
