/*
 * Opens the URL set on this component through Application.OpenURL.
 */
using UnityEngine;

public class VisitWebsite : MonoBehaviour
{
	public string URL = "http://studio.example/";

	public void OpenURL ()
	{
		Application.OpenURL(URL);
	}
}
