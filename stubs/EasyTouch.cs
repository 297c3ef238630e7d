// Stand-in for the EasyTouch on-screen controls: a joystick whose axis play/ sets, and a button that
// play/ presses and releases, telling its listeners. See README.md.
using System;
using UnityEngine;

public class EasyJoystick : MonoBehaviour
{
	/// <summary>The stick's deflection, -1 to 1 on each axis.</summary>
	public Vector2 JoystickAxis;
}

public class EasyButton : MonoBehaviour
{
	/// <summary>Raised with the button's name when it is pressed.</summary>
	public event Action<string> On_ButtonDown;
	/// <summary>Raised with the button's name when it is released.</summary>
	public event Action<string> On_ButtonUp;

	public void Press() => On_ButtonDown?.Invoke(name);
	public void Release() => On_ButtonUp?.Invoke(name);
}
