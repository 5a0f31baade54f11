/*
 * Starts an Animator trigger and can walk the object back and forth with LeanTween. Start fires
 * the trigger named animationName; Update writes Speed and AngularSpeed once, on the first frame.
 * GoForward moves by forward over 5 s and then calls GoBack, which moves by minus backward and
 * calls GoForward again. The two keep looping until the tween is cancelled.
 */
using UnityEngine;

public class Human : MonoBehaviour {
	
	public string animationName = string.Empty;
	public float speed   = 2.0f;
	public float angularSpeed = 5.0f;

	public Vector3 forward;
	public Vector3 backward;

	public bool isWalkingByWaypoints;

	private int walkParam;
	private int walkLeftMedium;
	private Animator anim;

	private bool isSettedSpeed;
	
	void Start()
	{
		anim = GetComponent<Animator>();
		walkParam = Animator.StringToHash(animationName);
		anim.SetTrigger(walkParam);
	}
	
	void Update()
	{
		if(!isSettedSpeed)
		{
			anim.SetFloat("Speed", speed);
			anim.SetFloat("AngularSpeed",1);
			isSettedSpeed = true;
		}
	}

	public void GoForward()
	{
		LeanTween.move(gameObject,new Vector3(gameObject.transform.position.x + forward.x,gameObject.transform.position.y + forward.y,gameObject.transform.position.z + forward.z),5f).setOnComplete(GoBack);
	}

	public void GoBack()
	{
		LeanTween.move(gameObject,new Vector3(gameObject.transform.position.x - backward.x,gameObject.transform.position.y - backward.y,gameObject.transform.position.z - backward.z),5f).setOnComplete(GoForward);
	}
}
