/*
 * Routes the RobotShoot cross-platform button to the player controller's ground shooting mode. The
 * controller is found on the object tagged Player one second after start, and looked up again
 * every frame while it is missing.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class RobotShoot : MonoBehaviour
{
    public PlayerController pc;

    // Start is called before the first frame update
    void Start()
    {
        Invoke("InitializeWithDelay", 1f);
    }
    void InitializeWithDelay()
    {
        pc = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>();
    }
    // Update is called once per frame
    void Update()
    {
        // FindGameObjectWithTag only finds active objects, so pc stays null while no Player-tagged
        // object is active.
        if (pc == null)
        {
            if (GameObject.FindGameObjectWithTag("Player"))
            {
                pc = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>();
            }
        }
        if (CrossPlatformInputManager.GetButtonDown("RobotShoot"))
        {
            pc.GroundShootingMode();
            Debug.Log("GroundShootingMode of  Player Controller called");
        }
    }
}
