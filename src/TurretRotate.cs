/*
 * Each frame, looks up an object tagged Player, PlayerF or PlayerB, in that order. When one
 * exists, turns this object about the z axis only, along the line from the target through itself.
 */
using System;
using UnityEngine;



    [Serializable]
    public class TurretRotate : MonoBehaviour
    {
        public GameObject    target = null;
		
		public void                                             Update ()
		{
		    target = GameObject.FindWithTag("Player") ?? GameObject.FindWithTag("PlayerF") ?? GameObject.FindWithTag("PlayerB");
		    
		    if (target != null)  {
			
			Fire();
			
		    }
		}
		
		
		public void                                             Fire()
		{
			
			target = GameObject.FindWithTag("Player") ?? GameObject.FindWithTag("PlayerF") ?? GameObject.FindWithTag("PlayerB");
		    
		    Transform targetTransform = this.target.transform;
			// Only the z and w parts of this look rotation are kept, so the turret spins in the xy
			// plane.
			Quaternion rotation = Quaternion.LookRotation(transform.position - targetTransform.position, Vector3.forward);
			rotation.y = 0;
			rotation.x = 0;
			transform.rotation = rotation;
		}
    }
