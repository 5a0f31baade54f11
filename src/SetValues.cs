using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// Fills the labels of the panel its tab shows with the saved power-up counts.
/// </summary>
public class SetValues : MonoBehaviour
{
	public Text[] labels;
	public int[] powerupIDs;

	public void Set ()
	{
		for (int i = 0; i < labels.Length; i++)
		{
			labels [i].text = Constants.GetPowerupNumber (powerupIDs [i]).ToString ();
		}
	}
}
