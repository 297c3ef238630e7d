/*
 * Moves the object toward negative x at a random speed of 0.5 to 2.5 units per second. It is
 * destroyed past x = -9.5 or when it touches an EnemyDeath-tagged collider.
 */
using System;
using UnityEngine;



    [Serializable]
    public class asteroidMove : MonoBehaviour
    {
        public Vector3                         swarmVelocity;
		
		void                                             Start ()
    {
        swarmVelocity = new Vector3 (UnityEngine.Random.Range(0.5f, 2.5f), 0, 0);
		}
		
		void Update()
		{
		    // The z step uses swarmVelocity.y, which Start sets to 0.
		    transform.Translate(-swarmVelocity.x * Time.deltaTime, 
		                        0, 
		                        swarmVelocity.y * Time.deltaTime,
		                        Space.World);
		    
		   
		    
		    if (transform.position.x < -9.5)
			UnityEngine.Object.Destroy(gameObject);
		}
		
		void OnTriggerEnter (Collider other) 
    	{
	    	if (other.transform.tag == "EnemyDeath")
    	    	UnityEngine.Object.Destroy(gameObject);
		}
    }
