/*
 * A pickup entered by an object tagged Player, PlayerF or PlayerB spawns an effect, destroys
 * itself and raises powerUp on all three LivesKeeper classes together.
 */
using UnityEngine;

public class PowerUp : MonoBehaviour {
	
	public ParticleSystem powerUpPickUp;
	
	public void Update () {
	}
	
	/// <summary>
	/// A tag has one value, so at most one branch runs. Destroy is deferred to frame end, so the
	/// counters still update.
	/// </summary>
	public void OnTriggerEnter (Collider col) {
		if (col.gameObject.tag == "Player")
		{
			Instantiate (powerUpPickUp, transform.position, transform.rotation);
			Destroy (gameObject);
			LivesKeeper.powerUp += 1;
			LivesKeeperB.powerUp += 1;
			LivesKeeperF.powerUp += 1;
		}
		if (col.gameObject.tag == "PlayerF")
		{
			Instantiate (powerUpPickUp, transform.position, transform.rotation);
			Destroy (gameObject);
			LivesKeeper.powerUp += 1;
			LivesKeeperB.powerUp += 1;
			LivesKeeperF.powerUp += 1;
		}
		if (col.gameObject.tag == "PlayerB")
		{
			Instantiate (powerUpPickUp, transform.position, transform.rotation);
			Destroy (gameObject);
			LivesKeeper.powerUp += 1;
			LivesKeeperB.powerUp += 1;
			LivesKeeperF.powerUp += 1;
		} 
	}
}
