/*
 * Shows the player's health, stored in GameManager, as a fill bar that is full at 300 health.
 */
using UnityEngine;

using UnityEngine.UI;

public class RCCPlayerHealthManager : MonoBehaviour
{
    public Image FG;

    // Start is called before the first frame update
    void Start()
    {
       FG.fillAmount = GameManager.Instance.PlayerHealth / 300;
    }

    private void OnEnable()
    {
        FG.fillAmount =GameManager.Instance.PlayerHealth/300;
    }
    public void ReduceRCCPlayerHealth(float damageAmount)
    {
        // Health lives in GameManager, so every reader sees the same value; 150 health left gives
        // a fill of 0.5.
        GameManager.Instance.PlayerHealth -= damageAmount;
        FG.fillAmount = GameManager.Instance.PlayerHealth / 300;
        if (GameManager.Instance.PlayerHealth <= 0)
        {
            Debug.Log("Player is Dead");
        }
    }
}
