using UnityEngine;

/// <summary>
/// The player's magma shot (tag Magma): moves as a gun bolt does, with its own damage.
/// </summary>
public class MagmaMove : LaserBoltMove
{
	public static new int damage = 1;
}
