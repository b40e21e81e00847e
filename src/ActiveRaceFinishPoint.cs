/*
 * Shows the race finish point once a racer car or the player enters this trigger.
 */
using UnityEngine;

public class ActiveRaceFinishPoint : MonoBehaviour
{
    public GameObject raceFinishPoint;

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("RacerCar1") || other.CompareTag("RacerCar2") || other.CompareTag("Player"))
            raceFinishPoint.SetActive(true);
    }
}
