using UnityEngine;

/// <summary>
/// Attached component with no behaviour yet.
/// </summary>
public class CameraWords : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
