/*
 * Plays the same-named state on both animators together, switching between car and robot.
 */
using UnityEngine;

public class Play_Animation : MonoBehaviour
{
	public Animator CarAnimator;
	public Animator RobotAnim;
    public void ToCar()
    {
		this.CarAnimator.Play("ToCar");
		this.RobotAnim.Play("ToCar");

	}

	public void ToRobot()
	{
		this.CarAnimator.Play("ToRobot");
		this.RobotAnim.Play("ToRobot");

	}
}
