using UnityEngine;

/// <summary>
/// While isMoving, turns toward the leader and moves at speed.
/// </summary>
public class EnemyAI : MonoBehaviour
{
	public GameObject leader;
	public float speed;
	public bool isMoving = true;

	void Update ()
	{
		if (isMoving)
		{
			Vector3 direction = leader.transform.position - transform.position;
			transform.rotation = Quaternion.LookRotation (new Vector3 (direction.x, 0, direction.z));
			transform.position += transform.forward * speed * Time.deltaTime;
		}
	}
}
