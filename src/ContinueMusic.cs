/*
 * Resumes music through the shared MusicHandler instance when Continue is called.
 */
using UnityEngine;

public class ContinueMusic : MonoBehaviour {

	public void Continue () {
		MusicHandler.Instance.ContinueMusic();
	}
}
