/*
 * Tracks the bomb-planting zone on the PlayerController of the object named zombie: a
 * zombie-tagged collider entering this trigger sets the flag, and leaving clears it.
 */
using UnityEngine;

namespace UnitySampleAssets.CrossPlatformInput.PlatformSpecific
{
    public class BombPlantZoneController : MonoBehaviour
    {
        private GameObject zombiePlayer;
        PlayerController pc;


        // Use this for initialization
        void Start()
        {
			// Found by name, but the triggers check the tag, so both must match.
			zombiePlayer = GameObject.Find("zombie");
            pc = zombiePlayer.GetComponent<PlayerController>();
        }

        // Update is called once per frame
        void Update()
        {

        }

        public void OnTriggerEnter2D(Collider2D other)
        {
            if (other.gameObject.tag == "zombie")
                pc.isPlayerOnBombPlantingZone = true;
        }

        public void OnTriggerExit2D(Collider2D other)
        {
            if (other.gameObject.tag == "zombie")
                pc.isPlayerOnBombPlantingZone = false;
        }
    }
}
