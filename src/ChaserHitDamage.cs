/*
 * Each collision with the player subtracts a fixed damage from health and shows the result in a
 * fill image. When health reaches zero, the task is reported complete.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChaserHitDamage : MonoBehaviour
{
    public float health;
    public int damageAmount;
    public Image chaserHealth;

    void Start()
    {

    }

    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            health -= damageAmount;
            // Dividing by 100 turns health 75 into a three-quarter bar.
            chaserHealth.fillAmount = health / 100;
            CheckHealth();
        }
    }

    public void CheckHealth()
    {
        if (health <= 0)
        {
            GameManager.Instance.TaskComplete();
        }
    }
}
