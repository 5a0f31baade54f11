using UnityEngine;

/// <summary>
/// Tab button: shows the panels of this tab and hides those of the other tabs.
/// </summary>
public class ShowHideMenus : MonoBehaviour
{
	public GameObject[] panelsToShow;
	public GameObject[] panelsToHide;

	public void ChangeTexture ()
	{
		foreach (GameObject panel in panelsToHide)
		{
			panel.SetActive (false);
		}
		foreach (GameObject panel in panelsToShow)
		{
			panel.SetActive (true);
		}
	}
}
