/*
 * Plays a randomly chosen clip through the assigned AudioSource and varies the pitch on each call.
 */
using System.Collections.Generic;
using UnityEngine;

public class RandomSound : MonoBehaviour
{
    [SerializeField] private List<AudioClip> audioClips;
    [SerializeField] private AudioSource source;

    private AudioClip m_currentClip = null;

    public void playSound()
    {
        // The integer Range excludes its maximum, so the index stays within 0 to Count-1.
        m_currentClip = audioClips[Random.Range(0, audioClips.Count)];
        source.clip = m_currentClip;
        source.pitch = Random.Range(0.9f, 1.1f);
        source.Play();
    }
}
