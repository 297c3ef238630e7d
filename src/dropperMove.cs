/*
 * Drops the object straight down at a random speed and destroys it below y = -8.5 or when it
 * touches EnemyDeath.
 */
using UnityEngine;

public class dropperMove : MonoBehaviour 
{
	
	public Vector3 swarmVelocity;
	
	public void Start () 
	{
		// The speed is picked once per object and lies between 0.5 and 2.5 units per second.
		swarmVelocity = new Vector3(0, Random.Range(0.5f, 2.5f), 0);
	}
	
	public void Update () 
	{
	transform.Translate(0, -swarmVelocity.y * Time.deltaTime, 0, Space.World);
	
	if(transform.position.y < -8.5f){
	 Destroy(gameObject);}
	
	}
	
	public void OnTriggerEnter(Collider other){
	
	
	if(other.transform.tag == "EnemyDeath"){
	 Destroy(gameObject);}

}

}
