/*
 * On every enable, grows the object from zero to scaleFactor after the delay. Only a back button
 * then stops time through tsz, and only after the tween completes.
 */
using UnityEngine;

public class LookNFeelItemButtonsAnimation : MonoBehaviour
{

	public bool isBackButton = false;

	public TimescaleToZero tsz;
	public float delayOfAnimation = 0.1f;
	public float timeOfAnimation = 0.2f;
	public Vector3 scaleFactor = new Vector3(1,1,1);
	void OnEnable()
	{
	    
		gameObject.transform.localScale = new Vector3(0,0,0);
		LeanTween.scale(gameObject,scaleFactor,timeOfAnimation).setDelay(delayOfAnimation).setOnComplete(SetTimeScaleToZero);
	}

	void SetTimeScaleToZero()
	{

		if(isBackButton)
		{
			tsz.SetTimeScaleToZero();
		}
	}
}
