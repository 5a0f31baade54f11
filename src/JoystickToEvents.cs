/*
 * Turns the Horizontal and Vertical axes into a speed from 0 to 1 and a signed direction from -1
 * to 1. It writes both through the ref parameters, measured against root's facing after rotating
 * the stick into the camera's flat heading.
 */
using UnityEngine;

public class JoystickToEvents : MonoBehaviour {
  public static void Do (Transform root, Transform camera, 
                         ref float speed, ref float direction) {
    Vector3 referenceForward = root.forward;
    float joyh               =      Input.GetAxis ("Horizontal");
    float joyv               =      Input.GetAxis ("Vertical");
    Vector3 joyInput         =      new Vector3    (joyh, 0, joyv);
    Vector3 cameraDirection  =      camera.forward;
    // Flattening the camera's forward onto the ground plane keeps camera tilt from changing the
    // heading the stick maps to.
    cameraDirection.y        =      0;
    Quaternion referentialShift = 
                          Quaternion.FromToRotation (Vector3.forward, 
                                                     cameraDirection);
    Vector3 joyDirection     =      referentialShift * joyInput;
    Vector3 axes             =      new Vector2 (joyh, joyv);
    // A stick at (1, 1) has a length of about 1.41, which is clamped to 1.
    speed                    =      Mathf.Clamp (axes.magnitude, 0.0f, 1.0f); 
    // Below 0.01 the stick counts as centred and direction is 0.
    if ( speed > 0.01f ) {
       Vector3 reflected     =      Vector3.Cross (referenceForward, 
                                                   joyDirection);
       // Angle from 0 to 180 divided by 180, signed by the cross product's y. Ninety degrees to
       // the right gives 0.5 and to the left gives -0.5.
       direction             =      Vector3.Angle (referenceForward,
                                                   joyDirection) / 180.0f 
                                  * (reflected.y < 0.0 ? -1.0f : 1.0f);
       } else {
       direction             =      0.0f;
       }   
    }
  }
