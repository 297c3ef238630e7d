using UnityEngine;

/// <summary>
/// The player's turret shot (tag TurretBolt): moves as a gun bolt does, with its own damage.
/// </summary>
public class TurretBoltMove : LaserBoltMove
{
	public static new int damage = 1;
}
