/*
 * Keeps an InputField showing the stored player name. Update overwrites the field with the name
 * from Constants unless SetIsChanging was called. OnEnable clears that flag and reloads the name;
 * SetPlayerName stores the typed text.
 */
using UnityEngine;
using UnityEngine.UI;

public class InputSettings : MonoBehaviour {

	private InputField ifield;
	private bool isChanging;

	void OnEnable()
	{
		ifield = transform.GetComponent<InputField>();
		if(!string.IsNullOrEmpty(Constants.GetPlayerName()))
		{
			ifield.text = string.Empty;
			ifield.text = Constants.GetPlayerName();
		}
		isChanging  = false;
	}

	// Use this for initialization
	void Start () {
	
	}

	public void SetPlayerName()
	{
		Constants.SetPlayerName(ifield.text);
	}

	void Update()
	{
		// Until SetIsChanging is called, typing is undone each frame.
		if(ifield.text != Constants.GetPlayerName() && !isChanging)
		{
			ifield.text = Constants.GetPlayerName();
		}
	}

	public void SetIsChanging()
	{
		isChanging = true;
	}

	public void SetNewName()
	{
		ifield.text = Constants.GetPlayerName();
	}
}
