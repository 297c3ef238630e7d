/*
 * Turns the object by joystick input. Update adds the stick axes, scaled by frame time and RSpeed,
 * to two clamped angles, then eases the rotation toward the starting rotation turned by those
 * angles. Awake finds the joystick, and Start stores the starting rotation.
 */
using UnityEngine;

[System.Serializable]
  public class ShipRotation : MonoBehaviour {


	public EasyJoystick shipJoystick;
    public float sensitivityX = 15f;
	public float sensitivityY = 15f;
	
	public float minimumX = -45F;
	public float maximumX = 45F;
	
	/// <summary>
	/// Both default to zero, so rotationY clamps to zero unless they are set in the inspector.
	/// </summary>
	public float minimumY;
	public float maximumY;
	
	public float rotationX = 0F;
	public float rotationY = 0F;
	public float RSpeed = 100f;
	public float dampSpeed = 0.5f;
	
	public Quaternion originalRotation;
	public Quaternion qTo;
	
	public void Awake() {
		shipJoystick = GameObject.Find("ShipJoystick").GetComponent<EasyJoystick>();
	}
	
	public void Update ()
	{
		rotationX += shipJoystick.JoystickAxis.x * Time.deltaTime* RSpeed;
		rotationY += shipJoystick.JoystickAxis.y * Time.deltaTime* RSpeed;
		rotationX = ClampAngle (rotationX, minimumX, maximumX);
		rotationY = ClampAngle (rotationY, minimumY, maximumY);
		
		Quaternion xQuaternion = Quaternion.AngleAxis (-rotationX, Vector3.up);
		Quaternion yQuaternion = Quaternion.AngleAxis (-rotationY, Vector3.left);
		
		// The reset comes after yQuaternion is built, so this frame still tilts and the next frame
		// starts from zero.
		if (shipJoystick.JoystickAxis.y == 0)
			rotationY = 0f;
		
		qTo = originalRotation * xQuaternion * yQuaternion;
		transform.rotation = Quaternion.Slerp (transform.rotation, qTo, 1 * Time.deltaTime);
	}
	
	public void Start ()
	{
		originalRotation = transform.rotation;
		qTo = transform.rotation;
		
	}
	
	public static float ClampAngle (float angle, float min, float max)
	{
		if (angle < -360F)
			angle += 360F;
		// This wraps only once, so 370 becomes 10 before the clamp.
		if (angle > 360F)
			angle -= 360F;
		return Mathf.Clamp (angle, min, max);
	}
}
