/*
 * Stores a hit sound clip; its trigger-enter handler does nothing.
 */
using UnityEngine;

public class GameWorldGotShot : MonoBehaviour
{
    public AudioClip gotShotSoundFX;


    void OnTriggerEnter2D(Collider2D other)
    {

    }

}
