/*
 * Removes its own GameObject when PlayerDeath is called.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
    public void PlayerDeath()
    {
        Destroy(gameObject);
    }
}
