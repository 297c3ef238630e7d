using UnityEngine;

/// <summary>
/// The player's missile (tag Missile): flies as a gun bolt does. However it goes, off screen or
/// destroyed by what it hits, it takes one off every shooter's on-screen count, as a missile does
/// not know which shooter fired it; the next salvo fires once the count is back at 0.
/// </summary>
public class MissileMove : LaserBoltMove
{
	void OnDestroy ()
	{
		PlayerShoot.onScreenMissiles--;
		PlayerShootF.onScreenMissiles--;
		PlayerShootB.onScreenMissiles--;
	}
}
