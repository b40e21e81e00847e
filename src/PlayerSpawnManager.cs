using UnityEngine;
public class PlayerSpawnManager : MonoBehaviour
{
    public Transform[] playerPositions;
    public GameObject activePlayer;
    public void SetPlayerInitailPosition(GameObject Player, int currentLevel)
    {
        activePlayer = Player;
        // The level number indexes playerPositions directly, so it needs an entry for each level.
        Player.transform.position = playerPositions[currentLevel].position;
        Player.transform.rotation = playerPositions[currentLevel].rotation;
        if (currentLevel == 1)
        {
            // On level 1 the player stays hidden until ActiveCurrentPlayer runs.
            Player.SetActive(false);
        }

        Debug.Log("Player is Getting "+ Player.name);
    }
    public void ActiveCurrentPlayer()
    {
        activePlayer.SetActive(true);
    }
}
