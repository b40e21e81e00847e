/*
 * A finish-line trigger that records the tag of each racer crossing it, in arrival order. An AI
 * racer crossing reports a loss to GameManager, and the player crossing reports the task complete.
 * Once totalRacePlayer entries are recorded, the first one is logged as the winner.
 */
using System.Collections.Generic;
using UnityEngine;

public class RaceManager : MonoBehaviour
{
    public  int totalRacePlayer;
    public List<string> tags = new List<string>();    // Start is called before the first frame update
    void Start()
    {
      
    }

    private void OnTriggerEnter(Collider other)
    {
        Debug.Log("game object name is " + other.gameObject.name);
        if (other.CompareTag("RacerCar1"))
        {
            tags.Add(other.gameObject.tag);
            GameManager.Instance.GameLoose(0);
            Debug.Log("Size of List is "+tags.Count+"and addded in list with tag name "+other.gameObject.tag);
        }
        else if (other.CompareTag("RacerCar2"))
        {
            tags.Add(other.gameObject.tag);
            GameManager.Instance.GameLoose(0);
            Debug.Log("Size of List is "+tags.Count+"and addded in list with tag name "+other.gameObject.tag);
        }
        else if (other.CompareTag("Player"))
        {
            tags.Add(other.gameObject.tag);
            Debug.Log("Size of List is "+tags.Count+"and addded in list with tag name "+other.gameObject.tag);
            GameManager.Instance.TaskComplete();
        }


        // This counts entries, not distinct racers, so a racer entering the trigger twice is
        // recorded twice. Colliders with other tags add nothing but still reach this check.
        if (tags.Count == totalRacePlayer)
        {
            Debug.Log("Player with Tag "+tags[0]+" wins the Race");
        }
       
    }
}
