/*
 * When a racer car or the player enters the trigger, each offthese object is deactivated and then
 * each onthese object is activated, so an object listed in both ends up active.
 */
using UnityEngine;

public class OFFONIndicators : MonoBehaviour
{
    public GameObject[] offthese;
    public GameObject[] onthese; 

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("RacerCar1") || other.CompareTag("RacerCar2") || other.CompareTag("Player"))
        {
            for (int i = 0; i < offthese.Length; i++)
            {
                offthese[i].SetActive(false);
            }
            for (int j = 0; j < onthese.Length; j++)
            {
                onthese[j].SetActive(true);
            }
        }
    }
}
