using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyFireTests
{
	[Fact]
	public void DroppersFireOneMissileAtATimeWhichExplodesAtItsFuse()
	{
		Level level = Play.Start('C');
		Scene.Ready(level);
		Play.Spawn(level, "Dropper", -2, 6);
		Play.Spawn(level, "Dropper", 2, 6);
		level.Run(0.5f);
		GameObject first = Assert.Single(Scene.Clones("EnemyMissile"));
		// Half a second in, the two droppers between them have produced exactly one missile. Five
		// seconds later there is again exactly one, but it is a different clone, and the first one
		// now equals null because it was destroyed.
		level.Run(5);
		GameObject second = Assert.Single(Scene.Clones("EnemyMissile"));
		Assert.NotSame(first, second);
		Assert.True(first == null);
	}

	[Theory]
	[InlineData('C')]
	[InlineData('F')]
	[InlineData('B')]
	public void EnemyMissilesTurnTowardTheShip(char kind)
	{
		Level level = Play.Start(kind);
		GameObject ship = Scene.Ready(level);
		GameObject missile = Play.Spawn(level, "EnemyMissile", 0, 3);
		level.Run(1);
		Vector3 toShip = (ship.transform.position - missile.transform.position).normalized;
		// A dot product above 0.5 means the missile's up axis lies within 60 degrees of the
		// direction to the ship, since cos 60° = 0.5.
		Assert.True(Vector3.Dot(missile.transform.up, toShip) > 0.5f);
	}

	[Fact]
	public void WaveShipsShootTheShieldFirst()
	{
		Level level = Play.Start('C');
		Scene.Ready(level);
		Play.Spawn(level, "WaveEnemy", 0, 0);
		level.Run(0.1f);
		GameObject shot = Assert.Single(Scene.Clones("WaveShot"));
		level.Run(2);
		Assert.True(shot == null);
		// After the hit the shield is 19 and the hull is still 10, so the shield took the shot.
		Assert.Equal(19, ShieldHealth.shield);
		Assert.Equal(10, HealthC.health);
	}

	[Fact]
	public void SwarmTurretsFireOnlyWithTheShipInRangeAndFrigateTurretsAimAtIt()
	{
		Level level = Play.Start('C');
		GameObject ship = Scene.Ready(level);
		GameObject far = Play.Spawn(level, "ReverseSwarmEnemy", 3, 4);
		// Movement is switched off so each turret stays where it was spawned. From (3, 4) no bolt
		// appears within half a second, while from (-3, 2) one appears within 0.1 s.
		far.GetComponent<RswarmEnemyMove>().enabled = false;
		level.Run(0.5f);
		Assert.Empty(Scene.Clones("EnemyBolt"));
		GameObject near = Play.Spawn(level, "ReverseSwarmEnemy", -3, 2);
		near.GetComponent<RswarmEnemyMove>().enabled = false;
		level.Run(0.1f);
		GameObject bolt = Assert.Single(Scene.Clones("EnemyBolt"));
		level.Run(1.5f);
		Assert.True(bolt == null);
		Assert.Equal(19, ShieldHealth.shield);
		// Both turrets are removed and two seconds pass so that the frigate's bolt is the only one
		// left for Assert.Single. The shield is read again here because the frigate's hit is
		// checked as one point below this value.
		Object.Destroy(near);
		Object.Destroy(far);
		level.Run(2);
		int shield = ShieldHealth.shield;
		GameObject frigate = Play.Spawn(level, "Frigate", 2, -2);
		level.Run(0.1f);
		bolt = Assert.Single(Scene.Clones("EnemyBolt"));
		Vector3 toShip = (ship.transform.position - bolt.transform.position).normalized;
		// A dot product of 0.99 requires the bolt's up axis to be within about 8 degrees of the
		// direction to the ship, much tighter than the 0.5 used for missiles.
		Assert.True(Vector3.Dot(bolt.transform.up, toShip) > 0.99f);
		level.Run(2);
		Assert.Equal(shield - 1, ShieldHealth.shield);
	}
}

public class HitTests
{
	[Fact]
	public void BoltsKillEnemiesWithAnExplosionAndTheScoreGoesToTheControllers()
	{
		Level level = Play.Start('C');
		Scene.Ready(level);
		GameObject swarm = Play.Spawn(level, "SwarmEnemy", -1, 0.25f);
		swarm.GetComponent<swarmEnemyMove>().enabled = false;
		// One press fires at a swarm enemy held still at (-1, 0.25). The kill adds 50 to
		// LivesKeeper.score, and the score label shows it only after a further 0.1 s run.
		level.FireButton.Press();
		level.Run(0.5f);
		Assert.True(swarm == null);
		Assert.NotEmpty(Scene.Clones("Explosion"));
		Assert.Equal(50, LivesKeeper.score);
		level.Run(0.1f);
		Assert.Equal("50", level.Labels["scoreCounter"].text);
	}

	[Fact]
	public void EachWeaponDealsItsDamageAndMissilesDealOne()
	{
		Level level = Play.Start('C');
		Scene.Ready(level);
		GameObject frigate = Play.Spawn(level, "Frigate", 4, 0);
		CapitalEnemyCollision hits = frigate.GetComponent<CapitalEnemyCollision>();
		PlasmaMove.damage = 4;
		Play.Spawn(level, "PlasmaBolt", 4, 0);
		// EngineLoop.Step advances a single step, so each hit is checked on its own. The plasma
		// bolt, with PlasmaMove.damage set to 4, takes health from 20 to 16. The missile then
		// removes just one point, from 16 to 15.
		level.Run(EngineLoop.Step);
		Assert.Equal(16, hits.health);
		Play.Spawn(level, "Missile", 4, 0);
		level.Run(EngineLoop.Step);
		Assert.Equal(15, hits.health);
		// Health is forced to 1 so that the turret bolt's hit destroys the frigate, which leaves
		// one PowerUp clone and a score of 500.
		hits.health = 1;
		Play.Spawn(level, "TurretBolt", 4, 0);
		level.Run(EngineLoop.Step);
		Assert.True(frigate == null);
		Assert.Single(Scene.Clones("PowerUp"));
		Assert.Equal(500, LivesKeeper.score);
	}

	[Fact]
	public void OnLevelFAPlasmaKillOfAWaveShipScores()
	{
		Level level = Play.Start('F');
		Scene.Ready(level);
		// On level F the power-up counter is LivesKeeperF.powerUp, and the kill is scored on
		// LivesKeeperF rather than LivesKeeper.
		LivesKeeperF.powerUp = 6;
		Scene.Take(level);
		GameObject wave = Play.Spawn(level, "WaveEnemy", 0, 0.25f);
		wave.GetComponent<waveEnemyMove>().enabled = false;
		level.FireButton.Press();
		level.Run(1);
		Assert.True(wave == null);
		Assert.Equal(100, LivesKeeperF.score);
	}

	[Fact]
	public void RammingDealsTheShipThirty()
	{
		Level level = Play.Start('C');
		Scene.Vulnerable(level);
		Play.Spawn(level, "SwarmEnemy", -5, 0);
		level.Run(0.05f);
		// Within 0.05 s of a swarm enemy spawning at (-5, 0), health is at -20. After a further
		// 0.1 s the ship is gone and lives have dropped to 3.
		Assert.Equal(-20, HealthC.health);
		level.Run(0.1f);
		Assert.Null(level.Ship());
		Assert.Equal(3, LivesKeeper.lives);
	}
}

public class PlayerDamageTests
{
	[Fact]
	public void TheShieldTakesHitsFirstThenTheHullAndAtZeroTheShipExplodes()
	{
		Level level = Play.Start('C');
		GameObject ship = Scene.Vulnerable(level);
		ShieldHealth.shield = 1;
		Play.Spawn(level, "WaveShot", -3, 0);
		level.Run(1);
		Assert.Equal(0, ShieldHealth.shield);
		// With the shield at 0, no object tagged Shield can be found and the hull is still 10.
		// Only the next shot reaches the hull, taking it from 10 to 9.
		Assert.Null(GameObject.FindWithTag("Shield"));
		Assert.Equal(10, HealthC.health);
		Play.Spawn(level, "WaveShot", -3, 0);
		level.Run(1);
		Assert.Equal(9, HealthC.health);
		level.Run(0.1f);
		// The hull slider shows health as a fraction, so 9 of 10 gives 0.9, compared here to three
		// decimal places.
		Assert.Equal(0.9f, level.Sliders["hullStrength"].sliderValue, 3);
		HealthC.health = 1;
		Play.Spawn(level, "WaveShot", -3, 0);
		level.Run(1);
		Assert.True(ship == null);
		Assert.NotEmpty(Scene.Clones("Explosion"));
	}

	[Fact]
	public void StealthTimeBlocksHullDamage()
	{
		Level level = Play.Start('C');
		Scene.Ready(level);
		// Even with the Shield object destroyed, a shot leaves the hull at 10 and the ship alive
		// after Scene.Ready, whereas after Scene.Vulnerable the same shot lowers the hull.
		Object.Destroy(GameObject.FindWithTag("Shield"));
		Play.Spawn(level, "WaveShot", -3, 0);
		level.Run(1);
		Assert.Equal(10, HealthC.health);
		Assert.NotNull(level.Ship());
	}

	[Fact]
	public void OnLevelBHitsLowerTheHullAndEnoughDestroyTheShip()
	{
		Level level = Play.Start('B');
		GameObject ship = Scene.Vulnerable(level);
		Play.Spawn(level, "WaveShot", -3, 0);
		level.Run(1);
		// On level B one shot leaves ShieldHealthB at 29 and the shield label not red. With the
		// ShieldB object gone, the next shot takes HealthB to 14.
		Assert.Equal(29, ShieldHealthB.shield);
		Assert.False(Level.IsRed(level.Labels["shield"]));
		Object.Destroy(GameObject.FindWithTag("ShieldB"));
		Play.Spawn(level, "WaveShot", -3, 0);
		level.Run(1);
		Assert.Equal(14, HealthB.health);
		Play.Spawn(level, "SwarmEnemy", -5, 0);
		level.Run(0.2f);
		Assert.True(ship == null);
		Assert.Equal(3, LivesKeeperB.lives);
	}
}

public class LivesTests
{
	[Fact]
	public void ADeathCostsALifeAndRespawnsSteppedDownAndTheLastEndsTheGame()
	{
		Level level = Play.Start('C');
		// Console output is captured so the score line printed at game over can be checked, and
		// standard output is reopened at the end of the test.
		var output = new StringWriter();
		System.Console.SetOut(output);
		Scene.Vulnerable(level);
		LivesKeeper.powerUp = 1;
		Scene.Take(level);
		// With powerUp at 1, Scene.Take gives ShipControls.HSpeed 3. After the first death it is
		// 2.
		Assert.Equal(3, ShipControls.HSpeed);
		LivesKeeper.powerUp = 9;
		Scene.Take(level);
		LivesKeeper.score = 1200;
		// Each pass rams the ship at its current position. Lives fall 3, 2, 1, the getReady label
		// shows, and a new ship appears within 5.1 s.
		for (int lives = 3; lives > 0; lives--)
		{
			Play.Spawn(level, "SwarmEnemy", level.Ship().transform.position.x, level.Ship().transform.position.y);
			level.Run(0.2f);
			Assert.Equal(lives, LivesKeeper.lives);
			Assert.Null(level.Ship());
			Assert.True(level.Labels["getReady"].enabled);
			level.Run(5.1f);
			Assert.NotNull(level.Ship());
			level.Run(5.1f);
			if (lives == 3) Assert.Equal(2, ShipControls.HSpeed);
		}
		// The laser stream was lost with the first ship: the gun fires, volley after volley.
		level.FireButton.Press();
		level.Run(0.5f);
		level.FireButton.Release();
		Assert.Equal(4, Scene.Clones("LaserBolt").Length);
		Assert.Empty(Scene.Clones("LaserStream"));
		Play.Spawn(level, "SwarmEnemy", -5, 0);
		level.Run(0.2f);
		Assert.Equal(0, LivesKeeper.lives);
		Assert.True(level.Labels["gameOver"].enabled);
		// The printed line must carry the score of 1200 set before the deaths.
		Assert.Contains("score 1200 \"1200 points\"", output.ToString());
		FadeInOut fader = GameObject.Find("Fader").GetComponent<FadeInOut>();
		level.Run(7.5f);
		// At 7.5 s after game over, the fader's overlay alpha is between 0.4 and 0.6 and the level
		// has not ended. Three seconds later, EngineLoop.LoadedLevel names StartMenu.
		Assert.InRange(fader.overlay.a, 0.4f, 0.6f);
		Assert.False(level.Ended);
		level.Run(3);
		Assert.Equal("StartMenu", EngineLoop.LoadedLevel);
		System.Console.SetOut(new StreamWriter(System.Console.OpenStandardOutput()) { AutoFlush = true });
	}

	[Theory]
	[InlineData('C')]
	[InlineData('F')]
	[InlineData('B')]
	public void TheHudShowsLivesScoreShieldAndHull(char kind)
	{
		Level level = Play.Start(kind);
		Scene.Ready(level);
		level.Run(0.1f);
		// Every level starts with lives shown as 4, score 0 and both sliders full. One shot then
		// lowers the shield slider but not the hull slider.
		Assert.Equal("4", level.Labels["livesCounter"].text);
		Assert.Equal("0", level.Labels["scoreCounter"].text);
		Assert.Equal(1f, level.Sliders["shieldStrength"].sliderValue);
		Assert.Equal(1f, level.Sliders["hullStrength"].sliderValue);
		Play.Spawn(level, "WaveShot", -3, 0);
		level.Run(1);
		Assert.True(level.Sliders["shieldStrength"].sliderValue < 1f);
		Assert.Equal(1f, level.Sliders["hullStrength"].sliderValue);
	}
}
