using UnityEngine;

public class RobotStealContoller : MonoBehaviour
{
    public static RobotStealContoller instance;
    public float stealDuration = 2f;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Plays the steal, then shows the player that level 2 hides, with the robot controls.
    /// </summary>
    public void RobotStealAnimation()
    {
        GetComponent<Animator>().enabled = true;
        Invoke("HandOverPlayer", stealDuration);
    }

    void HandOverPlayer()
    {
        FindObjectOfType<PlayerSpawnManager>().ActiveCurrentPlayer();
        FindObjectOfType<MainCanvasController>().EnableRobotControll();
    }
}
