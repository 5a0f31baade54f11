using UnityEngine;

/// <summary>
/// This script will allow to open a hyperlink with a button click.
/// </summary>
public class OpenURL : MonoBehaviour {

	/// <summary>
	/// Set per instance in the Inspector; stays empty unless assigned there.
	/// </summary>
	public string URL = string.Empty;

	/// <summary>
	/// Go to the configured weburl.
	/// </summary>
	public void GoToURL() {
		// Passes the stored address to the platform's browser launcher unchanged.
		Application.OpenURL (URL);
	}
}
