/*
 * Drives a dog that may chase the player once a "boy"-tagged collider enters its trigger.
 * Constants.isSomeDogChasing is a shared flag that lets one dog chase at a time: StartChasing sets
 * it, and StopChasing, StopRunningWhenHitted and StopMoving clear it. A chase adds an EnemyAI
 * component aimed at paperBoyObject, swaps the dog's collider for smallerTrigger's, and barks. The
 * stop paths remove the EnemyAI, swap the colliders back and restore the pose saved in OnEnable.
 */
using UnityEngine;

public class DogBehaviour : MonoBehaviour
{
    private bool isChasing;
	public string animationName;
    private string startAnimation = "idle";

    public bool isAlwaysChasing = false;
    public bool hasStartedChasing = false;
    public GameObject smallerTrigger;
    private Vector3 startPos;
    private Quaternion startRotation;
    private Vector3 startBoxColliderPosition;
    private Vector3 startBoxColliderSize;
    private GameObject chasingObject;

    public AudioClip barking;
    public SmoothFallow sf;
    public GameObject paperBoyObject;
    public float dogSpeed = 6f;
	public int probability = 50;
	
	void OnEnable()
	{
		// The current pose and animation are saved here so the stop paths can restore them.
		startAnimation = animationName;
		startPos = gameObject.transform.position;
        startRotation = gameObject.transform.rotation;
	}
	
    // Use this for initialization
    void Start()
    {
        gameObject.animation["run"].speed = 2f;
        if (animationName != null && animationName != string.Empty)
        {
			// attack and barking loop; any other start animation plays once.
			if(animationName == "attack" || animationName == "barking")
			{
				gameObject.animation[animationName].wrapMode = WrapMode.Loop;
			}else{
				
	            gameObject.animation[animationName].wrapMode = WrapMode.Once;
			}
            gameObject.animation.Play(animationName);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "boy")
        {
            StartChasing(other);	
        }
        else
        {

        }
    }

    public void StartChasing(Collider other)
    {
        if (!isChasing && !Constants.isSomeDogChasing)
        {
			int rand = Random.Range(0,100);
			// Range(0,100) yields 0..99, so probability 50 starts a chase on 50 of 100 triggers
			// and 0 never does.
			if(rand < probability)
			{
	            isChasing = true;
	            Constants.isSomeDogChasing = true;
	            if (other.gameObject.GetComponent<MoveWaypoints>().speed < 10f)
	            {
	                sf.SetLookMultiplier(2);
	            }
	            // While chasing, smallerTrigger's collider is on and the dog's own collider is off
	            // and solid. The stop paths reverse all three settings.
	            smallerTrigger.GetComponentInChildren<BoxCollider>().enabled = true;
	            gameObject.GetComponentInChildren<BoxCollider>().enabled = false;
	            gameObject.GetComponentInChildren<BoxCollider>().isTrigger = false;

	            gameObject.animation.Stop();
	            gameObject.animation.Play("run");
	            gameObject.AddComponent<EnemyAI>();
	            gameObject.GetComponentInChildren<EnemyAI>().leader = paperBoyObject;
	            gameObject.GetComponentInChildren<EnemyAI>().speed = dogSpeed;
	            hasStartedChasing = true;
	            chasingObject = other.gameObject;
	            audio.Play();
	            // Repeat barks start 11 s in, after the first stop check at 10 s.
	            InvokeRepeating("PlayAudioRandom", 11f, 11f);
	            Invoke("StopChasing", 10);
			}
        }
    }

    public void StopChasing()
    {
		audio.Stop();
		float dist = Vector3.Distance(gameObject.transform.position, chasingObject.transform.position);
		
		// The cast truncates, so the dog stands down only at 2 units or more. At 1.9 it re-checks
		// in another 10 s and keeps chasing.
		if((int)dist > 1)
		{
			if(gameObject.GetComponentInChildren<EnemyAI>() != null)
			{
				gameObject.GetComponentInChildren<EnemyAI>().isMoving = false;
				gameObject.GetComponentInChildren<EnemyAI>().speed = 0.0f;
			}
       	    sf.ResetLookMultiplier();
       	    CancelInvoke("PlayAudioRandom");
       	    smallerTrigger.GetComponentInChildren<BoxCollider>().enabled = false;
       	    gameObject.GetComponentInChildren<BoxCollider>().enabled = true;
       	    gameObject.GetComponentInChildren<BoxCollider>().isTrigger = true;
       	    gameObject.animation.Play(startAnimation);
       	    // The shared flag is cleared now, but isChasing stays true until MoveToBegining runs 2
       	    // s later. During that time this dog cannot restart, while other dogs can.
       	    Constants.isSomeDogChasing = false;
       	    Invoke("MoveToBegining", 2f);
		}else{
			Invoke("StopChasing",10);
		}
    }
	
	public void MoveToBegining()
	{
		gameObject.transform.position = startPos;
		gameObject.transform.rotation = startRotation;
		gameObject.animation.Play(startAnimation);
		isChasing = false;
		Destroy(gameObject.GetComponentInChildren<EnemyAI>());
	}

    public void StopRunningWhenHitted()
    {
        gameObject.animation.Stop();
        gameObject.animation.Play("death");
        CancelInvoke("PlayAudioRandom");
        Destroy(gameObject.GetComponentInChildren<EnemyAI>());
        smallerTrigger.GetComponentInChildren<BoxCollider>().enabled = false;
        gameObject.GetComponentInChildren<BoxCollider>().enabled = true;
        gameObject.GetComponentInChildren<BoxCollider>().isTrigger = true;
        Constants.isSomeDogChasing = false;
        // Cancelling the pending StopChasing keeps it from running after the hit.
        CancelInvoke("StopChasing");
        Invoke("ReturnToInitialPosition", 1.5f);
    }

    private void ReturnToInitialPosition()
    {
        isChasing = false;
        gameObject.transform.position = startPos;
        gameObject.transform.rotation = startRotation;
        gameObject.animation.Play(startAnimation);
        sf.ResetLookMultiplier();
    }

    private void PlayAudioRandom()
    {
        if (isChasing)
        {
            audio.Play();
        }
    }
	
	/// <summary>
	/// Resets the dog at once, with no delay or distance check.
	/// </summary>
	public void StopMoving()
	{
		CancelInvoke("PlayAudioRandom");
    	isChasing = false;
    	gameObject.animation.Stop();
		Destroy(gameObject.GetComponentInChildren<EnemyAI>());
		gameObject.transform.position = startPos;
		gameObject.transform.rotation = startRotation;
    	smallerTrigger.GetComponentInChildren<BoxCollider>().enabled = false;
    	gameObject.GetComponentInChildren<BoxCollider>().enabled = true;
    	gameObject.GetComponentInChildren<BoxCollider>().isTrigger = true;
    	gameObject.animation.Play(startAnimation);
    	Constants.isSomeDogChasing = false;
    	
	}
	

    public bool getIsChasing()
    {
        return isChasing;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
