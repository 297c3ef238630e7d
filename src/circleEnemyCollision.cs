/*
 * Gives an enemy hit points that projectiles wear down, with each projectile identified by its
 * tag. Each weapon subtracts its class's static damage, while a Missile subtracts 1. The killing
 * hit spawns the explosion, destroys that projectile, may drop a power-up, destroys Holder and
 * adds points to the score on all three LivesKeeper classes. Touching a player instead explodes,
 * starts that player's Health(30) coroutine and destroys Holder, whatever health remains.
 */
using System;
using UnityEngine;



    [Serializable]
    public class circleEnemyCollision : MonoBehaviour
    {
        public ParticleSystem Explosion;
		/// <summary>
		/// Added once per kill to each of LivesKeeper, LivesKeeperB and LivesKeeperF, so with the
		/// default each of the three totals rises by 200.
		/// </summary>
		public int points = 200;
		public Transform PowerUp;
		public GameObject Holder;
        /// <summary>
        /// Starting hit points; with the default 5, five Missile hits kill it, the fifth taking
        /// health from 1 to 0.
        /// </summary>
        public int health = 5;
		
		
		void                       OnTriggerEnter (Collider col) 
    	{
        	if (col.gameObject.tag == "Laser")
        	{
        	    // A projectile that does not finish the enemy is not destroyed here; only the
        	    // killing hit destroys col.gameObject.
        	    health -= LaserBoltMove.damage;
			    
			// The test is at or below zero, so overshooting damage still kills: 3 damage at 2
			// health leaves -1.
			if (health <= 0) {
			    UnityEngine.Object.Instantiate(Explosion, 
			                     transform.position, 
			                     transform.rotation);
			    UnityEngine.Object.Destroy(col.gameObject);
			    Drop();
			    UnityEngine.Object.Destroy(Holder);
			    LivesKeeper.score = LivesKeeper.score + points;
			    LivesKeeperB.score = LivesKeeperB.score + points;
			    LivesKeeperF.score = LivesKeeperF.score + points;
			    }
			    
			}
			
			if (col.gameObject.tag == "Plasma")
        	{
        	    health -= PlasmaMove.damage;
			    
			if (health <= 0) {
			    UnityEngine.Object.Instantiate(Explosion, 
			                     transform.position, 
			                     transform.rotation);
			    UnityEngine.Object.Destroy(col.gameObject);
			    Drop();
			    UnityEngine.Object.Destroy(Holder);
			    LivesKeeper.score = LivesKeeper.score + points;
			    LivesKeeperB.score = LivesKeeperB.score + points;
			    LivesKeeperF.score = LivesKeeperF.score + points;
			    }
			    
			}
			
			if (col.gameObject.tag == "Magma")
        	{
        	    health -= MagmaMove.damage;
			    
			if (health <= 0) {
			    UnityEngine.Object.Instantiate(Explosion, 
			                     transform.position, 
			                     transform.rotation);
			    UnityEngine.Object.Destroy(col.gameObject);
			    Drop();
			    UnityEngine.Object.Destroy(Holder);
			    LivesKeeper.score = LivesKeeper.score + points;
			    LivesKeeperB.score = LivesKeeperB.score + points;
			    LivesKeeperF.score = LivesKeeperF.score + points;
			    }
			    
			}
			
			if (col.gameObject.tag == "LaserStream")
        	{
        	    health -= LaserStreamMove.damage;
			    
			if (health <= 0) {
			    UnityEngine.Object.Instantiate(Explosion, 
			                     transform.position, 
			                     transform.rotation);
			    UnityEngine.Object.Destroy(col.gameObject);
			    Drop();
			    UnityEngine.Object.Destroy(Holder);
			    LivesKeeper.score = LivesKeeper.score + points;
			    LivesKeeperB.score = LivesKeeperB.score + points;
			    LivesKeeperF.score = LivesKeeperF.score + points;
			    }
			    
			}
			
			if (col.gameObject.tag == "Missile")
        	{
			    // Missiles use a fixed 1 instead of a static damage value.
			    health--;
			    
			if (health <= 0) {
			    UnityEngine.Object.Instantiate(Explosion, 
			                     transform.position, 
			                     transform.rotation);
			    UnityEngine.Object.Destroy(col.gameObject);
			    Drop();
			    UnityEngine.Object.Destroy(Holder);
			    LivesKeeper.score = LivesKeeper.score + points;
			    LivesKeeperB.score = LivesKeeperB.score + points;
			    LivesKeeperF.score = LivesKeeperF.score + points;
			    }
			    
			}
			
			if (col.gameObject.tag == "TurretBolt")
        	{
        	    health -= TurretBoltMove.damage;
			    
			if (health <= 0) {
			    UnityEngine.Object.Instantiate(Explosion, 
			                     transform.position, 
			                     transform.rotation);
			    UnityEngine.Object.Destroy(col.gameObject);
			    Drop();
			    UnityEngine.Object.Destroy(Holder);
			    LivesKeeper.score = LivesKeeper.score + points;
			    LivesKeeperF.score = LivesKeeperF.score + points;
			    // The three scores are added in a different order here, with the same result.
			    LivesKeeperB.score = LivesKeeperB.score + points;
			    }
			    
			}

			if (col.gameObject.tag == "Player")
    	    {
			    UnityEngine.Object.Instantiate(Explosion, 
			                     transform.position, 
			                     transform.rotation);
			                     
			     // The player's Health coroutine is started with 30. This path awards no points
			     // and does not call Drop.
			     GameObject.FindWithTag("Player").GetComponent<HealthC>().StartCoroutine(GameObject.FindWithTag("Player").GetComponent<HealthC>().Health(30));
				 UnityEngine.Object.Destroy(Holder);
			}
			
			if (col.gameObject.tag == "PlayerF")
    	    {
			    UnityEngine.Object.Instantiate(Explosion, 
			                     transform.position, 
			                     transform.rotation);
			                     
			     GameObject.FindWithTag("PlayerF").GetComponent<HealthF>().StartCoroutine(GameObject.FindWithTag("PlayerF").GetComponent<HealthF>().Health(30));
				 UnityEngine.Object.Destroy(Holder);
			}
			
				if (col.gameObject.tag == "PlayerB")
    	    {
			    UnityEngine.Object.Instantiate(Explosion, 
			                     transform.position, 
			                     transform.rotation);
			                     
			     GameObject.FindWithTag("PlayerB").GetComponent<HealthB>().StartCoroutine(GameObject.FindWithTag("PlayerB").GetComponent<HealthB>().Health(30));
				 UnityEngine.Object.Destroy(Holder);
			}
		}
		
		/// <summary>
		/// The integer Range excludes its upper bound, so x is 0 to 9. Only 0, 1 and 2 spawn
		/// PowerUp, a 3 in 10 chance per kill.
		/// </summary>
		public void Drop()
		{
			int x = UnityEngine.Random.Range(0,10);
				
			if(x < 3)
			UnityEngine.Object.Instantiate(PowerUp, transform.position, transform.rotation);
		}
    }
