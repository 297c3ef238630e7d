/*
 * Hides the renderer from Awake until ShieldHit, run as a coroutine, shows it, plays its audio and
 * holds isShot true for 0.1 s.
 */
using UnityEngine;
using System.Collections;

public class Shield : MonoBehaviour {
	
	public bool isShot;
	
	public void Awake () 
	{
		transform.renderer.enabled = false;
	}
	
	
	public IEnumerator ShieldHit() {
		if (isShot != true) {
			transform.renderer.enabled = false;
		}
		isShot = true;
		transform.renderer.enabled = true;
		audio.Play ();
		yield return new WaitForSeconds(0.1f);
		isShot = false;
	}
}
