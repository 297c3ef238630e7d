using UnityEngine;

/// <summary>
/// The player's laser stream shot (tag LaserStream): moves as a gun bolt does, with its own damage.
/// </summary>
public class LaserStreamMove : LaserBoltMove
{
	public static new int damage = 1;
}
