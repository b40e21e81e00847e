// Stand-in for the HWR weapon system package: a launcher that fires one projectile a shot.
using UnityEngine;

namespace HWRWeaponSystem
{
    public class WeaponLauncher : MonoBehaviour
    {
        public void Shoot()
        {
            new GameObject(gameObject.name + " projectile").transform.position = transform.position;
            Debug.Log(gameObject.name + " fires a projectile");
        }
    }
}
