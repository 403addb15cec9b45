/*
 * Holds a weapon's tuning values and references, such as fire rate, ammo, damage, recoil, muzzle
 * flash and firing sound, with no behaviour of its own.
 */
using UnityEngine;

public class Weapon : MonoBehaviour
{
    public float fireRate;
    public float MaxfireRate;

    public int ammo;
    public int MaxAmmo;

    public int damage;

    public float recoilForge;

    public GameObject muzzleFlash;

    public bool weaponIsSingle;
    public bool weaponIsReady;

    public AudioClip fireClip;
}
