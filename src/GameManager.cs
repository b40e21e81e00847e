using UnityEngine;

/// <summary>
/// The game's state across levels. It needs no scene object.
/// </summary>
public class GameManager
{
    public static GameManager Instance = new GameManager();

    // Counts from 1.
    public int CurrentLevel = 1;

    // Full health; RCCPlayerHealthManager shows it on a bar that is full at 300.
    public float PlayerHealth = 300;

    public void TaskComplete()
    {
        Debug.Log("Level " + CurrentLevel + " complete");
        PlayerPrefs.SetInt("UnlockedLevel", CurrentLevel + 1);
    }

    public void GameLoose(int reason)
    {
        Debug.Log("Level " + CurrentLevel + " lost, reason " + reason);
    }
}
