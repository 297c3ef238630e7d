/*
 * Tests the power-up cycle and the weapon upgrades. Picking up a PowerUp raises a static stage
 * counter and makes that stage's HUD label blink. Key b (through Scene.Take) or a strong shake
 * takes the offer, and stages already at their cap turn red and are skipped. Tests set the static
 * counters and upgrade fields directly to reach a stage, then check the shots and turrets that
 * follow. Variants for levels B and F use their own keeper and shooter classes, and one test
 * builds PlayerShootB by hand.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class WeaponAndPowerUpTests
{
	[Fact]
	public void APickupRaisesTheBarTheOfferBlinksAndBOrAShakeTakesItUntilTheStageIsMaxedAndSkipped()
	{
		Level level = Play.Start('C');
		GameObject ship = Scene.Ready(level);
		// Spawned on the ship's position (-5, 0), so it is collected within the next frames.
		Play.Spawn(level, "PowerUp", -5, 0);
		level.Run(0.1f);
		Assert.Equal(1, LivesKeeper.powerUp);
		Assert.Empty(Scene.Clones("PowerUp"));
		// The speed label's alpha changes over the next 0.5 s while stage 1 is on offer.
		float alpha = level.Labels["speed"].color.a;
		level.Run(0.5f);
		Assert.NotEqual(alpha, level.Labels["speed"].color.a);
		Scene.Take(level);
		Assert.Equal(0, LivesKeeper.powerUp);
		// Taking stage 1 raised the speed from 2 to 3 and cleared the offer.
		Assert.Equal(3, ShipControls.HSpeed);
		LivesKeeper.powerUp = 1;
		// An acceleration of (2, 2, 0) for one step counts as a shake and takes the offer just as
		// key b does.
		Input.acceleration = new Vector3(2, 2, 0);
		level.Run(EngineLoop.Step);
		Input.acceleration = Vector3.zero;
		Assert.Equal(4, ShipControls.HSpeed);
		// Reaching the cap offers nothing more; at the next pickup the maxed stage is red and skipped.
		level.Run(0.1f);
		Assert.Equal(0, LivesKeeper.powerUp);
		LivesKeeper.powerUp = 1;
		level.Run(0.1f);
		// With speed at its cap of 4, stage 1 is passed over and the counter moves on to 2.
		Assert.Equal(2, LivesKeeper.powerUp);
		Assert.True(Level.IsRed(level.Labels["speed"]));
	}

	[Fact]
	public void OnLevelBTakingTheUpgradeThatReachesItsCapOffersNoOtherStage()
	{
		Level level = Play.Start('B');
		Scene.Ready(level);
		// Damage 9 is one below the cap, so this take reaches it.
		LaserBoltMove.damage = 9;
		LivesKeeperB.powerUp = 2;
		Scene.Take(level);
		Assert.Equal(10, LaserBoltMove.damage);
		level.Run(0.1f);
		// Rather than moving on to another stage, the counter drops to 0.
		Assert.Equal(0, LivesKeeperB.powerUp);
	}

	[Fact]
	public void PlasmaMagmaAndTheLaserStreamReplaceTheGun()
	{
		Level level = Play.Start('C');
		Scene.Ready(level);
		level.FireButton.Press();
		// Stages 6, 7 and 9 each replace the gun; with fire held, 3 s later only the new shot is
		// in the scene.
		foreach ((int stage, string shot) in new[] { (6, "PlasmaBolt"), (7, "MagmaBolt"), (9, "LaserStream") })
		{
			LivesKeeper.powerUp = stage;
			Scene.Take(level);
			level.Run(3);
			Assert.NotEmpty(Scene.Clones(shot));
			Assert.Empty(Scene.Clones("LaserBolt"));
		}
	}

	[Theory]
	[InlineData('C')]
	[InlineData('F')]
	public void MissileSalvosFireAgainOnceTheFirstMissilesAreGone(char kind)
	{
		Level level = Play.Start(kind);
		Scene.Ready(level);
		// Taking stage 5 twice sets missileType to 2.
		for (int i = 0; i < 2; i++)
		{
			if (kind == 'C') LivesKeeper.powerUp = 5; else LivesKeeperF.powerUp = 5;
			Scene.Take(level);
		}
		Assert.Equal(2, kind == 'C' ? PlayerShoot.missileType : PlayerShootF.missileType);
		level.FireButton.Press();
		var seen = new HashSet<GameObject>();
		// Over 300 steps no more than two missiles fly at once, yet at least four different ones
		// appear, so each new salvo waits until the earlier missiles are gone.
		for (int frame = 0; frame < 300; frame++)
		{
			level.Run(EngineLoop.Step);
			foreach (GameObject missile in Scene.Clones("Missile")) seen.Add(missile);
			Assert.True(Scene.Clones("Missile").Length <= 2);
		}
		Assert.True(seen.Count >= 4, $"{seen.Count} missiles fired");
	}

	[Fact]
	public void TakenTurretsSwitchOnAndFireTurretBolts()
	{
		Level level = Play.Start('C');
		GameObject ship = Scene.Ready(level);
		GameObject turret = Scene.Child(ship, "Turret");
		Assert.False(turret.active);
		LivesKeeper.powerUp = 4;
		Scene.Take(level);
		Assert.Equal(1, PlayerShoot.turretType);
		level.Run(0.5f);
		Assert.True(turret.activeInHierarchy);
		// Turret type 1 switches on only the first turret.
		Assert.False(Scene.Child(ship, "Turret1").active);
		// Exactly one turret bolt is fired in 0.5 s, and it flies to the right of the turret.
		GameObject bolt = Assert.Single(Scene.Clones("TurretBolt"));
		Assert.True(bolt.transform.position.x > turret.transform.position.x);
	}

	[Fact]
	public void WithGunsMaxedOnLevelCAPickupOffersTheShieldAndFourTurretsSkipTheTurretStage()
	{
		Level level = Play.Start('C');
		Scene.Ready(level);
		// Damage 5 counts as guns maxed, so stage 2 is skipped for 3 with the guns label red, and
		// taking 3 adds one shield point.
		LaserBoltMove.damage = 5;
		ShieldHealth.shield = 15;
		LivesKeeper.powerUp = 2;
		level.Run(0.1f);
		Assert.Equal(3, LivesKeeper.powerUp);
		Assert.True(Level.IsRed(level.Labels["guns"]));
		Scene.Take(level);
		Assert.Equal(16, ShieldHealth.shield);
		// turretType 4 makes the turret stage maxed, so the counter jumps from 4 to 5.
		PlayerShoot.turretType = 4;
		LivesKeeper.powerUp = 4;
		level.Run(0.1f);
		Assert.Equal(5, LivesKeeper.powerUp);
		Assert.True(Level.IsRed(level.Labels["turret"]));
	}

	[Fact]
	public void PlayerShootBChecksFireItAndMarkMaxedUpgradesOnTheFHud()
	{
		Level level = Play.Start('F');
		GameObject ship = Scene.Ready(level);
		var shooter = new GameObject("ShooterB");
		// Fields are wired while the object is inactive, and it is activated only after they are
		// set.
		shooter.active = false;
		PlayerShootB shoot = shooter.AddComponent<PlayerShootB>();
		shoot.muzzle = Scene.Child(ship, "Muzzle").transform;
		shoot.muzzleL = Scene.Child(ship, "MuzzleL").transform;
		shoot.missileHolder = Scene.Child(ship, "MissileHolder").transform;
		shoot.turret = new GameObject("TurretB");
		shoot.gun = level.Prefabs["LaserBolt"].transform;
		shoot.fireFreq = 0.25f;
		shooter.active = true;
		Assert.False(shoot.turret.active);
		level.Run(0.1f);
		// No bolt appears on its own in 0.1 s; a direct Check call fires one from each muzzle.
		Assert.Empty(Scene.Clones("LaserBolt"));
		shoot.Check();
		Assert.Equal(2, Scene.Clones("LaserBolt").Length);
		// Setting PlayerShootB's static plasma and turret types turns those labels red on the F
		// HUD and switches its turret on.
		PlayerShootB.plasmaType = 6;
		PlayerShootB.turretType = 1;
		level.Run(0.1f);
		Assert.True(Level.IsRed(level.Labels["plasma"]));
		Assert.True(Level.IsRed(level.Labels["turret"]));
		Assert.True(shoot.turret.active);
	}
}
