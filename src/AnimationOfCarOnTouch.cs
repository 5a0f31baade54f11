/*
 * On a click, raises this object's MoveWaypoints speed to 15, and after five seconds sets it to 5.
 * isClicked keeps further clicks from restarting that timer in between.
 */
using UnityEngine;

public class AnimationOfCarOnTouch : MonoBehaviour {

    private bool isClicked = false;

    private void OnMouseDown()
    {
        if (!isClicked)
        {
            GetComponent<MoveWaypoints>().speed = 15;
            isClicked = true;
            Invoke("ReturnPreviousSpeed",5f);
        }
    }

    private void ReturnPreviousPosition()
    {
        transform.position -= transform.up * 20 * Time.deltaTime;
    }

    private void ReturnPreviousSpeed()
    {
        GetComponent<MoveWaypoints>().speed = 5;
        isClicked = false;
    }


}
