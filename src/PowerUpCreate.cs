/*
 * Spawns a powerUp prefab at this object's x and a random height every 10 s, starting 60 s after
 * Start.
 */
using UnityEngine;

public class PowerUpCreate : MonoBehaviour {
	
	public Transform powerUp;
	
	public void Start() {
		InvokeRepeating("powerUpCreate", 60, 10);
		}
	
	public void powerUpCreate() { 
		Vector3 powerPosition = transform.position;
		// The two-argument Vector3 sets z to 0, and y lies between -3.5 and 5.4.
		powerPosition = new Vector3(powerPosition.x, Random.Range (-3.5f, 5.4f));
	
		Instantiate(powerUp, powerPosition, transform.rotation);
}
}
