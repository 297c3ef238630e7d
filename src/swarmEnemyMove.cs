/*
 * Moves the enemy left at a random speed between 0.5 and 7 units per second, chosen in Start. It
 * is destroyed past x = -8.5 or when it touches EnemyDeath.
 */
using UnityEngine;

public class swarmEnemyMove : MonoBehaviour 
{
	
	public Vector3 swarmVelocity;
	
	public void Start () 
	{
		swarmVelocity = new Vector3(Random.Range(0.5f, 7f),0, 0);
	}
	
	public void Update () 
	{
	transform.Translate(-swarmVelocity.x * Time.deltaTime, 0, swarmVelocity.y * Time.deltaTime, Space.World);
	
	if(transform.position.x < -8.5f){
	 Destroy(gameObject);}
	
	}
	
	public void OnTriggerEnter(Collider other){
	
	
	if(other.transform.tag == "EnemyDeath"){
	 Destroy(gameObject);}

}

}
