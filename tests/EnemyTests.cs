/*
 * Checks enemy behaviour through the engine loop. Each test restarts a level with Play.Start,
 * which restores the scripts' static fields and seeds the random generator. It then advances game
 * time with level.Run and finds live enemies by their clone names. The tests cover level C's
 * scripted timeline, CreateEnemy1's random choice of pattern, each enemy's movement and removal,
 * and how long explosions and power-ups last.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests
{
	[Fact]
	public void LevelCRunsItsScriptedPhasesPowerUpsAndTheNebula()
	{
		Level level = Play.Start('C');
		// Run times add up: after Run(10) about 10 s of game time have passed with no enemy yet,
		// and the next 1.1 s brings five wave enemies.
		level.Run(10);
		Assert.Equal(0, level.Enemies());
		level.Run(1.1f);
		Assert.Equal(5, Scene.Clones("WaveEnemy").Length);
		level.Run(2.5f);
		Assert.NotEmpty(Scene.Clones("WaveEnemyR"));
		// A large invincibility time keeps the ship alive through the remaining long runs, so the
		// later phases are reached.
		Stealth.invincibleTime = 1000;
		level.Run(36);
		Assert.NotEmpty(Scene.Clones("SwarmEnemy"));
		Assert.Empty(Scene.Clones("PowerUp"));
		level.Run(11);
		Assert.NotEmpty(Scene.Clones("PowerUp"));
		level.Run(23);
		Assert.Equal(4, Scene.Clones("CircleEnemy").Length);
		ParticleSystem nebula = GameObject.Find("Nebula").GetComponent<ParticleSystem>();
		// 179 - Time.time runs to game time 179, just before the nebula plays; two more seconds
		// start it, and 240 more run past its end.
		level.Run(179 - Time.time);
		Assert.False(nebula.isPlaying);
		level.Run(2);
		Assert.True(nebula.isPlaying);
		level.Run(240);
		Assert.False(nebula.isPlaying);
	}

	[Theory]
	[InlineData('F')]
	[InlineData('B')]
	public void CreateEnemy1SendsAsteroidsThenARandomPatternEndedByItsWaveTimer(char kind)
	{
		// Seed 3 fixes the random pattern choice, so the selection checks repeat from run to run.
		Level level = Play.Start(kind, seed: 3);
		Stealth.invincibleTime = 1000;
		CreateEnemy1 create = GameObject.Find("EnemySpawner").GetComponent<CreateEnemy1>();
		level.Run(12);
		Assert.NotEmpty(Scene.Clones("Asteroid").Concat(Scene.Clones("SmallAsteroid")));
		level.Run(48.2f);
		// By about 60.2 s a pattern is active, with selection between 1 and 14.
		Assert.InRange(create.selection, 1, 14);
		level.Run(29.5f);
		Assert.NotEqual(0, create.selection);
		level.Run(1);
		// One more second ends the pattern: selection is back to 0 and waveTimer is reset to 30.
		Assert.Equal(0, create.selection);
		Assert.Equal(30, create.waveTimer);
	}

	[Fact]
	public void EachEnemyMovesItsWayAndLeavesPastItsEdge()
	{
		Level level = Play.Start('F');
		GameObject ship = Scene.Ready(level);
		GameObject swarm = Play.Spawn(level, "SwarmEnemy", 5, 5);
		GameObject reverse = Play.Spawn(level, "ReverseSwarmEnemy", 5, -4);
		GameObject wave = Play.Spawn(level, "WaveEnemy", 5, 3);
		GameObject dropper = Play.Spawn(level, "Dropper", 3, 6);
		GameObject asteroid = Play.Spawn(level, "Asteroid", 5, -2);
		GameObject circle = Play.Spawn(level, "CircleSpawner", 5, 1);
		GameObject frigate = Play.Spawn(level, "Frigate", 5, 0);
		GameObject orbit = Scene.Child(frigate, "OrbitShot");
		float frigateDistance = Vector3.Distance(frigate.transform.position, ship.transform.position);
		// After half a second the swarm and the asteroid have moved left, the reverse swarm right
		// and the dropper down, while the wave enemy and the circle spawner have each gone about
		// 0.5 left.
		level.Run(0.5f);
		Assert.True(swarm.transform.position.x < 5);
		Assert.True(reverse.transform.position.x > 5);
		Assert.InRange(wave.transform.position.x, 4.45f, 4.55f);
		Assert.True(dropper.transform.position.y < 6);
		Assert.True(asteroid.transform.position.x < 5);
		Assert.InRange(circle.transform.position.x, 4.45f, 4.55f);
		GameObject[] ring = Scene.Clones("CircleEnemy");
		Assert.Equal(4, ring.Length);
		// The circle spawner has made four CircleEnemy clones, each 1 unit from it.
		Assert.All(ring, s => Assert.InRange(Vector3.Distance(s.transform.position, circle.transform.position), 0.99f, 1.01f));
		Assert.True(Vector3.Distance(frigate.transform.position, ship.transform.position) < frigateDistance);
		// The orbit shot circles the frigate at radius 1.6 and leaves the z = 0 plane.
		Assert.InRange(Vector3.Distance(orbit.transform.position, frigate.transform.position), 1.59f, 1.61f);
		Assert.NotEqual(0f, orbit.transform.position.z);
		level.Run(30);
		// Unity's == treats destroyed objects as null, so this shows that every enemy was removed
		// after leaving the screen.
		Assert.True(swarm == null && reverse == null && wave == null && dropper == null && asteroid == null && circle == null);
		Assert.Empty(Scene.Clones("CircleEnemy"));
		// NebulaCloud moves left at 1 unit a second from x = 200, so after these 30.5 s it is near
		// 169.5.
		Assert.InRange(GameObject.Find("NebulaCloud").transform.position.x, 200 - Time.time - 0.05f, 200 - Time.time + 0.05f);
	}

	[Fact]
	public void ExplosionsAndPowerUpsAreRemovedInTime()
	{
		Level level = Play.Start('C');
		Scene.Ready(level);
		GameObject explosion = Play.Spawn(level, "Explosion", 0, 0);
		GameObject powerUp = Play.Spawn(level, "PowerUp", 0, 4);
		// The explosion is still there at 0.9 s and gone at 1.1 s; the power-up lasts past 1.1 s
		// but is gone by 10.1 s.
		level.Run(0.9f);
		Assert.True(explosion != null);
		level.Run(0.2f);
		Assert.True(explosion == null);
		Assert.True(powerUp != null);
		level.Run(9);
		Assert.True(powerUp == null);
	}
}
