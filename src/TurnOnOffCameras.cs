/*
 * Ties two cameras, the paper boy and the power-up shop to this object's lifetime. Enabling logs
 * an analytics design event and shows them, and disabling hides them.
 */
using UnityEngine;

public class TurnOnOffCameras : MonoBehaviour
{
	public GameObject mainCamera2;
	public GameObject guiCamera;
	public GameObject paperBoy;
	public GameObject shopScreenPowerups;

	void OnEnable ()
	{
		GA.API.Design.NewEvent ("EnteredOn:LookNFeel");

		mainCamera2.gameObject.SetActive(true);
		guiCamera.gameObject.SetActive(true);
		paperBoy.SetActive(true);
		shopScreenPowerups.SetActive(true);
	}

	void OnDisable ()
	{
		mainCamera2.gameObject.SetActive(false);
		guiCamera.gameObject.SetActive(false);
		paperBoy.SetActive(false);
		shopScreenPowerups.SetActive(false);
	}
}
