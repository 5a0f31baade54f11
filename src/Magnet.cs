/*
 * Each frame, pulls every RotateCoins object within range toward this object at speed units per
 * second, so 50 at 0.02 s per frame is 1 unit. Any coin closer than 1 unit, checked after that
 * move, goes to this object's CollectCoins as a trigger hit.
 */
using UnityEngine;

public class Magnet : MonoBehaviour
{

	public float range = 10.0f;
	public float speed = 50.0f;
	private RotateCoins[] cc;

	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update () {
	
		RotateCoins[] c = FindObjectsOfType(typeof(RotateCoins)) as RotateCoins[];

		foreach(RotateCoins r in c)
		{
			if (Vector3.Distance(transform.position,r.transform.position) < range)
			{
				r.transform.position += (transform.position - r.transform.position).normalized * Time.deltaTime * speed;
			}
			if(Vector3.Distance(transform.position,r.transform.position) < 1f)
			{

				transform.GetComponent<CollectCoins>().OnTriggerEnter(r.collider);
			}
		}



	}
}
