/*
 * Types stringToShow into a UI text one character every timeForWriting seconds, then stops the
 * object's audio once typing ends.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Typewriter : MonoBehaviour
{
	public Text guiText;

	bool isWritingText;

	public string stringToShow = string.Empty;
	public float timeForWriting = 0.02f;

	void OnEnable ()
	{
		guiText.text = string.Empty;

		StartCoroutine ("StartTypewriter");
		StartCoroutine ("StopAudioSound");

	}

	IEnumerator StartTypewriter()
	{
		foreach (char letter in stringToShow.ToCharArray())
		{
			guiText.text += letter;
			isWritingText = true;
			yield return new WaitForSeconds (timeForWriting);
			isWritingText = false;
		}
	}

	IEnumerator StopAudioSound()
	{
		// The typing coroutine starts first and sets the flag before its first wait, so this loop
		// polls every 0.1 s. With an empty string the audio stops at once.
		while(isWritingText)
		{
			yield return new WaitForSeconds(0.1f);
		}

		gameObject.audio.Stop();
	}

}
