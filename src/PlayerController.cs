using HWRWeaponSystem;
using UnityEngine;

/// <summary>
/// On the robot, which is tagged Player.
/// </summary>
public class PlayerController : MonoBehaviour
{
    public void GroundShootingMode()
    {
        GetComponent<WeaponLauncher>().Shoot();
    }
}
