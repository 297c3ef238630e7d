/*
 * Aims a cannon about the z axis at the object tagged Player, PlayerF or PlayerB while that player
 * is inside this object's trigger. It fires a projectile from the muzzle every two to five seconds
 * while the player is in view. OnTriggerStay turns the cannon and sets inView, and OnTriggerExit
 * clears it. Update fires once Time.time reaches nextFireTime.
 */
using System;
using UnityEngine;



    [Serializable]
    public class SwarmTurretRotate : MonoBehaviour
    {
        public GameObject target = null;
		public bool inView = false;
		public Transform cannon;
		public Transform muzzle;
		public Transform projectile;
		/// <summary>
		/// Whole-second time from which Update may fire again; Shoot sets it after each shot.
		/// </summary>
		public int nextFireTime;
		private int reloadTime;
		
		
		// Update is called once per frame
		public void                                             Update ()
		{
		    target = GameObject.FindWithTag("Player") ?? GameObject.FindWithTag("PlayerF") ?? GameObject.FindWithTag("PlayerB");
		    
		    if (Time.time >= nextFireTime && inView == true)
		       	{
	    	   	Shoot();
		       	}
		    
		}
		
		void OnTriggerStay(Collider other)
		{
			if (other.gameObject.tag == "Player" || 
			    other.gameObject.tag == "PlayerF" ||
			    other.gameObject.tag == "PlayerB")
			{
				Follow();
				inView = true;
			}
		}
		
		/// <summary>
		/// Any collider leaving the trigger clears the target and inView, whatever its tag.
		/// </summary>
		void OnTriggerExit()
		{
			target = null;
			inView = false;
		}
		
		public void                                             Follow()
		{
		    target = GameObject.FindWithTag("Player") ?? GameObject.FindWithTag("PlayerF") ?? GameObject.FindWithTag("PlayerB");
		    
		    Transform targetTransform = this.target.transform;
			// The vector points from the target to the cannon; zeroing x and y leaves only the z
			// and w parts, so the cannon turns only about the z axis.
			Quaternion rotation = Quaternion.LookRotation(cannon.position - targetTransform.position, Vector3.forward);
			rotation.y = 0;
			rotation.x = 0;
			cannon.rotation = rotation;
		}
		
		   public virtual void                                 Shoot ()
		{
		       	// The integer Range excludes its upper bound, so the reload is 2, 3, 4 or 5
		       	// seconds.
		       	reloadTime = UnityEngine.Random.Range(2, 6);
			    // The cast drops the fraction: at Time.time 7.6 with reloadTime 3, the next shot
			    // is allowed from 10 rather than 10.6.
			    nextFireTime = (int)(Time.time + reloadTime);	
				UnityEngine.Object.Instantiate(projectile, muzzle.position, muzzle.rotation);
		}
    }
