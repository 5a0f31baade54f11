using UnityEngine;

/// <summary>
/// Holds hidden obstacles, streetlights or sign boards; each call shows a few more, picked at random.
/// </summary>
public class ShowObstacles : MonoBehaviour
{
	public GameObject[] objects;
	public int numberToShow = 2;

	public void ShowRandomObstacles ()
	{
		ShowMore ();
	}

	public void ShowRandomStreetlights ()
	{
		ShowMore ();
	}

	public void ShowSignBoards ()
	{
		ShowMore ();
	}

	void ShowMore ()
	{
		for (int n = 0; n < numberToShow; n++)
		{
			GameObject[] hidden = System.Array.FindAll (objects, o => !o.activeSelf);
			if (hidden.Length == 0)
			{
				return;
			}
			hidden [Random.Range (0, hidden.Length)].SetActive (true);
		}
	}
}
