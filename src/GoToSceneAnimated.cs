/*
 * A menu button that spins when clicked, then plays an animation and either shows a canvas or
 * loads "GameScene". OnMouseDown starts a LeanTween rotation, disables the other buttons'
 * colliders and calls GoToScene after 0.2 s. GoToScene restores the saved pose and replays
 * animacija on g from its start. It schedules ShowCanvas after 1 s and, for "kocka" only, Go after
 * 1.5 s.
 */
using UnityEngine;

public class GoToSceneAnimated : MonoBehaviour {

	public string nextScene;
	public GameObject g;
	public string animacija;

	public bool isAboveGround;
	public Canvas screen;
	private Vector3 beginingPosition;
	private Quaternion beginingRotation;

	public GameObject[] otherMenuButtons;

	public GameObject loadingSceneText;

	public float rotateAngleY = -1480f;
	public float rotateAngleZ = 720f;
	public float timeOfRotating = 0.5f;

	void OnEnable()
	{
		// Re-enables the collider each time the button is enabled again.
		this.gameObject.GetComponent<BoxCollider>().enabled = true;
	}

	void Start()
	{
		beginingPosition = this.gameObject.transform.position;
		beginingRotation = this.gameObject.transform.rotation;
	}

	void OnMouseDown()
	{
		// When isAboveGround is false the button spins about Y by rotateAngleY; otherwise it spins
		// about Z by rotateAngleZ.
		if(!isAboveGround)
		{
			LeanTween.rotate(this.gameObject,new Vector3(0f,rotateAngleY,0f),timeOfRotating);
		}
		else
		{
			LeanTween.rotate(this.gameObject,new Vector3(0f,0f,rotateAngleZ),timeOfRotating);
		}


		foreach(GameObject ob in otherMenuButtons)
		{
			ob.GetComponent<BoxCollider>().enabled = false;
		}

		this.audio.Play();
		Invoke("GoToScene",0.2f);
	}

	void GoToScene()
	{
		this.gameObject.transform.position = beginingPosition;
		this.gameObject.transform.rotation = beginingRotation;
		this.g.animation[animacija].speed = 1;
		this.g.animation[animacija].time = 0;
		this.g.GetComponent<Animation>().Play(animacija);
		if(animacija == "kocka")
		{
			Invoke("Go",1.5f);
		}
		Invoke("ShowCanvas",1f);
	}
	
	void ShowCanvas()
	{
		if(this.screen != null)
		{
			// Stops any running spin first, so the tween cannot overwrite the restored pose.
			LeanTween.cancel(this.gameObject);
			this.gameObject.transform.position = beginingPosition;
			this.gameObject.transform.rotation = beginingRotation;
			this.screen.gameObject.SetActive(true);

		}
	}
	void Go()
	{
		loadingSceneText.SetActive(true);
		Application.LoadLevel("GameScene");
	}
}
