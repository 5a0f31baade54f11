using UnityEngine;

/// <summary>
/// Component with empty hooks.
/// </summary>
public class ChangeTextOnFacebookLoginButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}

	void OnDisable(){
	}
}
