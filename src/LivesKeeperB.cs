using UnityEngine;
using System.Collections;

/*
LivesKeeperB.cs
Keeps track of lives.
Also displays game over if there are no lives left.
*/

[System.Serializable]
public class LivesKeeperB : MonoBehaviour
{
	// point where the ship spawns
	public Transform respawnPoint;

	[System.NonSerialized] public static int lives = 4;

	[System.NonSerialized] public static int score;

	[System.NonSerialized] public static int powerUp;

	public GameObject player;

	public ParticleSystem SpeedPowerUp;

	public Transform Engine1;

	public Transform Engine2;

	public AudioClip powerUpSound;

	public AudioClip speedSound;

	public AudioClip gunsSound;

	public AudioClip shieldSound;

	public AudioClip sideSound;

	public AudioClip missileSound;

	public AudioClip plasmaSound;

	public AudioClip magmaSound;

	public AudioClip hullSound;

	public AudioClip laserSound;

	public AudioClip stealthSound;

	public UILabel livesCounter;

	public UILabel scoreCounter;

	public UISlider shieldStrength;

	public UISlider hullStrength;

	public UILabel speed;

	public UILabel guns;

	public UILabel shield;

	public UILabel side;

	public UILabel missile;

	public UILabel plasma;

	public UILabel magma;

	public UILabel hull;

	public UILabel laser;

	public UILabel stealth;

	public UILabel getReady;

	public UILabel gameOver;

	[System.NonSerialized] public static bool respawn;

	[System.NonSerialized] public static bool gameOver1;

	public float accelerometerUpdateInterval = 1.0f / 60.0f;

	public float lowPassKernelWidthInSeconds = 1.0f;

	public float shakeDetectionThreshold = 1.0f;

	private float lowPassFilterFactor;

	private Vector3 lowPassValue = Vector3.zero;

	private Vector3 acceleration;
	private Vector3 deltaAcceleration;

	public LivesKeeperB()
	{
		// Computed from the field initialisers, and again in Start from the Inspector's values.
		// With the defaults, (1/60) / 1 gives about 0.0167, so the smoothed reading moves about 1.7%
		// toward each new sample.
		lowPassFilterFactor = accelerometerUpdateInterval / lowPassKernelWidthInSeconds;
	}

	// initializes plasma/magma/laser type to 0 when the game start
	public virtual void  Awake()
	{
		PlayerShoot.plasmaType = 0;
		PlayerShoot.magmaType = 0;
		PlayerShoot.laserType = 0;
	}

	public virtual void  Start()
	{
		gameOver.enabled = false;
		respawn = true;
		gameOver1 = false;
		RespawnCheck();

		// Squared once so it can be compared with sqrMagnitude without a square root. A threshold
		// of 2 becomes 4. Because Start runs once, the value is squared only once.
		shakeDetectionThreshold *= shakeDetectionThreshold;
		lowPassFilterFactor = accelerometerUpdateInterval / lowPassKernelWidthInSeconds;
		// Seeds the filter with the current reading so the first frames don't see a jump from zero
		// and count it as a shake.
		lowPassValue = Input.acceleration;

		Heyzap.start(Heyzap.FLAG_NO_OPTIONS);
	}

	public virtual IEnumerator  GameOver()
	{
		gameOver.enabled = true;

		// The score is submitted before the 5 second wait, while the game over label is showing.
		Heyzap.submitScore(score, score + " points", "LEADERBOARD_ID");

		yield return new WaitForSeconds(5);
		gameOver1 = false;
		// The score is cleared before the fade and the menu load, so the next game starts at 0.
		score = 0;
		GameObject.Find("Fader").GetComponent<FadeInOut>().fadeOut();
		yield return new WaitForSeconds(5);
		Application.LoadLevel("StartMenu");
	}

	// if the ship is destroyed, it spawns again
	public virtual void  RespawnCheck()
	{
		// Start sets respawn to true, so the first ship is also spawned through Respawn.
		if (respawn == true)
			StartCoroutine(Respawn());
		if (gameOver1 == true)
			StartCoroutine(GameOver());
	}

	public virtual IEnumerator  Respawn()
	{
		// sets the weapon back to default and disables powerup counter while respawning
		PlayerShoot.gunType = 0;
		PlayerShoot.gunSelected = true;
		// powerUp is 0 while the ship is gone, so no slot blinks and no shake can be claimed.
		powerUp = 0;

		getReady.enabled = true;
		// The "get ready" label shows for 5 seconds before the ship appears.
		yield return new WaitForSeconds(5);

		// sets stealth to on and adds time to the current stealth timer
		Stealth.stealthOn = 1;
		// The ship spawns invincible. Time is added to whatever stealth time is left rather than
		// replacing it.
		Stealth.invincibleTime += 5;

		getReady.enabled = false;

		// instantiates a new player ship after death
		Instantiate(player, respawnPoint.position, respawnPoint.rotation);

		// resets all power-up counters
		speed.color = Color.white;
		guns.color = Color.white;
		shield.color = Color.white;
		side.color = Color.white;
		missile.color = Color.white;
		plasma.color = Color.white;
		magma.color = Color.white;
		hull.color = Color.white;
		laser.color = Color.white;
		stealth.color = Color.white;

		// The stealth flag is cleared 5 seconds after spawning, and the downgrades below apply
		// only after that.
		yield return new WaitForSeconds(5);

		Stealth.stealthOn = 0;

		// controls downgrade of power-up when ship dies
		if (ShipControls.HSpeed > 1 && ShipControls.VSpeed > 1)
		{
			ShipControls.HSpeed--;
			ShipControls.VSpeed--;
		}

		// Gun level 3 drops to 1 and level 2 drops to 0. Level 1 is kept.
		if (PlayerShoot.gunType >= 2)
		{
			PlayerShoot.gunType -= 2;
		}

		if (PlayerShoot.turretType >= 1)
		{
			PlayerShoot.turretType--;
		}

		// These checks run after the gun downgrade. Losing plasma, magma or the laser forces the
		// gun back to 0 whatever the step above left.
		if (PlayerShoot.plasmaType >= 1)
		{
			PlayerShoot.plasmaType = 0;
			PlayerShoot.gunType = 0;
		}

		if (PlayerShoot.magmaType >= 1)
		{
			PlayerShoot.magmaType = 0;
			PlayerShoot.gunType = 0;
		}

		if (PlayerShoot.missileType >= 1)
		{
			PlayerShoot.missileType--;
		}

		// Only laser level 1 is removed here.
		if (PlayerShoot.laserType == 1)
		{
			PlayerShoot.laserType = 0;
			PlayerShoot.gunType = 0;
		}
	}

	public virtual void  Update()
	{
		// accelerometer start

		// Get this frame's accelerometer value.
		acceleration = Input.acceleration;

		// Update the low pass value
		lowPassValue = Vector3.Lerp(lowPassValue, acceleration, lowPassFilterFactor);

		// Calculate the accelleration of the device
		deltaAcceleration = acceleration - lowPassValue;

		// accelerometer end

		// displays number of lives left and score
		livesCounter.text = lives.ToString();
		scoreCounter.text = score.ToString();

		// sets slider value to 0.0f to 1.0f
		shieldStrength.sliderValue = ShieldHealthB.shield / 30f;
		// The hull counts 0 to 15, so 15 gives 1.0.
		hullStrength.sliderValue = HealthB.health / 15f;

		// sets sliders to red if full
		if (shieldStrength.sliderValue == 1)
			shield.color = Color.red;
		if (hullStrength.sliderValue == 1)
			hull.color = Color.red;

		#region cols

		int time = 1; // can be modifed to increase ping pong effect

		// With time = 1 this rises from 0 to 1 and back every 2 seconds. It drives the blinking
		// alpha of the highlighted power-up label.
		float value = Mathf.PingPong(Time.time, time);

		// powerUp is the highlighted slot from 1 to 10, and 0 means none. The blocks run in order
		// within one frame. When a stat is already at its cap, the block bumps powerUp, and the
		// next block handles the new slot in the same frame.
		if (powerUp == 1) // speed
		{
			var col1 = speed.color;

			col1.a = value;

			speed.color = col1;

			// Shaking the device or holding "b" takes the highlighted power-up. powerUp is reset
			// to 0 here, so a held key claims only one power-up.
			if (deltaAcceleration.sqrMagnitude >= shakeDetectionThreshold || Input.GetKey("b"))
			{
				ShipControls.HSpeed++;
				ShipControls.VSpeed++;
				powerUp = 0;
				speed.color = Color.white;

				audio.PlayOneShot(speedSound, 1F);
			}

			// At speed 2 on both axes the slot is skipped, and its label stays red to show the
			// maximum.
			else if (ShipControls.HSpeed == 2 && ShipControls.VSpeed == 2)
			{
				powerUp++;
				speed.color = Color.red;
			}

		}

		if (powerUp == 2) // guns
		{
			// disables previous powerup counter
			speed.color = Color.white;

			var col2 = guns.color;

			col2.a = value;

			guns.color = col2;

			if (deltaAcceleration.sqrMagnitude >= shakeDetectionThreshold || Input.GetKey("b"))
			{
				// sets weapon to default gun
				PlayerShoot.gunType = 1;
				PlayerShoot.plasmaType = 0;
				PlayerShoot.magmaType = 0;
				PlayerShoot.laserType = 0;

				PlayerShoot.gunSelected = true;
				PlayerShoot.plasmaSelected = false;
				PlayerShoot.magmaSelected = false;
				PlayerShoot.laserSelected = false;

				// The same damage counter that the side slot raises. Either slot stops offering
				// once it reaches 10.
				LaserBoltMove.damage++;
				powerUp = 0;

				// changes color back to white
				guns.color = Color.white;
				plasma.color = Color.white;
				magma.color = Color.white;
				laser.color = Color.white;

				audio.PlayOneShot(gunsSound, 1F);
			}

			else if (LaserBoltMove.damage == 10)
			{
				powerUp++;
				guns.color = Color.red;
			}

		}

		if (powerUp == 3) // shield
		{
			// disables previous powerup counter
			guns.color = Color.white;

			var col3 = shield.color;

			col3.a = value;

			shield.color = col3;

			if (deltaAcceleration.sqrMagnitude >= shakeDetectionThreshold || Input.GetKey("b"))
			{
				ShieldHealthB.shield++;
				powerUp = 0;
				shield.color = Color.white;

				audio.PlayOneShot(shieldSound, 1F);
			}

			else if (ShieldHealthB.shield == 30)
			{
				powerUp++;
				shield.color = Color.red;
			}

		}

		if (powerUp == 4) // side
		{
			shield.color = Color.white;

			var col4 = side.color;

			col4.a = value;

			side.color = col4;

			if (deltaAcceleration.sqrMagnitude >= shakeDetectionThreshold || Input.GetKey("b"))
			{
				LaserBoltMove.damage++;
				powerUp = 0;
				side.color = Color.white;

				audio.PlayOneShot(sideSound, 1F);
			}

			else if (LaserBoltMove.damage == 10)
			{
				powerUp++;
				side.color = Color.red;
			}
		}

		if (powerUp == 5) // missile
		{
			// disables previous powerup counter
			side.color = Color.white;

			var col5 = missile.color;

			col5.a = value;

			missile.color = col5;

			if (deltaAcceleration.sqrMagnitude >= shakeDetectionThreshold || Input.GetKey("b"))
			{
				PlayerShoot.missileType++;
				powerUp = 0;
				missile.color = Color.white;

				audio.PlayOneShot(missileSound, 1F);
			}

			else if (PlayerShoot.missileType == 8)
			{
				powerUp++;
				missile.color = Color.red;
			}

		}

		if (powerUp == 6) // plasma
		{
			// disables previous powerup counter
			missile.color = Color.white;

			var col6 = plasma.color;

			col6.a = value;

			plasma.color = col6;

			if (deltaAcceleration.sqrMagnitude >= shakeDetectionThreshold || Input.GetKey("b"))
			{
				PlasmaMove.damage++;
				powerUp = 0;
				plasma.color = Color.white;

				// turns the gun type into plasma
				PlayerShoot.gunType = -1;

				PlayerShoot.plasmaType = 1;
				PlayerShoot.magmaType = 0;
				PlayerShoot.laserType = 0;

				PlayerShoot.plasmaSelected = true;
				PlayerShoot.gunSelected = false;
				PlayerShoot.magmaSelected = false;
				PlayerShoot.laserSelected = false;

				// disables previous color changes
				guns.color = Color.white;
				plasma.color = Color.white;
				laser.color = Color.white;

				audio.PlayOneShot(plasmaSound, 1F);
			}

			else if (PlasmaMove.damage == 15)
			{
				powerUp++;
				plasma.color = Color.red;
			}

		}

		if (powerUp == 7) // magma
		{
			// disables previous powerup counter
			plasma.color = Color.white;

			var col7 = magma.color;

			col7.a = value;

			magma.color = col7;

			if (deltaAcceleration.sqrMagnitude >= shakeDetectionThreshold || Input.GetKey("b"))
			{
				MagmaMove.damage++;
				powerUp = 0;
				magma.color = Color.white;

				// turns the gun type into magma
				PlayerShoot.gunType = 0;

				PlayerShoot.plasmaType = 0;
				PlayerShoot.magmaType = 1;
				PlayerShoot.laserType = 0;

				PlayerShoot.magmaSelected = true;
				PlayerShoot.gunSelected = false;
				PlayerShoot.plasmaSelected = false;
				PlayerShoot.laserSelected = false;

				// disables previous color changes
				guns.color = Color.white;
				plasma.color = Color.white;
				laser.color = Color.white;

				audio.PlayOneShot(magmaSound, 1F);
			}

			else if (MagmaMove.damage == 18)
			{
				powerUp++;
				magma.color = Color.red;
			}

		}

		if (powerUp == 8) // hull
		{
			// disables previous powerup counter
			magma.color = Color.white;

			var col8 = hull.color;

			col8.a = value;

			hull.color = col8;

			if (deltaAcceleration.sqrMagnitude >= shakeDetectionThreshold || Input.GetKey("b"))
			{
				HealthB.health += 1;
				powerUp = 0;
				hull.color = Color.white;

				audio.PlayOneShot(hullSound, 1F);
			}

			else if (HealthB.health == 15)
			{
				powerUp++;
				hull.color = Color.red;
			}
		}

		if (powerUp == 9) // laser
		{
			// disables previous powerup counter
			hull.color = Color.white;

			var col9 = laser.color;

			col9.a = value;

			laser.color = col9;

			if (deltaAcceleration.sqrMagnitude >= shakeDetectionThreshold || Input.GetKey("b"))
			{
				LaserStreamMove.damage++;
				powerUp = 0;
				laser.color = Color.white;

				// turns the gun type into laser
				PlayerShoot.gunType = 0;

				PlayerShoot.plasmaType = 0;
				PlayerShoot.magmaType = 0;
				PlayerShoot.laserType = 1;

				PlayerShoot.laserSelected = true;
				PlayerShoot.gunSelected = false;
				PlayerShoot.plasmaSelected = false;
				PlayerShoot.magmaSelected = false;

				// disables previous color changes
				guns.color = Color.white;
				plasma.color = Color.white;
				laser.color = Color.white;

				audio.PlayOneShot(laserSound, 1F);
			}

			else if (LaserStreamMove.damage == 20)
			{
				powerUp++;
				laser.color = Color.red;
			}

		}

		if (powerUp == 10) // stealth
		{
			// disables previous powerup counter
			laser.color = Color.white;

			var col10 = stealth.color;

			col10.a = value;

			stealth.color = col10;

			if (deltaAcceleration.sqrMagnitude >= shakeDetectionThreshold || Input.GetKey("b"))
			{
				audio.PlayOneShot(stealthSound, 1F);
				powerUp = 0;
				Stealth.stealthOn = 1;
				Stealth.invincibleTime += 5;

				stealth.color = Color.red;

				// stealthOn was set to 1 just above, so the label stays red here.
				if (Stealth.stealthOn == 0)
					stealth.color = Color.white;
			}

		}

		#endregion
		Quit();
	}
	
	// quits the app on escape key
	public virtual void  Quit()
	{
		if (Input.GetKey("escape"))
			Application.Quit();
	}

	public virtual void  Main()
	{
	}
}
