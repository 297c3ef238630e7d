/*
 * Spawns the projectile at gunHolder's position and rotation at start, then every eight seconds.
 */
using System;
using UnityEngine;



    [Serializable]
    public class WaveEnemyShoot : MonoBehaviour
    {
        

	public Transform gunHolder;
	public Transform projectile;
	
	
	void                                             	Start ()
    {
		// Fire is invoked by name, so renaming it stops the repeats.
		InvokeRepeating("Fire", 0, 8f);
	}

	public void                                             Fire ()
	{

			UnityEngine.Object.Instantiate(projectile, gunHolder.position, gunHolder.rotation);
		
	}
    }
