/*
 * Keeps the player's hull points in a static field that other scripts share. Health, run as a
 * coroutine, applies damage unless Stealth invincibility is active and recolours the hull label.
 * When the points run out it destroys the ship and hands respawn or game over to LivesKeeperF.
 */
using UnityEngine;
using System.Collections;

public class HealthF : MonoBehaviour {
	
	public static float health;
	public AudioClip healthSound;
	public static bool canDamage;
	
	public ParticleSystem deathExplosion;
	
	public void Awake ()
	{
		health = 5;
		canDamage = true;
	}
	
	public IEnumerator Health (int amount)
	{
		// While Stealth.invincibleTime is positive, no damage is taken and canDamage is cleared
		// instead.
		if (Stealth.invincibleTime <= 0) {
			canDamage = true;
			health = health - amount;
		}
		else {
			canDamage = false;
		}
		
		// Red only at 5 or more, that is full health; any lower value falls to the white branch.
		if (health > 4)
		{
			GameObject.FindWithTag ("GameControllerF").GetComponent<LivesKeeperF> ().hull.color = Color.red;
		}
		if (health < 5)
		{
			GameObject.FindWithTag ("GameControllerF").GetComponent<LivesKeeperF> ().hull.color = Color.white;
		}
		
		// The sound plays only on landing exactly on 2, so a 3-point hit from 4 skips it.
		if (health == 2) {
			audio.Play ();
		}
		
		if (health <= 0) {
			
			Instantiate (deathExplosion, transform.position, transform.rotation);
			
			yield return new WaitForSeconds (0.1f);
			// Destroy is deferred to the end of the frame, so the lives bookkeeping below still
			// runs in this step.
			Destroy (gameObject);
			
			LivesKeeperF.lives--;
			
			// Example: lives 2 becomes 1, so a respawn is requested; lives 1 becomes 0, so game
			// over is flagged.
			if (LivesKeeperF.lives > 0) {
				LivesKeeperF.respawn = true;
				LivesKeeperF.gameOver1 = false;
				GameObject.FindWithTag ("GameControllerF").GetComponent<LivesKeeperF> ().RespawnCheck ();
			}
			
			if (LivesKeeperF.lives <= 0) {
				LivesKeeperF.gameOver1 = true;
				LivesKeeperF.respawn = false;
				GameObject.FindWithTag ("GameControllerF").GetComponent<LivesKeeperF> ().RespawnCheck ();
			}
		}
	}
}
