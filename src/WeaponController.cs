using UnityEngine;

/// <summary>
/// Fires one bullet from the gun's position, at most once every fireInterval seconds.
/// </summary>
public class WeaponController : MonoBehaviour
{
    public GameObject bullet;
    public float fireInterval = 0.2f;
    private float nextFire;

    public void LaunchWeapon()
    {
        if (Time.time < nextFire)
            return;
        nextFire = Time.time + fireInterval;
        Instantiate(bullet, transform.position, Quaternion.identity);
    }
}
