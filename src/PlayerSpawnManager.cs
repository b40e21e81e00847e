using UnityEngine;
public class PlayerSpawnManager : MonoBehaviour
{
    public Transform[] playerPositions;
    public GameObject activePlayer;
    public void SetPlayerInitailPosition(GameObject Player, int levelIndex)
    {
        activePlayer = Player;
        // Level 1 is index 0, so playerPositions needs an entry for each level.
        Player.transform.position = playerPositions[levelIndex].position;
        Player.transform.rotation = playerPositions[levelIndex].rotation;
        if (levelIndex == 1)
        {
            // On level 2 the player stays hidden until ActiveCurrentPlayer runs.
            Player.SetActive(false);
        }

        Debug.Log("Player is Getting "+ Player.name);
    }
    public void ActiveCurrentPlayer()
    {
        activePlayer.SetActive(true);
    }
}
