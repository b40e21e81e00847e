using UnityEngine;

/// <summary>
/// The enemy that owns AIHitBoxDamage hitboxes.
/// </summary>
public class BaseBehaviour : MonoBehaviour
{
    // Set in the scene: the health bar's canvas is inactive in robot form, where a search would not find it.
    public RCCPlayerHealthManager playerHealth;

    public void GiveDamage(float amount)
    {
        playerHealth.ReduceRCCPlayerHealth(amount);
    }
}
