/*
 * Drives an enemy along world x at a speed picked once in Start, and removes it past x = 10 or
 * when it enters an EnemyDeath trigger.
 */
using UnityEngine;

public class RswarmEnemyMove : MonoBehaviour 
{
	public Vector3 swarmVelocity;
	void Start()
	{
		// Speed falls between 0.5 and 7 units per second.
		swarmVelocity = new Vector3(Random.Range(0.5f, 7f), 0f, 0f);
	}

	void Update() 
	{
		transform.Translate(swarmVelocity.x*Time.deltaTime, 0, swarmVelocity.y*Time.deltaTime, Space.World);
		if(transform.position.x > 10)
			Destroy (gameObject);
	}
	void OnTriggerEnter(Collider other)
	{
		if(other.transform.tag=="EnemyDeath")
			Destroy (gameObject);
	}
}
