/*
 * Orbits mainBody at 50 degrees per second around the world-space left axis.
 */
using UnityEngine;

public class RotateAroundProjectile : MonoBehaviour
{
	public Transform mainBody;
	void Update ()
	{
		transform.RotateAround (mainBody.position,Vector3.left,50*Time.deltaTime);
	}
}
