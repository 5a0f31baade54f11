/*
 * Hides paperBoy while this object is enabled and shows it again when disabled; a null paperBoy is
 * ignored.
 */
using UnityEngine;

public class HidepaperboyOnLookNFeelScreen : MonoBehaviour {

	public GameObject paperBoy;

	void OnEnable()
	{
		if(paperBoy != null)
		{
			paperBoy.SetActive(false);
		}
	}

	void OnDisable()
	{
		
		if(paperBoy != null)
		{
			paperBoy.SetActive(true);
		}
	}
}
