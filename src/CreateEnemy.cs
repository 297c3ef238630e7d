/*
 * Runs a fixed, scripted spawn schedule from Start and plays the attached AudioSource at the start
 * of each phase. After 10 seconds, six five-ship waves alternate between waveShip and waveShipR,
 * 2.5 seconds apart. Next, Swarm spawns a ship each second for 20 seconds and Circle places a
 * circleSpawner every 10 seconds for 35 seconds. After a 15-second pause, Swarm repeats with no
 * end.
 */
using UnityEngine;
using System.Collections;

public class CreateEnemy : MonoBehaviour {
	public Transform swarmShip;
	public Transform waveShip;
	public Transform waveShipR;
	public Transform circleSpawner;
	public Transform enemySpawner;

	IEnumerator Start () {
		yield return new WaitForSeconds(10);
		audio.Play();
		StartCoroutine(Wave());
		yield return new WaitForSeconds(2.5f);
		StartCoroutine(WaveR());
		yield return new WaitForSeconds(2.5f);
		StartCoroutine(Wave());
		yield return new WaitForSeconds(2.5f);
		StartCoroutine(WaveR());
		yield return new WaitForSeconds(2.5f);
		StartCoroutine(Wave());
		yield return new WaitForSeconds(2.5f);
		StartCoroutine(WaveR());
		
		yield return new WaitForSeconds(25);
		audio.Play();
		// Swarm first fires at 0.01 s and then each second, so cancelling after 20 seconds yields
		// about 20 ships.
		InvokeRepeating("Swarm", 0.01f, 1.0f);
		yield return new WaitForSeconds(20);
		CancelInvoke ("Swarm");
		yield return new WaitForSeconds(15);
		audio.Play();
		// Calls near 0.01, 10.01, 20.01 and 30.01 seconds give four spawners before the cancel at
		// 35 seconds.
		InvokeRepeating("Circle", 0.01f, 10.0f);
		yield return new WaitForSeconds(35);
		CancelInvoke ("Circle");
		yield return new WaitForSeconds(15);
		audio.Play();
		InvokeRepeating("Swarm", 0.01f, 1.0f);
	}

	void Update () {
		// Logs the whole seconds since start, every frame.
		int timer = (int)Time.time;
		Debug.Log("Mission Time - "+timer);
		}
		
		void Swarm() {
		// The two-argument Vector3 sets z to 0, and y is drawn between -3.5 and 5.4.
		var shipPosition = new Vector3 (transform.position.x, Random.Range (-3.5f, 5.4f));
		Instantiate (swarmShip, shipPosition, transform.rotation);
		}
		
		/// <summary>
		/// Spawns five waveShips at enemySpawner 0.2 s apart, which takes 0.8 s in all. WaveR does
		/// the same with waveShipR.
		/// </summary>
		IEnumerator Wave() {
		Instantiate (waveShip, enemySpawner.position, transform.rotation);
		yield return new WaitForSeconds (0.2f);
		Instantiate (waveShip, enemySpawner.position, transform.rotation);
		yield return new WaitForSeconds (0.2f);
		Instantiate (waveShip, enemySpawner.position, transform.rotation);
		yield return new WaitForSeconds (0.2f);
		Instantiate (waveShip, enemySpawner.position, transform.rotation);  
		yield return new WaitForSeconds (0.2f);
		Instantiate (waveShip, enemySpawner.position, transform.rotation);
		}
		
		IEnumerator WaveR() {
		Instantiate (waveShipR, enemySpawner.position, transform.rotation);
		yield return new WaitForSeconds (0.2f);
		Instantiate (waveShipR, enemySpawner.position, transform.rotation);
		yield return new WaitForSeconds (0.2f);
		Instantiate (waveShipR, enemySpawner.position, transform.rotation);
		yield return new WaitForSeconds (0.2f);
		Instantiate (waveShipR, enemySpawner.position, transform.rotation);  
		yield return new WaitForSeconds (0.2f);
		Instantiate (waveShipR, enemySpawner.position, transform.rotation);
		}
		
		void Circle() {
		var spawnerPosition = new Vector3 (transform.position.x, Random.Range (-3.5f, 5.4f));
		Instantiate (circleSpawner, spawnerPosition, transform.rotation);
		}
}
