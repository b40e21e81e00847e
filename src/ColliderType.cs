/// <summary>
/// Hitbox kinds for AIHitBoxDamage; the level's enemy hitbox uses Hand.
/// </summary>
public enum ColliderType
{
    Hand,
    Foot
}
