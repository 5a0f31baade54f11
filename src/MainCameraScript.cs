/*
 * Camera component with an empty constructor and an empty Start; it does nothing.
 */
using UnityEngine;

public class MainCameraScript : MonoBehaviour
{

	public MainCameraScript ()
	{

	}

	void Start ()
	{

	}
}
