/*
 * Drives an endless, randomized spawn director. Start schedules Generator every 40 seconds from
 * the 60-second mark and runs an opening asteroid field from about 10 to 50 seconds. Each
 * Generator call cancels the enemy repeaters, draws a selection number and starts the matching
 * pattern through InvokeRepeating. Update then counts waveTimer down for the active selection;
 * when it reaches zero, it cancels that group's repeaters and resets selection to 0. The small
 * spawn methods place prefabs either at this object's x with a random y or at the given spawner
 * transforms.
 */
using UnityEngine;
using System.Collections;

public class CreateEnemy1 : MonoBehaviour {
	public Transform[] spawners;
	public Transform[] dropspawners;
	public Transform[] asteroid;
	public Transform circleShip;
	public Transform swarmShipR;
	public Transform swarmShipRspawn;
	public Transform swarmShip;
	public Transform waveShip;
	public Transform waveShipR;
	public Transform dropper;
	public Transform frigate;
	public int selection = 0;
	/// <summary>
	/// Seconds left in the active pattern. It is reset to 30 after each expiry, so a later pattern
	/// runs about 30 of Generator's 40 seconds.
	/// </summary>
	public float waveTimer;
	public bool countdown;
	public int Timer;
	public AudioClip AApproach;

	IEnumerator Start () {
		InvokeRepeating("Generator", 60, 40);
		yield return new WaitForSeconds(10);
		audio.PlayOneShot(AApproach, 1);
		InvokeRepeating("Asteroid", 0, 1.0f);
		yield return new WaitForSeconds(40);
		CancelInvoke("Asteroid");
		
	}

	void Update() { 
		Timer = (int)Time.time;
		if (selection == 1 || selection == 2 || (selection == 3 && waveTimer <= 30)) {
			waveTimer -= Time.deltaTime;
			if (waveTimer <= 0){
				CancelInvoke("Swarm");
				waveTimer = 30;
				selection = 0;
			}
		} 
		if (selection == 4 || selection == 5 || (selection == 6 && waveTimer <= 30)) {
			waveTimer -= Time.deltaTime;
			if (waveTimer <= 0){
				CancelInvoke("Wave");
				CancelInvoke("WaveR");
				CancelInvoke("Swarm");
				waveTimer = 30;
				selection = 0;
			}
		} 
		if (selection == 7 || selection == 8 || (selection == 9 && waveTimer <= 30)) {
			waveTimer -= Time.deltaTime;
			if (waveTimer <= 0){
				CancelInvoke("Circle");
				CancelInvoke("SwarmR");
				waveTimer = 30;
				selection = 0;
			}
		} 
		if (selection == 10 || selection == 11 || (selection == 12 && waveTimer <= 30)) {
			waveTimer -= Time.deltaTime;
			if (waveTimer <= 0){
				CancelInvoke("Dropper");
				waveTimer = 30;
				selection = 0;
			}
		}
		if (selection == 13 || selection == 14 || (selection == 15 && waveTimer <= 30)) {
			waveTimer -= Time.deltaTime;
			if (waveTimer <= 0){
				CancelInvoke("SwarmR");
				waveTimer = 30;
				selection = 0;
			}
		}
		// Generator never cancels Asteroid, so this countdown is what stops a selection-17
		// asteroid field. Selection 16 matches no block here, so its SwarmR runs until the next
		// Generator call.
		if (selection == 17 || (selection == 18 && waveTimer <= 30)) {
			waveTimer -= Time.deltaTime;
			if (waveTimer <= 0){
				CancelInvoke("Asteroid");
				waveTimer = 30;
				selection = 0;
			}
		}
	}
	
	void Generator() {
		// Setting selection to 0 first makes the block below always run, which clears the previous
		// pattern even if Update had not timed it out.
		selection = 0;
		if (selection == 0) {
				CancelInvoke("Swarm");
				CancelInvoke("Wave");
				CancelInvoke("WaveR");
				CancelInvoke("Circle");
				CancelInvoke("Dropper");
				CancelInvoke("SwarmR");
				// The int overload excludes the upper bound, so this draws 1 to 17.
				selection = Random.Range (1, 18);

		}
		// Selection numbers do not map to matching blocks: 6 runs Swarm but Update times it out in
		// the Wave group, and 9 runs SwarmR but is timed by the Circle group; those groups cancel
		// Swarm and SwarmR too.
		if (selection == 1 || selection == 2 || selection == 3 || selection == 6) {
			audio.Play();
			InvokeRepeating ("Swarm", 0, 1.0f);
		}
		if (selection == 4 || selection == 5) {
			audio.Play();
			InvokeRepeating ("Wave", 0, 3.0f);
			InvokeRepeating ("WaveR", 0, 3.0f);
		}
		if (selection == 7 || selection == 8) {
			audio.Play();
			InvokeRepeating ("Circle", 0, 10.0f);
		}
		if (selection == 10 || selection == 11 || selection == 12) {
			audio.Play();
			InvokeRepeating("Dropper", 0, 1.0f);
		}
		// Frigate spawns a single ship once instead of repeating.
		if (selection == 15) {
			audio.Play();
			Frigate ();
		}
		if (selection == 13 || selection == 14 || selection == 16 || selection == 9) {
			audio.Play();
			InvokeRepeating ("SwarmR", 0, 1.0f);
		}
		if (selection == 17 || selection == 18) {
			audio.PlayOneShot(AApproach, 1);
			InvokeRepeating ("Asteroid", 0, 1.0f);
		}
	}
	
	void Asteroid() {
		var shipPosition = new Vector3 (transform.position.x, Random.Range (-3.5f, 5.4f));
		// The int Random.Range over the array length yields a valid index whenever the array is
		// non-empty.
		Instantiate (asteroid[Random.Range(0,asteroid.Length)], shipPosition, transform.rotation);
	}
	
	void Swarm() {
		var shipPosition = new Vector3 (transform.position.x, Random.Range (-3.5f, 5.4f));
		Instantiate (swarmShip, shipPosition, transform.rotation);
	}
	
	void Wave()
    {
		Instantiate (waveShip, spawners[0].position, spawners[0].rotation);
	}
	
	void WaveR()
    {
		Instantiate (waveShipR, spawners[0].position, spawners[0].rotation);
	}
	
	void Circle() {
		var spawnerPosition = new Vector3 (transform.position.x, Random.Range (-3.5f, 5.4f));
		// This instantiates the second element of spawners itself, not a prefab field.
		Instantiate (spawners[1], spawnerPosition, transform.rotation);
	}

	void Dropper() {
		Instantiate (dropper, dropspawners[Random.Range(0,dropspawners.Length)].position, transform.rotation);
	}
	
	void Frigate() {
		var frigatePosition = new Vector3 (transform.position.x, Random.Range (-3.5f, 5.4f));
		Instantiate (frigate, frigatePosition, transform.rotation);
	}
	
	void SwarmR() {
		// SwarmR takes its x from swarmShipRspawn instead of from this object.
		var SwarmRPosition = new Vector3 (swarmShipRspawn.position.x, Random.Range (-3.5f, 5.4f));
		Instantiate (swarmShipR, SwarmRPosition, transform.rotation);
	}
}
