/*
 * Moves a projectile toward negative world x at speed units per second and removes it once it
 * leaves the square from -10 to 10 on x and y. On touching a shield or player, it applies a hit
 * through that target's component and destroys Bolt. Hits are handled only while at least one
 * static canDamage flag on HealthF, HealthC or HealthB is true, and each true flag handles the
 * contact once more.
 */
using System;
using UnityEngine;



    [Serializable]
    public class WaveProjectileMove : MonoBehaviour
    {
        /// <summary>
        /// Each hit destroys this assigned object, not gameObject.
        /// </summary>
        public GameObject Bolt;
		public float speed;
		
		void               	Awake ()
		{
		    
		}
		
		void Update()
		{
		    // A positive speed moves left along world x, whatever the object's own rotation.
		    transform.Translate(-speed * Time.deltaTime, 0, 0, Space.World);
			
		    // Each bound is tested on its own, so the projectile is removed as soon as either
		    // coordinate passes 10 in either direction.
		    if (transform.position.y > 10)
			UnityEngine.Object.Destroy(gameObject);
			
		    if (transform.position.y < -10)
			UnityEngine.Object.Destroy(gameObject);
			
		    if (transform.position.x > 10)
			UnityEngine.Object.Destroy(gameObject);
			
		    if (transform.position.x < -10)
			UnityEngine.Object.Destroy(gameObject);
		}
		
		/// <summary>
		/// The three blocks match except for the flag that gates them. With two or three flags
		/// true, one contact is handled that many times; with all three true, a Player hit starts
		/// Health(1) three times and a shield has Shield() called three times.
		/// </summary>
		void OnTriggerEnter (Collider col) 
    	{
			if (HealthF.canDamage == true)
        	{
            	// The shield is fetched again by tag, not taken from col. If several objects share
            	// the tag, the one FindWithTag returns gets the call, which may not be the one
            	// hit.
            	if (col.gameObject.tag == "Shield")
            	{
			        GameObject.FindWithTag("Shield").GetComponent<ShieldHealth>().Shield();
				    UnityEngine.Object.Destroy(Bolt);
			    }
			
			    if (col.gameObject.tag == "ShieldF")
            	{
			        GameObject.FindWithTag("ShieldF").GetComponent<ShieldHealthF>().Shield();
				    UnityEngine.Object.Destroy(Bolt);
			    }
			
				if (col.gameObject.tag == "ShieldB")
            	{
			        GameObject.FindWithTag("ShieldB").GetComponent<ShieldHealthB>().Shield();
				    UnityEngine.Object.Destroy(Bolt);
			    }
			
			    if (col.gameObject.tag == "Player")
    	    	{
			        // Health(1) is started as a coroutine on the HealthC component itself, so it
			        // runs on that player's object and passes a damage amount of 1.
			        GameObject.FindWithTag("Player").GetComponent<HealthC>().StartCoroutine(GameObject.FindWithTag("Player").GetComponent<HealthC>().Health(1));
			        UnityEngine.Object.Destroy(Bolt);
			    }
			
			    if (col.gameObject.tag == "PlayerF")
    	    	{
			        // Same pattern for PlayerF using HealthF.
			        GameObject.FindWithTag("PlayerF").GetComponent<HealthF>().StartCoroutine(GameObject.FindWithTag("PlayerF").GetComponent<HealthF>().Health(1));
			        UnityEngine.Object.Destroy(Bolt);
			    }
			
			    if (col.gameObject.tag == "PlayerB")
    	    	{
			        // Same pattern for PlayerB using HealthB.
			        GameObject.FindWithTag("PlayerB").GetComponent<HealthB>().StartCoroutine(GameObject.FindWithTag("PlayerB").GetComponent<HealthB>().Health(1));
			        UnityEngine.Object.Destroy(Bolt);
			    }
			}
			
			// This gate repeats the checks above while HealthC allows damage.
			if (HealthC.canDamage == true)
        	{
            	if (col.gameObject.tag == "Shield")
            	{
			        GameObject.FindWithTag("Shield").GetComponent<ShieldHealth>().Shield();
				    UnityEngine.Object.Destroy(Bolt);
			    }
			
			    if (col.gameObject.tag == "ShieldF")
            	{
			        GameObject.FindWithTag("ShieldF").GetComponent<ShieldHealthF>().Shield();
				    UnityEngine.Object.Destroy(Bolt);
			    }
			
				if (col.gameObject.tag == "ShieldB")
            	{
			        GameObject.FindWithTag("ShieldB").GetComponent<ShieldHealthB>().Shield();
				    UnityEngine.Object.Destroy(Bolt);
			    }
			
			    if (col.gameObject.tag == "Player")
    	    	{
			        GameObject.FindWithTag("Player").GetComponent<HealthC>().StartCoroutine(GameObject.FindWithTag("Player").GetComponent<HealthC>().Health(1));
			        UnityEngine.Object.Destroy(Bolt);
			    }
			
			    if (col.gameObject.tag == "PlayerF")
    	    	{
			        GameObject.FindWithTag("PlayerF").GetComponent<HealthF>().StartCoroutine(GameObject.FindWithTag("PlayerF").GetComponent<HealthF>().Health(1));
			        UnityEngine.Object.Destroy(Bolt);
			    }
			
			    if (col.gameObject.tag == "PlayerB")
    	    	{
			        GameObject.FindWithTag("PlayerB").GetComponent<HealthB>().StartCoroutine(GameObject.FindWithTag("PlayerB").GetComponent<HealthB>().Health(1));
			        UnityEngine.Object.Destroy(Bolt);
			    }
			}
			
			// This gate repeats the checks while HealthB allows damage.
			if (HealthB.canDamage == true)
        	{
            	if (col.gameObject.tag == "Shield")
            	{
			        GameObject.FindWithTag("Shield").GetComponent<ShieldHealth>().Shield();
				    UnityEngine.Object.Destroy(Bolt);
			    }
			
			    if (col.gameObject.tag == "ShieldF")
            	{
			        GameObject.FindWithTag("ShieldF").GetComponent<ShieldHealthF>().Shield();
				    UnityEngine.Object.Destroy(Bolt);
			    }
			
				if (col.gameObject.tag == "ShieldB")
            	{
			        GameObject.FindWithTag("ShieldB").GetComponent<ShieldHealthB>().Shield();
				    UnityEngine.Object.Destroy(Bolt);
			    }
			
			    if (col.gameObject.tag == "Player")
    	    	{
			        GameObject.FindWithTag("Player").GetComponent<HealthC>().StartCoroutine(GameObject.FindWithTag("Player").GetComponent<HealthC>().Health(1));
			        UnityEngine.Object.Destroy(Bolt);
			    }
			
			    if (col.gameObject.tag == "PlayerF")
    	    	{
			        GameObject.FindWithTag("PlayerF").GetComponent<HealthF>().StartCoroutine(GameObject.FindWithTag("PlayerF").GetComponent<HealthF>().Health(1));
			        UnityEngine.Object.Destroy(Bolt);
			    }
			
			    if (col.gameObject.tag == "PlayerB")
    	    	{
			        GameObject.FindWithTag("PlayerB").GetComponent<HealthB>().StartCoroutine(GameObject.FindWithTag("PlayerB").GetComponent<HealthB>().Health(1));
			        UnityEngine.Object.Destroy(Bolt);
			    }
			}
		}
		

    }
