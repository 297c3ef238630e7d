/*
 * Each frame, slerps the missile's rotation toward a z-axis-only rotation built from its offset to
 * the chosen player ship. The blend step is Time.deltaTime times damping.
 */
using UnityEngine;

public class EnemyMissileTrack : MonoBehaviour {
	public GameObject target;
	public float damping = 1;
	
	
	/// <summary>
	/// Homes on the first player ship found in the order Player, PlayerF, PlayerB.
	/// </summary>
	void Update () {
		target = GameObject.FindWithTag("Player") ?? GameObject.FindWithTag("PlayerF") ?? GameObject.FindWithTag("PlayerB");
		if (target != null)
		Fire();
	}

	public virtual void Fire(){
	// Fire searches again on its own; the null check lives only in Update.
	target = GameObject.FindWithTag("Player") ?? GameObject.FindWithTag("PlayerF") ?? GameObject.FindWithTag("PlayerB");
	Transform targetTransform = target.transform;
        Quaternion rotation = Quaternion.LookRotation(transform.position - targetTransform.position, Vector3.forward);
		rotation.x = 0;
		rotation.y = 0;
        transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);
	
	
	}
}
