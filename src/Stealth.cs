using UnityEngine;

/// <summary>
/// Stealth time on the game controller: the controllers add invincibleTime and set stealthOn, the
/// hulls ignore hits while time is left, and this counts it down and clears stealthOn at 0.
/// </summary>
public class Stealth : MonoBehaviour
{
	public static float invincibleTime;
	public static int stealthOn;

	void Update ()
	{
		if (invincibleTime > 0)
		{
			invincibleTime -= Time.deltaTime;
			if (invincibleTime <= 0)
			{
				invincibleTime = 0;
				stealthOn = 0;
			}
		}
	}
}
