/*
 * Spins the object about its Y axis at 100 degrees per second.
 */
using UnityEngine;

public class DropperRotate : MonoBehaviour
{
	private float rotateSpeed;
	public void Start ()
	{
		rotateSpeed = 100.0f;
	}
	
	public void Update ()
	{
		transform.Rotate(0, rotateSpeed * Time.deltaTime, 0);
	}
}
