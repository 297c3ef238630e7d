/*
 * Destroys this object at once when left of x -8.5, otherwise after timeToEnd seconds.
 */
using UnityEngine;

public class DestroyClone : MonoBehaviour {
	public float timeToEnd;
	
	void Update () {
	if(transform.position.x < -8.5f){
		Destroy(gameObject);
	}else{
		Destroy(gameObject, timeToEnd);
		}
	}
}
