/*
 * On a click, sets the Animator's StartAnimation to 1 and MoveWaypoints speed to 10. Three seconds
 * later it sets them to 0 and 2.
 */
using UnityEngine;

public class AnimationOfHumanOnTouch : MonoBehaviour {
	
	void OnMouseDown()
    {
        GetComponent<Animator>().SetInteger("StartAnimation", 1);
        GetComponent<MoveWaypoints>().speed = 10;
        Invoke("Reset", 3f);
    }

    void Reset()
    {
        GetComponent<Animator>().SetInteger("StartAnimation", 0);
        GetComponent<MoveWaypoints>().speed = 2;
    }
}
