using UnityEngine;

/// <summary>
/// The player's plasma shot (tag Plasma): moves as a gun bolt does, with its own damage.
/// </summary>
public class PlasmaMove : LaserBoltMove
{
	public static new int damage = 1;
}
