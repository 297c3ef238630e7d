/*
 * Handles trigger hits on a wave enemy. Each weapon tag subtracts its static damage, and Missile
 * subtracts 1. At zero health the enemy explodes, removes the projectile, may drop a power-up,
 * destroys itself and adds points to the three LivesKeeper scores. When a player tag touches the
 * enemy, the enemy explodes, starts that player's Health(30) coroutine and is destroyed with no
 * score.
 */
using UnityEngine;

public class waveEnemyCollision : MonoBehaviour 
{
	public ParticleSystem Explosion;
	public Transform PowerUp;
	
	public int points = 100;
	/// <summary>
	/// Three health means a 1-damage weapon needs three hits (3 to 2 to 1 to 0), and the kill comes
	/// on the third.
	/// </summary>
	public int health = 3;
	
	public void OnTriggerEnter (Collider col) 
	{
		if(col.gameObject.tag == "Laser")
		{
			health -= LaserBoltMove.damage;
			if(health <=0)
			{
				Instantiate(Explosion, transform.position, transform.rotation);
				// Only the killing hit removes the projectile in this method.
				Destroy (col.gameObject);
				Drop();
				// Destroy takes effect at the end of the frame, so the score lines after it still
				// execute.
				Destroy(gameObject);
			
				LivesKeeper.score += points;
				LivesKeeperF.score += points;
				LivesKeeperB.score += points;
			}
		}
		
		if(col.gameObject.tag == "Plasma")
		{
			health -= PlasmaMove.damage;
			if(health <=0)
			{
				Instantiate(Explosion, transform.position, transform.rotation);
				Destroy (col.gameObject);
				Drop();
				Destroy(gameObject);
			
				LivesKeeper.score += points;
				LivesKeeperF.score += points;
				LivesKeeperB.score += points;
			}
		}
		
		if(col.gameObject.tag == "Magma")
		{
			health -= MagmaMove.damage;
			if(health <=0)
			{
				Instantiate(Explosion, transform.position, transform.rotation);
				Destroy (col.gameObject);
				Drop();
				Destroy(gameObject);
			
				LivesKeeper.score += points;
				LivesKeeperF.score += points;
				LivesKeeperB.score += points;
			}
		}
		
		if(col.gameObject.tag == "LaserStream")
		{
			health -= LaserStreamMove.damage;
			if(health <=0)
			{
				Instantiate(Explosion, transform.position, transform.rotation);
				Destroy (col.gameObject);
				Drop();
				Destroy(gameObject);
			
				LivesKeeper.score += points;
				LivesKeeperF.score += points;
				LivesKeeperB.score += points;
			}
		}
		
		if(col.gameObject.tag == "Missile")
		{
			health -= 1;
			if(health <=0)
			{
				Instantiate(Explosion, transform.position, transform.rotation);
				Destroy (col.gameObject);
				Drop();
				Destroy(gameObject);
				
				LivesKeeper.score += points;
				LivesKeeperF.score += points;
				LivesKeeperB.score += points;
			}
		}
		
		if(col.gameObject.tag == "TurretBolt")
		{
			health -= TurretBoltMove.damage;
			if(health <=0)
			{
				Instantiate(Explosion, transform.position, transform.rotation);
				Destroy (col.gameObject);
				Drop();
				Destroy(gameObject);
				
				LivesKeeper.score += points;
				LivesKeeperF.score += points;
				LivesKeeperB.score += points;
			}
		}
		
		if(col.gameObject.tag == "Player")
		{
			Instantiate(Explosion, transform.position, transform.rotation);
			HealthC playerHealth = GameObject.FindWithTag("Player").GetComponent<HealthC>();
			// The coroutine runs on the player's own component, so it keeps going after this enemy
			// is destroyed.
			playerHealth.StartCoroutine(playerHealth.Health(30));
			Destroy (gameObject);
		}
		
		if(col.gameObject.tag == "PlayerF")
		{
			Instantiate(Explosion, transform.position, transform.rotation);
			HealthF playerHealthF = GameObject.FindWithTag("PlayerF").GetComponent<HealthF>();
			playerHealthF.StartCoroutine(playerHealthF.Health(30));
			Destroy (gameObject);
		}
		
		if(col.gameObject.tag == "PlayerB")
		{
			Instantiate(Explosion, transform.position, transform.rotation);
			HealthB playerHealthB = GameObject.FindWithTag("PlayerB").GetComponent<HealthB>();
			playerHealthB.StartCoroutine(playerHealthB.Health(30));
			Destroy (gameObject);
		}
	}
	
	public void Drop()
	{
	
		// Integer Random.Range yields 0 to 19, so the values 0, 1 and 2 give a drop chance of 3 in
		// 20 (15%).
		if(Random.Range(0,20) < 3)
		Instantiate(PowerUp, transform.position, transform.rotation);
	}
}
