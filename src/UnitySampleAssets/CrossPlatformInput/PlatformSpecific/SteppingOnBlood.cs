/*
 * When a zombie-tagged collider leaves this trigger, this marks the zombie object's
 * PlayerController as having stepped on blood and restarts its footprint timer.
 */
using UnityEngine;

namespace UnitySampleAssets.CrossPlatformInput.PlatformSpecific
{
    public class SteppingOnBlood : MonoBehaviour
    {
        private GameObject zombiePlayer;
        PlayerController pc;

        // Use this for initialization
        void Start()
        {
			zombiePlayer = GameObject.Find("zombie");
            pc = zombiePlayer.GetComponent<PlayerController>();
        }

        // Update is called once per frame
        void Update()
        {

        }

        void OnTriggerExit2D(Collider2D other)
        {

            if (other.gameObject.tag == "zombie")
            {
                pc.doesPlayerSteppedOnBlood = true;
                // Reset on every exit, so each new pass restarts the count.
                pc.footPrintElapsedTime = 0f;
            }
        }
    }
}
