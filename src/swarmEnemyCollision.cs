/*
 * Handles trigger hits on a swarm enemy. The Laser, Plasma, Magma, LaserStream and TurretBolt tags
 * subtract that weapon's static damage, and Missile subtracts 1. At zero health the enemy
 * explodes, removes the projectile, may drop a power-up, destroys Holder and adds points to all
 * three LivesKeeper scores. When a player tag touches the enemy, that player's Health(30)
 * coroutine starts and Holder is destroyed with no score.
 */
using UnityEngine;

public class swarmEnemyCollision : MonoBehaviour 
{
	public ParticleSystem Explosion;
	public Transform PowerUp;
	public GameObject Holder;
	
	/// <summary>
	/// With health 1, any hit that deals at least 1 damage kills on the first contact.
	/// </summary>
	public int points = 50;
	public int health = 1;
	
	public void OnTriggerEnter (Collider col) 
	{
		if(col.gameObject.tag == "Laser")
		{
			health -= LaserBoltMove.damage;
			if(health <=0)
			{
				Instantiate(Explosion, transform.position, transform.rotation);
				// This method destroys the projectile only on the killing hit.
				Destroy (col.gameObject);
				Drop();
				// Holder is destroyed rather than this object. Destroy takes effect at the end of
				// the frame, so the score updates below still run.
				Destroy(Holder);
			
			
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
				Destroy(Holder);
			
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
				Destroy(Holder);
			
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
				Destroy(Holder);
			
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
				Destroy(Holder);
				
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
				Destroy(Holder);
				
				LivesKeeper.score += points;
				LivesKeeperF.score += points;
				LivesKeeperB.score += points;
			}
		}
		
		if(col.gameObject.tag == "Player")
		{
			Instantiate(Explosion, transform.position, transform.rotation);
			// The player is found by tag, not taken from col.
			HealthC playerHealth = GameObject.FindWithTag("Player").GetComponent<HealthC>();
			playerHealth.StartCoroutine(playerHealth.Health(30));
			Destroy (Holder);
		}
		
		if(col.gameObject.tag == "PlayerF")
		{
			Instantiate(Explosion, transform.position, transform.rotation);
			HealthF playerHealthF = GameObject.FindWithTag("PlayerF").GetComponent<HealthF>();
			playerHealthF.StartCoroutine(playerHealthF.Health(30));
			Destroy (Holder);
		}
		
		if(col.gameObject.tag == "PlayerB")
		{
			Instantiate(Explosion, transform.position, transform.rotation);
			HealthB playerHealthB = GameObject.FindWithTag("PlayerB").GetComponent<HealthB>();
			playerHealthB.StartCoroutine(playerHealthB.Health(30));
			Destroy (Holder);
		}
	}
	
	public void Drop()
	{
	
		// With integer arguments the upper bound is excluded, so the values 0 to 49 give a drop
		// chance of 3 in 50 (6%).
		if(Random.Range(0,50) < 3)
		Instantiate(PowerUp, transform.position, transform.rotation);
	}
}
