/*
 * Handles firing with a timed muzzle flash and a shot sound. fire shows the flash, records the
 * time, and plays the clip at a random pitch. It then spawns the projectile at the flash's
 * position and rotation under the shared container. Update hides the flash after muzzleTime
 * seconds.
 */
using System;
using UnityEngine;

public class FireProjectile : MonoBehaviour
{
    public GameObject projectile;
    public GameObject muzzleFlash;

    public float muzzleTime = 0.5f;
    private float muzzleStart;

    public AudioClip shot;
    private AudioSource source;
    // Use this for initializations

    void Start()
    {
        muzzleFlash.gameObject.SetActive(false);

        source = GetComponent<AudioSource>();

        source.clip = shot;
    }

    public void fire()
    {
        muzzleFlash.gameObject.SetActive(true);

        muzzleStart = Time.time;

        // Varies the pitch between 0.8 and 1.2 on each shot.
        source.pitch = UnityEngine.Random.Range(0.8f, 1.2f);

        source.Play();

        GameObject projectileInstance = (GameObject)Instantiate(projectile, muzzleFlash.transform.position, muzzleFlash.transform.rotation);
        projectileInstance.transform.parent = ProjectileContainer.Instance.projectileContainer.transform;
    }

    // Update is called once per frame
    void Update()
    {
        // Checking activeSelf first means the timer test runs only while a flash is showing.
        if (muzzleFlash.activeSelf && Time.time > muzzleStart + muzzleTime)
        {
            muzzleFlash.gameObject.SetActive(false);
        }
    }
}
