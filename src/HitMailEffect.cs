using UnityEngine;

/// <summary>
/// The effect over a hit mailbox: shows its good or its bad part and removes itself after a moment.
/// </summary>
public class HitMailEffect : MonoBehaviour
{
	public GameObject goodEffect;
	public GameObject badEffect;
	public float lifeTime = 1f;

	public void Activate (bool isGood)
	{
		goodEffect.SetActive (isGood);
		badEffect.SetActive (!isGood);
		Destroy (gameObject, lifeTime);
	}
}
