using UnityEngine;

[RequireComponent(typeof(Animator))]
public class LocomotionPlayer : MonoBehaviour {

  protected Animator      animator;
  private float           speed, direction;
  private Locomotion      locomotion;
  private bool       _jump;

	// Use this for initialization
	void Start () {
        animator = GetComponent<Animator>();
        locomotion = new Locomotion(animator);
	}
  void Update () {
    if (animator && Camera.main) {
      // Pick up the jump state here as GetButtonDown will sometimes fail in FixedUpdate as it is only true for one "frame"
      // and FixedUpdate doesn't run every "frame" 
          _jump = Input.GetButton("Jump");
      
      JoystickToEvents.Do  (transform, 
                            Camera.main.transform,
                            ref speed, ref direction);
      // Scales speed 0..1 to 0..6 and direction -1..1 to -180..180 degrees for Locomotion.
      locomotion.Do        (speed     * 6, direction * 180);

      }
    }
	/// <summary>
	/// Applies the flag read in Update; physics steps may run zero or several times per frame.
	/// </summary>
	private void FixedUpdate()
  {
      animator.SetBool("Jump", _jump);
  }
}
