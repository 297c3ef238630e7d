/*
 * Launches one missile whenever the shared static onScreenMissiles count is zero. Missiles
 * decrement the count when they expire or hit.
 */
using UnityEngine;
using System.Collections;

public class EnemyShoot : MonoBehaviour {
	public Transform eMissileLauncher;
	public Transform eMissile;
	public static int onScreenMissiles = 0;
	void Start () {
	}

	void Update () {
		if (onScreenMissiles == 0)
			StartCoroutine(MissileFire());

			// A count that drops below zero is clamped back to zero.
			if (onScreenMissiles < 0)
			onScreenMissiles = 0;
	}
	
	public IEnumerator MissileFire() {
		Instantiate(eMissile, eMissileLauncher.position, eMissileLauncher.rotation);
		onScreenMissiles++;

		yield return new WaitForSeconds(5);
		
	}
}
