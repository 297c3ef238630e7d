/*
 * Moves this object vertically each frame from the joystick's y axis, scaled by frame time and
 * VSpeed, then keeps its height between 0 and 2.
 */
using System;
using UnityEngine;

[Serializable]
public class CameraControls : MonoBehaviour
{
    public EasyJoystick shipJoystick;
    [NonSerialized]
    public static float VSpeed = 1f;
    
    public virtual void Update()
    {
        transform.Translate(0, shipJoystick.JoystickAxis.y * Time.deltaTime * VSpeed, 0);
        Vector3 position = transform.position;
        position.y = Mathf.Clamp(position.y, 0, 2);
        transform.position = position;
    }
    
    public virtual void Main()
    {
    }
}
