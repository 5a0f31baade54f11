using UnityEngine;

/// <summary>
/// Empty component; it does nothing at runtime.
/// </summary>
public class TutorialScript : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{

	}

}
