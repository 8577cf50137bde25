/*
 * Fires physics bullets at a fixed rate while shooting is on, counting down a magazine and
 * reloading when it runs out. StartShooting and StopShooting switch the firing state and the
 * animator triggers, and Update checks that flag each frame against the next allowed fire time.
 */
using UnityEngine;

public class Weapon : MonoBehaviour
{
    [Header("Object to use as Bullets")]
    [Tooltip("Bullet Prefab")]
    [SerializeField] private GameObject bulletPrefab;

    [Header("Bullet's Point of Origin")]
    [Tooltip("Position of where the bullet gets shot")]
    [SerializeField] private Transform firePoint;

    [Header("Parameters")]
    [SerializeField] private float bulletSpeed;
    [SerializeField] private float fireRate;
    [SerializeField] private int magazine;
    [SerializeField] private float reloadTime;

    private bool m_isShooting = false;
    private float m_nextFireTime;
    private int m_bulletsRemaining;

    private Animator m_animator;
    private RandomSound m_sound;

    void Awake()
    {
        m_bulletsRemaining = magazine;
        m_animator = GetComponent<Animator>();
        m_sound = GetComponent<RandomSound>();
    }

    void Update()
    {
        // Both reloading and each shot push m_nextFireTime forward, so one timestamp controls both
        // the fire rate and the reload delay.
        if (m_isShooting && Time.time >= m_nextFireTime)
        {
            if (m_bulletsRemaining != 0)
            {
                m_nextFireTime = Time.time + fireRate;
                m_bulletsRemaining--;
                ShootProjectile();
            }
            else
            {
                // An empty magazine refills at once, but firing stays blocked for reloadTime
                // seconds.
                Reload();
            }
        }
    }
    public void StartShooting()
    {
        m_isShooting = true;
        m_animator.SetTrigger("startShooting");
    }

    public void StopShooting()
    {
        m_isShooting = false;
        m_animator.SetTrigger("endShooting");
    }

    public void Reload()
    {
        m_nextFireTime = Time.time + reloadTime;
        m_bulletsRemaining = magazine;
    }

    private void ShootProjectile()
    {
        m_sound.playSound();
        GameObject projectile = Instantiate(bulletPrefab, firePoint);
        // Unparenting the bullet after spawning it at firePoint stops it from following the
        // weapon's later movement.
        projectile.transform.SetParent(null);
        Rigidbody rb = projectile.GetComponent<Rigidbody>();
        rb.AddForce(firePoint.forward * bulletSpeed);
    }
}
