using UnityEngine;

/// <summary>
/// The player's gun bolt (tag Laser): flies along its own y axis at speed and is removed once it
/// leaves the square from -10 to 10. Enemies subtract the shared damage, which the controllers raise.
/// </summary>
public class LaserBoltMove : MonoBehaviour
{
	public static int damage = 1;
	public float speed;

	void Update ()
	{
		transform.Translate(0, speed * Time.deltaTime, 0);
		if (transform.position.x > 10 || transform.position.x < -10 || transform.position.y > 10 || transform.position.y < -10)
			Destroy (gameObject);
	}
}
