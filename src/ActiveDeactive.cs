/*
 * Logs when this object's renderer becomes visible or invisible.
 */
using UnityEngine;

public class ActiveDeactive : MonoBehaviour
{
    private void OnBecameInvisible()
    {
		print("Invisible");
    }

	private void OnBecameVisible()
	{
		print("Visible");

	}
}
