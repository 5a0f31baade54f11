using UnityEngine;

public class LoadingLevel : MonoBehaviour {

	public string scene_name = "Demo3";

	// Use this for initialization
	void Awake ()
	{

	}
	
	void Start ()
	{
		// The named scene must be in the build, or loading fails.
		Application.LoadLevel(scene_name);
	}
}
