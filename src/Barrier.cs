using UnityEngine;

public class Barrier : MonoBehaviour
{
    public static Transform barrier;
    public int probability = 50;

	// Use this for initialization
	void Start () {
        // Every Barrier writes this static, so it holds whichever instance started last.
        barrier = transform;
	}
}
