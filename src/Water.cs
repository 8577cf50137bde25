/*
 * Kills any player that enters this trigger and plays the attached AudioSource. The entering
 * object must carry a Player component.
 */
using UnityEngine;

public class Water : MonoBehaviour
{
    private AudioSource m_sound;
    private GameObject m_gameObject;
    private Player m_player;

    private void Start()
    {
        m_sound = GetComponent<AudioSource>();
    }

    private void OnTriggerEnter(Collider collider)
    {
        if (collider.tag == "Player")
        {
            collider.gameObject.GetComponent<Player>().PlayerDeath();
            m_sound.Play();
        }
    }
}
