/*
 * Moves the enemy left at one unit per second while it bobs up and down with a random amplitude.
 * Each frame it also pitches about X toward the object tagged Top.
 */
using UnityEngine;

public class waveEnemyMove : MonoBehaviour 
{
	public GameObject targetTop;
	public GameObject targetBottom;
	
	public float Roll = 500f;
	public float opRoll = -500f;
	
	public int waveVelocity;
	public float amplitude;
	public float omega = 0.5f;
	public float index;
	public float yPos;
	
	public void Start () 
	{
		waveVelocity = 1;
		amplitude = Random.Range(-2.0f,2.0f);
	}
	
	public void Update () 
	{
	targetTop = GameObject.FindWithTag("Top");
	
	Transform localTargetTop = targetTop.transform;
	
	index += Time.deltaTime;
        	// Summed over frames, the height follows (amplitude/omega)·sin(0.5·t), a period of
        	// about 12.6 s; a negative amplitude starts the motion downward.
        	yPos = amplitude * Mathf.Cos(omega * index) *Time.deltaTime;
		
		transform.Translate(-waveVelocity * Time.deltaTime, yPos, 0, Space.World);
	
	if(transform.position.x < -8.5f){
	 Destroy(gameObject);}
	 
	 	Vector3 newRotation = Quaternion.LookRotation(localTargetTop.position - transform.position).eulerAngles;
 		 newRotation.y = 0;
 		 newRotation.z = 0;
 	// At 60 fps, deltaTime·Roll is about 8.3, which Slerp clamps to 1, so the turn completes in
 	// one frame.
 	transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(newRotation), Time.deltaTime * Roll);
	
	}
	
	public void OnTriggerEnter(Collider other){
	
	
	if(other.transform.tag == "EnemyDeath"){
	 Destroy(gameObject);}

}

}
