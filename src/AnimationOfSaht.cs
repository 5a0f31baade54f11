/*
 * On a click, sets the Animator's StartAnimation to 1 for one second and shrinks the box collider
 * to zero for that second. It then restores the collider size saved at the click; streetlights
 * also play the skripanje clip.
 */
using UnityEngine;

public class AnimationOfSaht : MonoBehaviour {

    private Vector3 oldSizeOfCollider;
    public AudioClip skripanje;
    public bool isStreetlight = false;

    
    void OnMouseDown()
    {
        oldSizeOfCollider = GetComponent<BoxCollider>().size;
        GetComponent<Animator>().SetInteger("StartAnimation", 1);
        GetComponent<BoxCollider>().size = new Vector3(0, 0, 0);
        if(isStreetlight)
        audio.PlayOneShot(skripanje);
        Invoke("Stop", 1f);
    }

    void Stop()
    {
        GetComponent<Animator>().SetInteger("StartAnimation", 0);
        GetComponent<BoxCollider>().size = oldSizeOfCollider;
    }
}
