using UnityEngine;

public class DropperRotate : MonoBehaviour
{
	private float rotateSpeedy;
	public void Start ()
	{
		rotateSpeedy = 100.0f;
	}
	
	public void Update ()
	{
		// 100 degrees/s about local y: one turn about every 3.6 s.
		transform.Rotate(0, rotateSpeedy * Time.deltaTime, 0);
	}
}
