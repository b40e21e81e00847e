/*
 * Orbits this object around the target's up axis at speed degrees per second.
 */
using UnityEngine;

public class RotateAroundPivot : MonoBehaviour
{
    public Transform target;
    public float speed = 10f;
    
    void Update()
    {
        transform.RotateAround(target.position, target.up, speed * Time.deltaTime);
    }
}
