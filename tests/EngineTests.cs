/*
 * Checks that Stealth's static invincibility timer falls with game time and that stealth switches
 * off when the timer reaches zero.
 */
using UnityEngine;
using Xunit;

public class StealthTests
{
	[Fact]
	public void StealthTimeCountsDownWithGameTimeAndClearsStealthAtZero()
	{
		Level level = Play.Start('C');
		Stealth.invincibleTime = 2;
		Stealth.stealthOn = 1;
		level.Run(1);
		Assert.InRange(Stealth.invincibleTime, 0.95f, 1.05f);
		Assert.Equal(1, Stealth.stealthOn);
		level.Run(1.1f);
		Assert.Equal(0, Stealth.invincibleTime);
		Assert.Equal(0, Stealth.stealthOn);
	}
}
