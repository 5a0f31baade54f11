using UnityEngine;

/// <summary>
/// Exposes the butons array for assignment in the inspector.
/// </summary>
public class AnimateButtons : MonoBehaviour {

	public GameObject[] butons;
	// Use this for initialization
	void Start () {
		   
		}
	}   
