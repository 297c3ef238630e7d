/*
 * Each frame picks a player ship to chase and moves straight toward it at speed units per second.
 * It also slerps its heading toward a rotation built from the ship-minus-target direction.
 */
using UnityEngine;

public class CapitalShipMove : MonoBehaviour {
	public GameObject target;
	public float speed;
	public float distanceToTarget;
	public float damping = 1;
	
	
	void Update () {
		// The assignment inside the condition stores the Player search and tests it. Failing that,
		// PlayerF is tried, then PlayerB.
		if (target = GameObject.FindWithTag ("Player"))
		target = GameObject.FindWithTag("Player");
		else target = GameObject.FindWithTag ("PlayerF");
		if (!target)
		target = GameObject.FindWithTag("PlayerB");
		
		distanceToTarget = Vector3.Distance(target.transform.position, transform.position);
		float step = speed * Time.deltaTime;
        Quaternion rotation = Quaternion.LookRotation(transform.position - target.transform.position);
        // Zeroing the raw quaternion x and z parts keeps only y and w, which is a turn about the
        // vertical axis.
        rotation.z = 0;
        rotation.x = 0;
		transform.position = Vector3.MoveTowards(transform.position, target.transform.position, step);
        transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);
	}
}
