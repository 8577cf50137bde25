/*
 * Repeatedly instantiates a prefab under a spawn point. After a random initial delay, each spawn
 * schedules the next one m_spawnTime seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Spawner : MonoBehaviour
{
    [SerializeField] private GameObject objectToSpawn;
    [SerializeField] private Transform spawnPoint;
    [SerializeField] private float m_spawnTime;

    private void Start()
    {
        StartCoroutine(activationDelay());
    }

    private void Spawn()
    {
        // Passing spawnPoint as the parent attaches the copy to it, so the prefab's position is
        // taken relative to that point.
        Instantiate(objectToSpawn, spawnPoint);

        StartCoroutine(Waiting());
    }

    private IEnumerator Waiting()
    {
        yield return new WaitForSeconds(m_spawnTime);
        Spawn();
    }

    private IEnumerator activationDelay()
    {
        yield return new WaitForSeconds(Random.Range(0.0f, 3.0f));
        Spawn();
    }
}
