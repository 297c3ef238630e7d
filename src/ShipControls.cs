/*
 * Moves the ship each frame from the on-screen joystick, scaled by static per-axis speed levels,
 * and keeps it inside a fixed box at z 0. When both levels equal the value tested for a game
 * controller present in the scene, that controller's speed label turns red.
 */
using UnityEngine;

public class ShipControls : MonoBehaviour {
	
	public	ParticleSystem EngineFlare1;
	public	ParticleSystem EngineFlare2;
	
	public static int HSpeed = 1;
	public static int VSpeed = 1;
	
	public UILabel speed;
	
	public EasyJoystick shipJoystick;
	
	public void Awake (){
		// Found by object name; a missing ShipJoystick object makes GetComponent throw.
		shipJoystick = GameObject.Find("ShipJoystick").GetComponent<EasyJoystick>();
	}
	
	public void Start (){
	}
	
	
	
	
	public void Update (){
		
		float moveH = shipJoystick.JoystickAxis.x;
        float moveV = shipJoystick.JoystickAxis.y;
		
		// Translate works in local space. With axis 1 and speed 2 at 60 fps, the ship moves about
		// 0.033 units per frame. On the first frame the speed is still 1, because the clamp runs
		// after the move.
		transform.Translate ((moveH * Time.deltaTime * HSpeed), (moveV * Time.deltaTime * VSpeed), 0);
		transform.position = new Vector3 (Mathf.Clamp (transform.position.x, -6.4f, 6.7f), transform.position.y, transform.position.z);
		// Clamps y to -4.69 to 6.75; the two-argument constructor already sets z to 0.
		transform.position = new Vector3 (transform.position.x, Mathf.Clamp (transform.position.y, -4.69f, 6.75f));
		transform.position = new Vector3 (transform.position.x, transform.position.y, 0);
		// The speed levels are clamped to the range 2 to 6, the F controller's cap.
		HSpeed = Mathf.Clamp (HSpeed, 2, 6);
		VSpeed = Mathf.Clamp (VSpeed, 2, 6);
		
		// Each colouring runs only where its controller is in the level.
		if (HSpeed == 6 && VSpeed == 6 && GameObject.FindWithTag ("GameControllerF"))
		{
			GameObject.FindWithTag ("GameControllerF").GetComponent<LivesKeeperF> ().speed.color = Color.red;
		}
		
		// Since both levels stay within 2 to 6, level 4 marks the C label and level 2 marks the B
		// label.
		if (HSpeed == 4 && VSpeed == 4 && GameObject.FindWithTag ("GameControllerC"))
		{
			GameObject.FindWithTag ("GameControllerC").GetComponent<LivesKeeper> ().speed.color = Color.red;
		}
		
		if (HSpeed == 2 && VSpeed == 2 && GameObject.FindWithTag ("GameControllerB"))
		{
			GameObject.FindWithTag ("GameControllerB").GetComponent<LivesKeeperB> ().speed.color = Color.red;
		}
	}
}
