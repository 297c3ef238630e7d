/*
 * Drifts the object left one unit per second and destroys it past x = -21.
 */
using UnityEngine;

public class NebulaMove : MonoBehaviour
{
	
	public void Start () 
	{
		
	}
	
	public void Update () 
	{
	transform.Translate(-Time.deltaTime, 0, 0);
	
	if(transform.position.x < -21.0f){
	 Destroy(gameObject);}
	
	
	}
	
}
