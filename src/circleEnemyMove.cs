/*
 * Orbits the ship on a unit circle around its parent at one radian per second, offset by phase,
 * and destroys it past x = -9.5 or when it touches EnemyDeath.
 */
using UnityEngine;

public class circleEnemyMove : MonoBehaviour {
	
	public float phase;
	
	public void Update () {
	
	transform.localPosition = new Vector3(Mathf.Cos(Time.time + phase), Mathf.Sin(Time.time + phase), 0);
	
	
	if(transform.position.x < -9.5f){
	 Destroy(gameObject);}
	
	}
	
	public void OnTriggerEnter(Collider other){
	
	
	if(other.transform.tag == "EnemyDeath"){
	 Destroy(gameObject);}

}
	
}
