/*
 * Fires one shot prefab from this object's position, at most once per fireRate seconds. Fire
 * returns whether a shot was made, so callers can charge for real shots only. mana is the cost per
 * shot that PlayerWeaponManager reads.
 */
using UnityEngine;

public class PlayerWeapon: MonoBehaviour
{
    public GameObject shot;
    public float fireRate;
    public AudioSource shotSound;
    public float mana;
    private float nextFire;
    
    public bool Fire()
    {
        if (Time.time > nextFire)
        {
            nextFire = Time.time + fireRate;
            Instantiate(shot, transform.position, shot.transform.rotation);
            shotSound.Play();
            return true;
        }
        return false;
    }

}
