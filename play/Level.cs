/*
 * The constructor resets the engine loop, then builds every prefab before the scene objects that
 * point at them. Effects and the power-up come first, then shots and enemies, and last the player
 * ship, which takes the shot and explosion prefabs. Each prefab goes through Prefab, which takes
 * it and its children out of the scene and files it under its name. The scene objects follow, and
 * Inspect fills the level controller's public fields by reflection before EndLoad wakes
 * everything, so Awake sees a finished scene. After that, Run advances frames, and Status, Objects
 * and Enemies read the scene, the label and slider dictionaries, and static fields of the
 * controllers and shooters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Builds level C, F or B as its Unity scene would hold it: the scene objects with the project's own
/// components, their inspector values, and the prefabs that they instantiate.
/// </summary>
public class Level
{
	/// <summary>
	/// Upper-cased by the constructor and always C, F or B; it picks the controller, shooter,
	/// shield and hull classes and the tag suffixes.
	/// </summary>
	public readonly char Kind;
	/// <summary>
	/// Player for C, otherwise Player plus the letter (PlayerF, PlayerB); the ship prefab is tagged
	/// with it and Ship() finds the live ship by it.
	/// </summary>
	public readonly string ShipTag;
	/// <summary>
	/// The LivesKeeper, LivesKeeperF or LivesKeeperB on the GameController object, typed as
	/// MonoBehaviour so one field holds any of the three.
	/// </summary>
	public readonly MonoBehaviour Controller;
	/// <summary>
	/// Program's stick command writes this joystick's axis; the camera controls are given the same
	/// instance.
	/// </summary>
	public readonly EasyJoystick Joystick;
	/// <summary>
	/// Program's fire command presses and releases this button, and Test1 on the same object turns
	/// that into its static fireButton flag.
	/// </summary>
	public readonly EasyButton FireButton;
	/// <summary>
	/// The prefab, not a live ship: Inspect hands it to the controller's player field, while Ship()
	/// looks for an instance by tag instead.
	/// </summary>
	public readonly GameObject ShipPrefab;
	/// <summary>The controller's labels by its field names (speed, guns, getReady, ...).</summary>
	public readonly Dictionary<string, UILabel> Labels = new Dictionary<string, UILabel>();
	/// <summary>
	/// Filled by Inspect and keyed by the controller's field names. Status reads shieldStrength and
	/// hullStrength here, and livesCounter, scoreCounter, getReady and gameOver in Labels, so it
	/// needs a controller that declares all of them.
	/// </summary>
	public readonly Dictionary<string, UISlider> Sliders = new Dictionary<string, UISlider>();
	/// <summary>The prefabs by name, for a level's designer (and tests) to place more of.</summary>
	public readonly Dictionary<string, GameObject> Prefabs = new Dictionary<string, GameObject>();

	/// <summary>The power-up stages in the controllers' order, 1 to 10 (B names the turret stage side).</summary>
	public string[] Stages => new[] { "speed", "guns", "shield", Kind == 'B' ? "side" : "turret", "missile", "plasma", "magma", "hull", "laser", "stealth" };

	/// <summary>
	/// The letter check runs before the engine loop is reset, so a letter other than c, f or b (in
	/// either case) throws ArgumentException and leaves the loop as it was; Program turns that into
	/// its usage message.
	/// </summary>
	public Level(char kind)
	{
		Kind = char.ToUpperInvariant(kind);
		if ("CFB".IndexOf(Kind) < 0) throw new ArgumentException("the level is C, F or B");
		// C keeps the plain Player tag, while F gives PlayerF and B gives PlayerB.
		ShipTag = Kind == 'C' ? "Player" : "Player" + Kind;
		// Clears the scene and the clock and turns loading on, so the components added from here
		// on do not Awake one by one. They wake together at EndLoad, at the end of the
		// constructor.
		EngineLoop.Reset();

		// Prefabs: effects, the player's shots, the enemies and their shots, the power-up.
		ParticleSystem explosion = Effect("Explosion"), smallExplosion = Effect("MissileExplosion");
		// Made before the enemies because every enemy's hit component gets this transform to drop.
		// The pickup effect is made inside it as a prefab of its own.
		Transform powerUp = PowerUpPrefab();
		// Shot picks the mover class from the tag (Laser, Plasma, Magma, LaserStream, TurretBolt,
		// anything else a missile) and gives it the speed, here 10 for the gun bolt.
		Transform gun = Shot("LaserBolt", "Laser", 10f).transform;
		Transform plasma = Shot("PlasmaBolt", "Plasma", 8f).transform;
		Transform magma = Shot("MagmaBolt", "Magma", 6f).transform;
		Transform laser = Shot("LaserStream", "LaserStream", 14f).transform;
		Transform turretBolt = Shot("TurretBolt", "TurretBolt", 10f).transform;
		Transform missile = Shot("Missile", "Missile", 6f).transform;
		// The enemy shots come before the ships that fire them: the bolt goes to the reverse swarm
		// and the frigate, the wave shot to both wave ships, and the missile to the dropper.
		Transform enemyBolt = EnemyBolt();
		Transform waveShot = WaveShot();
		Transform enemyMissile = EnemyMissile(smallExplosion);
		Transform swarm = Swarm(explosion, powerUp);
		Transform swarmR = ReverseSwarm(explosion, powerUp, enemyBolt);
		// The two wave ships differ only in name and in the index given to waveEnemyMove, 0 and
		// 2π.
		Transform wave = Wave("WaveEnemy", 0f, explosion, powerUp, waveShot);
		Transform waveR = Wave("WaveEnemyR", 2f * Mathf.PI, explosion, powerUp, waveShot);
		// Also builds the CircleEnemy prefab, and returns the spawner that carries it; the ship
		// itself is reached through Prefabs.
		Transform circleSpawner = CircleSpawner(explosion, powerUp);
		Transform dropper = Dropper(explosion, powerUp, enemyMissile);
		// The larger asteroid has radius 0.6 and 3 health, the smaller 0.4 and 2; both give 20
		// points.
		Transform[] asteroids = { Asteroid("Asteroid", 0.6f, 3, explosion, powerUp), Asteroid("SmallAsteroid", 0.4f, 2, explosion, powerUp) };
		Transform frigate = Frigate(explosion, powerUp, enemyBolt);
		// Made last, since the ship takes the six shot prefabs and both explosions.
		ShipPrefab = Ship(gun, plasma, magma, laser, missile, turretBolt, explosion, smallExplosion);

		// The scene.
		var camera = Make("Main Camera", new Vector3(0, 0, -10), tag: "MainCamera");
		Joystick = Make("ShipJoystick", Vector3.zero).AddComponent<EasyJoystick>();
		camera.AddComponent<CameraControls>().shipJoystick = Joystick;
		// Test1 subscribes to the EasyButton through GetComponent in its Awake, which runs at
		// EndLoad, when both components are on the object.
		GameObject fire = Make("FireButton", Vector3.zero, tag: "FireButton");
		FireButton = fire.AddComponent<EasyButton>();
		fire.AddComponent<Test1>();
		Make("Fader", Vector3.zero).AddComponent<FadeInOut>();
		// Tagged Top and placed 12 units above the centre; it gets no components of its own.
		Make("Top", new Vector3(0, 12, 0), tag: "Top");
		// The spawner at x 6 is given the power-up prefab.
		Make("PowerUpSpawner", new Vector3(6, 0, 0)).AddComponent<PowerUpCreate>().powerUp = powerUp;
		GameObject nebula = Make("Nebula", new Vector3(0, 0, 5));
		nebula.AddComponent<AudioSource>();
		nebula.AddComponent<ParticleSystem>();
		nebula.AddComponent<CreateNaturalEvent>();
		Make("NebulaCloud", new Vector3(200, 0, 5)).AddComponent<NebulaMove>();
		// No component here is given it directly; Inspect passes it to the controller's
		// respawnPoint field.
		Transform respawn = Make("RespawnPoint", new Vector3(-5, 0, 0)).transform;

		// The spawn points below are its children, so their local positions are offsets from x 9:
		// WaveSpawn at local (0, 1, 0) is at (9, 1, 0) in the world.
		GameObject spawner = Make("EnemySpawner", new Vector3(9, 0, 0));
		spawner.AddComponent<AudioSource>();
		Transform waveSpawn = Make("WaveSpawn", new Vector3(0, 1, 0), spawner.transform).transform;
		// Level C uses CreateEnemy with three ship kinds and one spawn point. F and B share
		// CreateEnemy1, which also gets asteroids, droppers, a frigate and a reverse swarm.
		if (Kind == 'C')
		{
			CreateEnemy create = spawner.AddComponent<CreateEnemy>();
			create.swarmShip = swarm;
			create.waveShip = wave;
			create.waveShipR = waveR;
			create.circleSpawner = circleSpawner;
			create.enemySpawner = waveSpawn;
		}
		else
		{
			CreateEnemy1 create = spawner.AddComponent<CreateEnemy1>();
			// The second entry is the circle-spawner prefab's transform, not a point in the scene.
			create.spawners = new[] { waveSpawn, circleSpawner };
			// Local x is the offset minus 9, which cancels the parent's x of 9, so the three drop
			// points end up at world x -3, 0 and 3, 8 units up.
			create.dropspawners = new[] { -3f, 0f, 3f }.Select(x => Make("DropSpawn", new Vector3(x - 9, 8, 0), spawner.transform).transform).ToArray();
			create.asteroid = asteroids;
			create.circleShip = circleSpawner;
			create.swarmShip = swarm;
			create.swarmShipR = swarmR;
			// Placed at the scene's root, mirroring the enemy spawner across x 0.
			create.swarmShipRspawn = Make("ReverseSpawn", new Vector3(-9, 0, 0)).transform;
			create.waveShip = wave;
			create.waveShipR = waveR;
			create.dropper = dropper;
			create.frigate = frigate;
			create.waveTimer = 30;
			create.AApproach = new AudioClip("Approach");
		}

		// Unlike the ship tag, C also gets the suffix here: GameControllerC, GameControllerF or
		// GameControllerB.
		GameObject controller = Make("GameController", Vector3.zero, tag: "GameController" + Kind);
		controller.AddComponent<AudioSource>();
		controller.AddComponent<Stealth>();
		// The cast gives the nested conditional one result type, since the three keeper classes
		// are different types.
		Controller = Kind == 'C' ? controller.AddComponent<LivesKeeper>() : Kind == 'F' ? (MonoBehaviour)controller.AddComponent<LivesKeeperF>() : controller.AddComponent<LivesKeeperB>();
		// The fields are filled before EndLoad, so the controller's Awake already finds its
		// labels, sliders, clips, ship and respawn point.
		Inspect(Controller, respawn, controller.transform);
		// Wakes every active object left in the scene; prefabs were taken out, so only their later
		// instances wake.
		EngineLoop.EndLoad();
	}

	/// <summary>Sets the controller's inspector values: labels, sliders, clips, the ship and the spawn point.</summary>
	void Inspect(MonoBehaviour keeper, Transform respawn, Transform hud)
	{
		// Walks the keeper's public instance fields. The name tests for respawnPoint and player
		// come before the Transform and GameObject cases, so those two get the respawn point and
		// the ship prefab instead of new empty objects. Labels, sliders, particle systems and
		// other transforms or game objects become new objects named after the field and parented
		// to hud. Clips become new clips of that name, and fields of any other type are left as
		// they are.
		foreach (var field in keeper.GetType().GetFields().Where(f => !f.IsStatic))
		{
			Type type = field.FieldType;
			if (type == typeof(UILabel))
				field.SetValue(keeper, Labels[field.Name] = Make(field.Name, Vector3.zero, hud).AddComponent<UILabel>());
			else if (type == typeof(UISlider))
				field.SetValue(keeper, Sliders[field.Name] = Make(field.Name, Vector3.zero, hud).AddComponent<UISlider>());
			else if (type == typeof(AudioClip))
				field.SetValue(keeper, new AudioClip(field.Name));
			else if (type == typeof(ParticleSystem))
				field.SetValue(keeper, Make(field.Name, Vector3.zero, hud).AddComponent<ParticleSystem>());
			else if (field.Name == "respawnPoint")
				field.SetValue(keeper, respawn);
			else if (field.Name == "player")
				field.SetValue(keeper, ShipPrefab);
			else if (type == typeof(Transform))
				field.SetValue(keeper, Make(field.Name, Vector3.zero, hud).transform);
			else if (type == typeof(GameObject))
				field.SetValue(keeper, Make(field.Name, Vector3.zero, hud));
		}
	}

	/// <summary>
	/// The parent is set before the local position and rotation, so both are relative to the parent
	/// when one is given. The tag is left alone when none is passed.
	/// </summary>
	static GameObject Make(string name, Vector3 position, Transform parent = null, string tag = null, Quaternion? rotation = null)
	{
		var g = new GameObject(name);
		if (tag != null) g.tag = tag;
		g.transform.parent = parent;
		g.transform.localPosition = position;
		g.transform.localRotation = rotation ?? Quaternion.identity;
		return g;
	}

	/// <summary>
	/// Colliders are triggers unless told otherwise; RunPhysics treats a pair as a trigger contact
	/// when either sphere is one.
	/// </summary>
	static SphereCollider Sphere(GameObject g, float radius, bool trigger = true)
	{
		SphereCollider c = g.AddComponent<SphereCollider>();
		c.radius = radius;
		c.isTrigger = trigger;
		return c;
	}

	/// <summary>
	/// Takes the object and all its children out of the scene, so they neither update nor collide,
	/// and files the object by name. A later prefab of the same name would replace the entry.
	/// </summary>
	GameObject Prefab(GameObject g)
	{
		EngineLoop.MakePrefab(g);
		Prefabs[g.name] = g;
		return g;
	}

	/// <summary>The shots' travel axis is their own y: this turns it to point right (+x).</summary>
	static Quaternion Right => Quaternion.Euler(0, 0, -90);

	/// <summary>
	/// Every effect is its own prefab with a DestroyClone set to 1 second. The returned
	/// ParticleSystem belongs to the prefab, and Instantiate accepts a component by cloning its
	/// object.
	/// </summary>
	ParticleSystem Effect(string name)
	{
		GameObject g = Make(name, Vector3.zero);
		g.AddComponent<DestroyClone>().timeToEnd = 1f;
		ParticleSystem p = g.AddComponent<ParticleSystem>();
		Prefab(g);
		return p;
	}

	/// <summary>
	/// The pickup is tagged PowerUp and has a 0.4 trigger sphere and a DestroyClone of 10 seconds.
	/// </summary>
	Transform PowerUpPrefab()
	{
		GameObject g = Make("PowerUp", Vector3.zero, tag: "PowerUp");
		g.AddComponent<PowerUp>().powerUpPickUp = Effect("PowerUpPickUp");
		g.AddComponent<DestroyClone>().timeToEnd = 10f;
		Sphere(g, 0.4f);
		return Prefab(g).transform;
	}

	/// <summary>
	/// Every mover class derives from LaserBoltMove, so the speed is set the same way for each
	/// kind, and every shot gets a 0.2 trigger sphere.
	/// </summary>
	GameObject Shot(string name, string tag, float speed)
	{
		GameObject g = Make(name, Vector3.zero, tag: tag);
		LaserBoltMove move = tag == "Laser" ? g.AddComponent<LaserBoltMove>() : tag == "Plasma" ? g.AddComponent<PlasmaMove>()
			: tag == "Magma" ? g.AddComponent<MagmaMove>() : tag == "LaserStream" ? g.AddComponent<LaserStreamMove>()
			: tag == "TurretBolt" ? g.AddComponent<TurretBoltMove>() : g.AddComponent<MissileMove>();
		move.speed = speed;
		Sphere(g, 0.2f);
		return Prefab(g);
	}

	/// <summary>Enemy bolts fly a little in front of the play plane, so their forward ray meets the ship.</summary>
	Transform EnemyBolt()
	{
		// No collider is added, so the physics pass never pairs this bolt with anything.
		// ProjectileMove's Bolt field points back at the bolt's own object, which Instantiate maps
		// to the clone.
		GameObject g = Make("EnemyBolt", Vector3.zero);
		ProjectileMove move = g.AddComponent<ProjectileMove>();
		move.Bolt = g;
		move.speed = 4f;
		return Prefab(g).transform;
	}

	Transform WaveShot()
	{
		// Unlike the enemy bolt, this shot has a 0.2 trigger sphere.
		GameObject g = Make("WaveShot", Vector3.zero);
		WaveProjectileMove move = g.AddComponent<WaveProjectileMove>();
		move.Bolt = g;
		move.speed = 3f;
		Sphere(g, 0.2f);
		return Prefab(g).transform;
	}

	/// <summary>
	/// The sphere is not a trigger. Against the ship's solid sphere it gives OnCollisionEnter, and
	/// against a trigger such as the shield it gives OnTriggerEnter instead.
	/// </summary>
	Transform EnemyMissile(ParticleSystem explosion)
	{
		GameObject g = Make("EnemyMissile", Vector3.zero);
		EnemyMissileMove move = g.AddComponent<EnemyMissileMove>();
		move.fuse = 5f;
		move.MissileExplosion = explosion;
		g.AddComponent<EnemyMissileTrack>().damping = 2f;
		Sphere(g, 0.2f, trigger: false);
		return Prefab(g).transform;
	}

	/// <summary>
	/// The hit setup that swarm ships, droppers and asteroids share. Holder is the enemy's own
	/// object, so a clone's copy points back at the clone itself.
	/// </summary>
	static swarmEnemyCollision Hits(GameObject g, ParticleSystem explosion, Transform powerUp, int health, int points)
	{
		swarmEnemyCollision hits = g.AddComponent<swarmEnemyCollision>();
		hits.Explosion = explosion;
		hits.PowerUp = powerUp;
		hits.Holder = g;
		hits.health = health;
		hits.points = points;
		return hits;
	}

	/// <summary>
	/// One health and 50 points, with a 0.5 trigger sphere.
	/// </summary>
	Transform Swarm(ParticleSystem explosion, Transform powerUp)
	{
		GameObject g = Make("SwarmEnemy", Vector3.zero);
		g.AddComponent<swarmEnemyMove>();
		Hits(g, explosion, powerUp, 1, 50);
		Sphere(g, 0.5f);
		return Prefab(g).transform;
	}

	/// <summary>A reverse swarm ship with a turret whose trigger sphere is its range.</summary>
	Transform ReverseSwarm(ParticleSystem explosion, Transform powerUp, Transform bolt)
	{
		// The turret's 4-unit trigger sphere shares the ship's root, so RunPhysics never pairs it
		// with the ship's own sphere and it meets only other objects' spheres.
		GameObject g = Make("ReverseSwarmEnemy", Vector3.zero);
		g.AddComponent<RswarmEnemyMove>();
		Hits(g, explosion, powerUp, 1, 50);
		Sphere(g, 0.5f);
		GameObject turret = Make("SwarmTurret", Vector3.zero, g.transform);
		Sphere(turret, 4f);
		SwarmTurretRotate aim = turret.AddComponent<SwarmTurretRotate>();
		aim.cannon = Make("Cannon", Vector3.zero, turret.transform).transform;
		aim.muzzle = Make("Muzzle", new Vector3(0, 0.6f, -0.45f), aim.cannon).transform;
		aim.projectile = bolt;
		return Prefab(g).transform;
	}

	/// <summary>
	/// The collision component gets only the explosion and the power-up here; its health and points
	/// keep their class defaults.
	/// </summary>
	Transform Wave(string name, float index, ParticleSystem explosion, Transform powerUp, Transform shot)
	{
		GameObject g = Make(name, Vector3.zero);
		g.AddComponent<waveEnemyMove>().index = index;
		waveEnemyCollision hits = g.AddComponent<waveEnemyCollision>();
		hits.Explosion = explosion;
		hits.PowerUp = powerUp;
		WaveEnemyShoot shoot = g.AddComponent<WaveEnemyShoot>();
		// The gun sits 0.6 behind the centre along x.
		shoot.gunHolder = Make("Gun", new Vector3(-0.6f, 0, 0), g.transform).transform;
		shoot.projectile = shot;
		Sphere(g, 0.5f);
		return Prefab(g).transform;
	}

	/// <summary>
	/// Builds two prefabs: the circle ship and the spawner that carries it, with four ships and a
	/// DestroyClone of 60 seconds. The spawner's circleShip field points at the ship prefab, and
	/// Instantiate leaves it pointing there because the ship lies outside the cloned tree.
	/// </summary>
	Transform CircleSpawner(ParticleSystem explosion, Transform powerUp)
	{
		GameObject ship = Make("CircleEnemy", Vector3.zero);
		ship.AddComponent<circleEnemyMove>();
		circleEnemyCollision hits = ship.AddComponent<circleEnemyCollision>();
		hits.Explosion = explosion;
		hits.PowerUp = powerUp;
		hits.Holder = ship;
		Sphere(ship, 0.4f);
		Prefab(ship);
		GameObject g = Make("CircleSpawner", Vector3.zero);
		circleEnemyCreate create = g.AddComponent<circleEnemyCreate>();
		create.circleShip = ship;
		create.amountOfShips = 4;
		g.AddComponent<DestroyClone>().timeToEnd = 60f;
		return Prefab(g).transform;
	}

	/// <summary>
	/// Two health and 100 points; the launcher sits 0.6 below the centre, turned 180 degrees about
	/// z.
	/// </summary>
	Transform Dropper(ParticleSystem explosion, Transform powerUp, Transform missile)
	{
		GameObject g = Make("Dropper", Vector3.zero);
		g.AddComponent<dropperMove>();
		g.AddComponent<DropperRotate>();
		Hits(g, explosion, powerUp, 2, 100);
		EnemyShoot shoot = g.AddComponent<EnemyShoot>();
		shoot.eMissileLauncher = Make("Launcher", new Vector3(0, -0.6f, 0), g.transform, rotation: Quaternion.Euler(0, 0, 180)).transform;
		shoot.eMissile = missile;
		Sphere(g, 0.5f);
		return Prefab(g).transform;
	}

	Transform Asteroid(string name, float radius, int health, ParticleSystem explosion, Transform powerUp)
	{
		GameObject g = Make(name, Vector3.zero);
		g.AddComponent<asteroidMove>();
		Hits(g, explosion, powerUp, health, 20);
		Sphere(g, radius);
		return Prefab(g).transform;
	}

	/// <summary>The frigate: a sighting turret facing the ship, an aiming turret and an orbiting shot.</summary>
	Transform Frigate(ParticleSystem explosion, Transform powerUp, Transform bolt)
	{
		// Health 20, 500 points and a 1.2 sphere. The sighting turret is turned 180 degrees about
		// y, and the lower turret fires the same enemy bolt through WaveEnemyShoot. The orbit
		// shot's mainBody is the frigate, which Instantiate remaps to the clone's own root.
		GameObject g = Make("Frigate", Vector3.zero);
		CapitalShipMove move = g.AddComponent<CapitalShipMove>();
		move.speed = 0.5f;
		CapitalEnemyCollision hits = g.AddComponent<CapitalEnemyCollision>();
		hits.Explosion = explosion;
		hits.PowerUp = powerUp;
		hits.health = 20;
		hits.points = 500;
		Sphere(g, 1.2f);
		GameObject sight = Make("CapitalTurret", new Vector3(0, 0.6f, 0), g.transform, rotation: Quaternion.Euler(0, 180, 0));
		CapitalTurretRotate capital = sight.AddComponent<CapitalTurretRotate>();
		capital.cannon = Make("Cannon", Vector3.zero, sight.transform).transform;
		capital.muzzle = Make("Muzzle", new Vector3(0, 0.6f, -0.45f), capital.cannon).transform;
		capital.projectile = bolt;
		capital.reloadTime = 3;
		capital.turnSpeed = 1f;
		GameObject turret = Make("Turret", new Vector3(0, -0.6f, 0), g.transform);
		turret.AddComponent<TurretRotate>();
		WaveEnemyShoot shoot = turret.AddComponent<WaveEnemyShoot>();
		shoot.gunHolder = Make("Muzzle", new Vector3(0, 0.6f, -0.45f), turret.transform).transform;
		shoot.projectile = bolt;
		Make("OrbitShot", new Vector3(0, 1.6f, 0), g.transform).AddComponent<RotateAroundProjectile>().mainBody = g.transform;
		return Prefab(g).transform;
	}

	/// <summary>
	/// Helper for the player's turrets: the muzzle is 0.3 ahead, turned by Right, and the turret
	/// object is returned rather than its transform.
	/// </summary>
	GameObject Turret(string name, Vector3 position, Transform ship, Transform bolt)
	{
		GameObject turret = Make(name, position, ship);
		WaveEnemyShoot shoot = turret.AddComponent<WaveEnemyShoot>();
		shoot.gunHolder = Make("TurretMuzzle", new Vector3(0.3f, 0, 0), turret.transform, rotation: Right).transform;
		shoot.projectile = bolt;
		return turret;
	}

	/// <summary>The player's ship of this level, with its model, muzzles, missiles, turrets and shield.</summary>
	GameObject Ship(Transform gun, Transform plasma, Transform magma, Transform laser, Transform missile, Transform turretBolt,
		ParticleSystem explosion, ParticleSystem smallExplosion)
	{
		// The ship's solid 0.5 sphere. The shield's larger trigger sphere is a child, so the two
		// share a root and are never paired.
		GameObject g = Make("Ship", Vector3.zero, tag: ShipTag);
		g.AddComponent<AudioSource>();
		Sphere(g, 0.5f, trigger: false);
		ShipControls controls = g.AddComponent<ShipControls>();
		controls.EngineFlare1 = Make("EngineFlare1", new Vector3(-0.6f, 0.2f, 0), g.transform).AddComponent<ParticleSystem>();
		controls.EngineFlare2 = Make("EngineFlare2", new Vector3(-0.6f, -0.2f, 0), g.transform).AddComponent<ParticleSystem>();
		Make("Model", Vector3.zero, g.transform).AddComponent<ShipRotation>();
		Transform muzzle = Make("Muzzle", new Vector3(0.9f, 0.25f, 0), g.transform, rotation: Right).transform;
		Transform muzzleL = Make("MuzzleL", new Vector3(0.9f, -0.25f, 0), g.transform, rotation: Right).transform;
		Transform holder = Make("MissileHolder", new Vector3(0, -0.4f, 0), g.transform).transform;
		Transform launcher = Make("MissileLauncher", new Vector3(0.3f, 0, 0), holder, rotation: Right).transform;
		Transform up = Make("SideShotUp", new Vector3(0.5f, 0.4f, 0), g.transform).transform;
		Transform down = Make("SideShotDown", new Vector3(0.5f, -0.4f, 0), g.transform).transform;
		// F gets PlayerShootF with one turret on a TurretHolder; C and B both get PlayerShoot with
		// four turrets, above and below at two distances.
		if (Kind == 'F')
		{
			PlayerShootF shoot = g.AddComponent<PlayerShootF>();
			shoot.muzzle = muzzle; shoot.muzzleL = muzzleL; shoot.missileHolder = holder; shoot.missilelauncher = launcher;
			shoot.sideShotUp = up; shoot.sideShotDown = down;
			shoot.turretholder = Make("TurretHolder", new Vector3(-0.2f, 0.5f, 0), g.transform).transform;
			shoot.turret = Turret("Turret", Vector3.zero, shoot.turretholder, turretBolt);
			shoot.gun = gun; shoot.missile = missile; shoot.plasma = plasma; shoot.magma = magma; shoot.laser = laser;
			shoot.fireFreq = 0.25f; shoot.plasmaFreq = 0.3f; shoot.magmaFreq = 0.4f; shoot.laserFreq = 0.1f;
		}
		else
		{
			PlayerShoot shoot = g.AddComponent<PlayerShoot>();
			shoot.muzzle = muzzle; shoot.muzzleL = muzzleL; shoot.missileHolder = holder; shoot.missilelauncher = launcher;
			shoot.sideShotUp = up; shoot.sideShotDown = down;
			shoot.turret = Turret("Turret", new Vector3(-0.2f, 0.5f, 0), g.transform, turretBolt);
			shoot.turret1 = Turret("Turret1", new Vector3(-0.2f, -0.5f, 0), g.transform, turretBolt);
			shoot.turret2 = Turret("Turret2", new Vector3(-0.5f, 0.7f, 0), g.transform, turretBolt);
			shoot.turret3 = Turret("Turret3", new Vector3(-0.5f, -0.7f, 0), g.transform, turretBolt);
			shoot.gun = gun; shoot.missile = missile; shoot.plasma = plasma; shoot.magma = magma; shoot.laser = laser;
			shoot.fireFreq = 0.25f; shoot.plasmaFreq = 0.3f; shoot.magmaFreq = 0.4f; shoot.laserFreq = 0.1f;
		}
		// Tagged Shield for C, and Shield plus the letter for F and B.
		GameObject shield = Make("Shield", Vector3.zero, g.transform, tag: Kind == 'C' ? "Shield" : "Shield" + Kind);
		shield.AddComponent<AudioSource>();
		shield.AddComponent<Renderer>();
		Sphere(shield, 0.8f);
		shield.AddComponent<Shield>();
		ParticleSystem lost = smallExplosion;
		AudioClip warning = new AudioClip("ShieldWarning"), hullWarning = new AudioClip("HullWarning");
		// Each level has its own shield and hull classes, and all three get the same values: the
		// shield object, the small explosion and the two warning clips.
		if (Kind == 'C')
		{
			ShieldHealth s = shield.AddComponent<ShieldHealth>(); s.EnergyShield = shield; s.shieldLost = lost; s.shieldSound = warning;
			HealthC h = g.AddComponent<HealthC>(); h.deathExplosion = explosion; h.healthSound = hullWarning;
		}
		else if (Kind == 'F')
		{
			ShieldHealthF s = shield.AddComponent<ShieldHealthF>(); s.EnergyShield = shield; s.shieldLost = lost; s.shieldSound = warning;
			HealthF h = g.AddComponent<HealthF>(); h.deathExplosion = explosion; h.healthSound = hullWarning;
		}
		else
		{
			ShieldHealthB s = shield.AddComponent<ShieldHealthB>(); s.EnergyShield = shield; s.shieldLost = lost; s.shieldSound = warning;
			HealthB h = g.AddComponent<HealthB>(); h.deathExplosion = explosion; h.healthSound = hullWarning;
		}
		// Made a prefab last, which takes the muzzles, turrets and shield out of the scene along
		// with it.
		return Prefab(g);
	}

	/// <summary>Runs the given seconds of game time, frame by frame; stops early once the level has ended.</summary>
	public void Run(float seconds)
	{
		// The frame count is seconds over the 1/60 step, rounded: 0.5 s runs 30 frames, 0.01 s
		// runs one (0.6 rounds up), and 0.005 s runs none. The end test comes before each frame,
		// so nothing runs once the level has ended.
		for (int frames = (int)Math.Round(seconds / EngineLoop.Step); frames > 0 && !Ended; frames--)
			EngineLoop.Tick();
	}

	/// <summary>
	/// True once something has asked to quit or to load another level; after a level load,
	/// RunDestroys has emptied the scene.
	/// </summary>
	public bool Ended => EngineLoop.QuitRequested || EngineLoop.LoadedLevel != null;

	/// <summary>The live player ship, or null while none is in the scene.</summary>
	public GameObject Ship() => GameObject.FindWithTag(ShipTag);

	/// <summary>
	/// Reads the static powerUp of this level's controller class; values 1 to 10 index Stages.
	/// </summary>
	public int PowerUpStage => Kind == 'C' ? LivesKeeper.powerUp : Kind == 'F' ? LivesKeeperF.powerUp : LivesKeeperB.powerUp;

	/// <summary>
	/// An exact comparison: only pure red counts, and any other shade, or the default white, does
	/// not.
	/// </summary>
	public static bool IsRed(UILabel label) => label.color.r == 1 && label.color.g == 0 && label.color.b == 0;

	/// <summary>
	/// Counts live scene objects with any of the four enemy hit components. Swarm ships, reverse
	/// swarms, droppers and asteroids count through swarmEnemyCollision; a circle spawner itself
	/// has none of them and is not counted.
	/// </summary>
	public int Enemies() => EngineLoop.SceneObjects().Count(g => g.GetComponent<swarmEnemyCollision>() != null
		|| g.GetComponent<waveEnemyCollision>() != null || g.GetComponent<circleEnemyCollision>() != null || g.GetComponent<CapitalEnemyCollision>() != null);

	/// <summary>
	/// Lists the selected guns with their shared static damage, then the missile and turret types.
	/// Only F reads PlayerShootF, so B reports PlayerShoot's statics, as C does.
	/// </summary>
	string Weapons()
	{
		bool f = Kind == 'F';
		var weapons = new List<string>();
		if (f ? PlayerShootF.gunSelected : PlayerShoot.gunSelected) weapons.Add("gun " + LaserBoltMove.damage);
		if (f ? PlayerShootF.plasmaSelected : PlayerShoot.plasmaSelected) weapons.Add("plasma " + PlasmaMove.damage);
		if (f ? PlayerShootF.magmaSelected : PlayerShoot.magmaSelected) weapons.Add("magma " + MagmaMove.damage);
		if (f ? PlayerShootF.laserSelected : PlayerShoot.laserSelected) weapons.Add("laser " + LaserStreamMove.damage);
		weapons.Add("missiles " + (f ? PlayerShootF.missileType : PlayerShoot.missileType));
		weapons.Add("turrets " + (f ? PlayerShootF.turretType : PlayerShoot.turretType));
		return string.Join(", ", weapons);
	}

	/// <summary>The status line: time, HUD, power-up stage, the ship and the enemies.</summary>
	public string Status()
	{
		// red lists the HUD labels whose colour is exact red, leaving out the two message labels.
		// A stage outside 1 to 10 shows as none; stage 4 shows turret on C and F and side on B.
		int stage = PowerUpStage;
		string red = string.Join(",", Labels.Where(l => l.Key != "getReady" && l.Key != "gameOver" && IsRed(l.Value)).Select(l => l.Key));
		GameObject ship = Ship();
		string line = $"t={Time.time:F2} lives={Labels["livesCounter"].text} score={Labels["scoreCounter"].text}"
			+ $" shield={Sliders["shieldStrength"].sliderValue:F2} hull={Sliders["hullStrength"].sliderValue:F2}"
			+ $" stage={(stage > 0 && stage <= 10 ? Stages[stage - 1] : "none")} red=[{red}]";
		if (Labels["getReady"].enabled) line += " GET READY";
		if (Labels["gameOver"].enabled) line += " GAME OVER";
		// With no object carrying the ship's tag in the scene, this shows ship=none.
		line += ship == null ? " ship=none" : $" ship=({ship.transform.position.x:F2}, {ship.transform.position.y:F2})";
		return line + $" weapons=[{Weapons()}] enemies={Enemies()}";
	}

	/// <summary>Each live scene object at the top of its hierarchy, with its position.</summary>
	public IEnumerable<string> Objects() => EngineLoop.SceneObjects().Where(g => g.transform.parent == null && g.activeInHierarchy)
		.Select(g => $"{g.name} {g.transform.position}");
}
