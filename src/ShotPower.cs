/*
 * Holds this bullet's shot power, 20 unless set in the inspector.
 */
using UnityEngine;

public class ShotPower : MonoBehaviour {
	public int thisBulletShotPower=20;
}
