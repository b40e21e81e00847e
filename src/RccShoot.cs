/*
 * Fires the vehicle weapon when the RCCShoot cross-platform button is pressed. It locates the
 * WeaponLauncher one second after start, and again whenever the held one is gone or inactive.
 */
using HWRWeaponSystem;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class RCCShoot : MonoBehaviour
{
    private WeaponLauncher wp;

   

    // Start is called before the first frame update
    void Start()
    {
       Invoke("InitializeWithDelay", 1f);
    }
    void InitializeWithDelay()
    {
        wp = FindObjectOfType<WeaponLauncher>();
    }
    // Update is called once per frame
    void Update()
    {
        if (!wp||!wp.gameObject.activeInHierarchy)
        {
            // FindObjectOfType skips inactive objects, so Update returns early until an active
            // launcher exists.
            if (FindObjectOfType<WeaponLauncher>())
            {
                wp = FindObjectOfType<WeaponLauncher>();
            }
            else
                return;
        }

        if (CrossPlatformInputManager.GetButtonDown("RCCShoot")&&wp)
        {
            wp.Shoot();
        }
    }
}
