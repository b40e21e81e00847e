/*
 * Armed by setting Attack, this trigger hitbox reacts to the first collider on layer LayerNumber:
 * it fires TriggerEnter if IsSpecial, otherwise has Control apply DamageAmount.
 */
using UnityEngine;
using UnityEngine.Events;

public class AIHitBoxDamage: MonoBehaviour
{
	[HideInInspector]
	public bool Attack;

	[HideInInspector]
	public bool IsSpecial;

	public ColliderType Type;

	[HideInInspector]
	public UnityEvent TriggerEnter;

	public float DamageAmount;
	public int LayerNumber;
	private BaseBehaviour Control;

	private void Awake ()
	{
		// Searches this object and then its parents for the BaseBehaviour.
		Control = GetComponentInParent <BaseBehaviour>();
		
	}

	private void OnTriggerEnter (Collider Col)
	{
		if (Col.gameObject.layer == LayerNumber && Attack)
		{
			// Disarms before acting, so one arming hits at most once.
			Attack = false;
			if (IsSpecial)
			{
				TriggerEnter.Invoke();
			}
			else
			{
				Control.GiveDamage (DamageAmount);
			}
		}
	}
}
