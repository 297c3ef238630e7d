/*
 * Covers the start of each level and the ship's flight. After the GET READY delay the ship appears
 * at (-5, 0, 0) with five seconds of stealth. The tests also cover joystick movement kept inside
 * the screen, with the model tilting and the camera following. They also cover firing laser bolts
 * from both muzzles, and quitting with Escape.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StartAndFlightTests
{
	[Theory]
	[InlineData('C')]
	[InlineData('F')]
	[InlineData('B')]
	public void TheShipAppearsAfterGetReadyWithFiveSecondsOfStealth(char kind)
	{
		Level level = Play.Start(kind);
		// 4.9 s falls just before the 5 s GET READY ends, and the next 0.2 s crosses it.
		level.Run(4.9f);
		Assert.True(level.Labels["getReady"].enabled);
		Assert.Null(level.Ship());
		level.Run(0.2f);
		GameObject ship = level.Ship();
		Assert.NotNull(ship);
		Assert.Equal(new Vector3(-5, 0, 0), ship.transform.position);
		Assert.False(level.Labels["getReady"].enabled);
		Assert.Equal(1, Stealth.stealthOn);
		level.Run(5);
		Assert.Equal(0, Stealth.stealthOn);
		Assert.Equal(0, Stealth.invincibleTime);
	}

	[Fact]
	public void TheJoystickFliesTheShipAtItsSpeedInsideTheScreenTiltingItAndTheCameraFollows()
	{
		Level level = Play.Start('C');
		GameObject ship = Scene.Ready(level);
		Transform camera = GameObject.Find("Main Camera").transform;
		Transform model = Scene.Child(ship, "Model").transform;
		level.Joystick.JoystickAxis = new Vector2(1, 0.5f);
		level.Run(2);
		// Speed level 1 is clamped to 2 on the first frame: 2 units a second at full deflection.
		Assert.InRange(ship.transform.position.x, -1.05f, -0.95f);
		Assert.InRange(ship.transform.position.y, 1.95f, 2.05f);
		Assert.NotEqual(Quaternion.identity.w, model.rotation.w);
		// The camera rises with the ship more slowly: it is at about y 1 while the ship is at y 2,
		// and it later stops at y 2.
		Assert.InRange(camera.position.y, 0.95f, 1.05f);
		level.Run(10);
		// Ten more seconds drive the ship into the screen's limits, so the exact values 6.7 and
		// 6.75 come from the clamp.
		Assert.Equal(6.7f, ship.transform.position.x);
		Assert.Equal(6.75f, ship.transform.position.y);
		Assert.Equal(2f, camera.position.y);
		// No script wrote an exception to standard error during the flight.
		Assert.Empty(Play.Errors());
	}

	[Fact]
	public void HoldingFireShootsBoltsFromBothMuzzlesThatFlyRightAndLeaveTheScreen()
	{
		Level level = Play.Start('C');
		Scene.Ready(level);
		level.FireButton.Press();
		level.Run(0.5f);
		GameObject[] bolts = Scene.Clones("LaserBolt");
		// The muzzles sit 0.25 above and below the ship's y of 0.
		Assert.Contains(bolts, b => Mathf.Abs(b.transform.position.y - 0.25f) < 1e-4f);
		Assert.Contains(bolts, b => Mathf.Abs(b.transform.position.y + 0.25f) < 1e-4f);
		float x = bolts[0].transform.position.x;
		level.FireButton.Release();
		level.Run(0.1f);
		Assert.True(bolts[0].transform.position.x > x);
		int left = Scene.Clones("LaserBolt").Length;
		// With the button released no new bolts appear, and within 2 s more the rest fly off and
		// are removed.
		level.Run(0.5f);
		Assert.Equal(left, Scene.Clones("LaserBolt").Length);
		level.Run(2);
		Assert.Empty(Scene.Clones("LaserBolt"));
	}

	[Theory]
	[InlineData('C')]
	[InlineData('F')]
	[InlineData('B')]
	public void EscapeQuits(char kind)
	{
		Level level = Play.Start(kind);
		level.Run(1);
		Input.SetKey("escape", true);
		// One engine step is enough for Escape to request quitting and end the level.
		level.Run(EngineLoop.Step);
		Assert.True(EngineLoop.QuitRequested);
		Assert.True(level.Ended);
	}
}
