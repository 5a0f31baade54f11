/*
 * Asks the player for a name once. OnEnable runs before Start, so temporaryValue catches the
 * shown-popup flag before Start sets it, and the OnGUI text field appears only on that first run.
 * Start prefills the field with the stored name or a random one. A left click whose 2D ray hits
 * buttonOK saves the text as the player name and hides this object.
 */
using UnityEngine;

public class LoginPopup : MonoBehaviour {
	public GameObject popup;
	public GameObject buttonOK;
	private string textField;
	
	private GUIStyle myStyle;
	
	private int temporaryValue;
	private bool showGUI;

	void OnEnable()
	{

		temporaryValue = Constants.IsShowedLoginPopup ();
		showGUI = true;
	}

	void Start ()
	{

		if(Constants.IsShowedLoginPopup() == 0)
		{
			popup.SetActive(true);
			Constants.SetShowedLoginPopup();
		}

		if(Constants.GetPlayerName() == string.Empty || Constants.GetPlayerName() == null)
		{

			textField = Constants.GetRandomPlayerName();
		}
		else
		{
			textField = Constants.GetPlayerName();
		}
	}
	
	void Update ()
	{
		if (Input.GetMouseButtonDown (0))
		{
            Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
            RaycastHit2D hit = Physics2D.GetRayIntersection (ray,Mathf.Infinity);

			Transform trans = hit.transform;
			if (trans == buttonOK.transform)
			{
				showGUI = false;
				gameObject.SetActive(false);
				Constants.SetPlayerName(textField);
				Constants.SetShowedLoginPopup();
			}
		}
	}
	
	void OnGUI()
	{

		if (temporaryValue == 0 && showGUI)
		{
			textField = GUI.TextField(new Rect(Screen.width*0.27f, Screen.height*0.35f, 200, 48), textField);
		}
	}
}
