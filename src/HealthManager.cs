/*
 * Keeps its latest woken instance in a static field, with the robot and vehicle passed to
 * AssignPlayers and two form flags.
 */
using UnityEngine;

public class HealthManager : MonoBehaviour
{
    public static HealthManager instance;
    public GameObject robot;
    public GameObject vehicle;
    public bool iscar;
    public bool isrobot;

    void Awake()
    {
        instance = this;
    }

    public void AssignPlayers(GameObject robot, GameObject vehicle)
    {
        this.robot = robot;
        this.vehicle = vehicle;
    }
}
