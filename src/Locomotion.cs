using UnityEngine;

/// <summary>
/// Hands the stick's speed and direction to the animator, damped over the frame.
/// </summary>
public class Locomotion
{
	private Animator animator;
	public float speedDampTime = 0.1f;
	public float directionDampTime = 0.25f;

	public Locomotion (Animator animator)
	{
		this.animator = animator;
	}

	public void Do (float speed, float direction)
	{
		animator.SetFloat ("Speed", speed, speedDampTime, Time.deltaTime);
		animator.SetFloat ("Direction", direction, directionDampTime, Time.deltaTime);
	}
}
