using UnityEngine;

/// <summary>
/// On the fire button: fireButton is true from the button's press to its release, and the ship's
/// shooter fires while it is.
/// </summary>
public class Test1 : MonoBehaviour
{
	public static bool fireButton;

	void Awake ()
	{
		EasyButton button = GetComponent<EasyButton>();
		button.On_ButtonDown += On_ButtonDown;
		button.On_ButtonUp += On_ButtonUp;
	}

	void On_ButtonDown (string buttonName)
	{
		fireButton = true;
	}

	void On_ButtonUp (string buttonName)
	{
		fireButton = false;
	}
}
