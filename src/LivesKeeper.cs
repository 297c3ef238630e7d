/*
 * Runs the player's lives-and-upgrades HUD: it respawns the ship, ends the game and drives a
 * ten-entry upgrade menu. Its state is held in static fields, both here and on PlayerShoot,
 * ShipControls, Stealth, HealthC, ShieldHealth and the projectile move classes, which this
 * component reads and writes directly. Each frame Update smooths the accelerometer, refreshes the
 * counters and sliders, and for the entry chosen by powerUp pulses that label and applies the
 * upgrade when the b key is held or the device is shaken. RespawnCheck starts the respawn or
 * game-over coroutine from the static flags, and Start calls it once with respawn set.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LivesKeeper : MonoBehaviour
{
	
	/// <summary>
	/// Position and rotation at which Respawn instantiates the player prefab.
	/// </summary>
	public Transform respawnPoint;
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
    public float accelerometerUpdateInterval = 1.0f / 60.0f;
    public float lowPassKernelWidthInSeconds = 1.0f;
    /// <summary>
    /// Compared against a squared magnitude, so Start squares it once: the default 1 stays 1, while
    /// 1.5 would become 2.25.
    /// </summary>
    public float shakeDetectionThreshold = 1.0f;
    private float lowPassFilterFactor;
    /// <summary>
    /// Seeded from the live reading in Start; starting from zero would make the first delta the
    /// whole gravity vector and could register a false shake.
    /// </summary>
    private Vector3 lowPassValue = Vector3.zero;
    [System.NonSerialized]
    public static int lives = 4;
    [System.NonSerialized]
    public static int score;
    [System.NonSerialized]
    public static int powerUp;
    public UILabel livesCounter;
    public UILabel scoreCounter;
    public UISlider shieldStrength;
    public UISlider hullStrength;
    [System.NonSerialized]
    public static bool invincible;
    public UILabel speed;
	public UILabel guns;
	public UILabel shield;
	public UILabel turret;
	public UILabel missile;
	public UILabel plasma;
	public UILabel magma;
	public UILabel hull;
	public UILabel laser;
	public UILabel stealth;
	public UILabel getReady;
	public UILabel gameOver;
	
	[System.NonSerialized]
	public static bool respawn;
	[System.NonSerialized]
	public static bool gameOver1;
	Vector3 acceleration;
	private Vector3 deltaAcceleration;
	
	public LivesKeeper()
	{
		// The factor is set here from the field initialisers, before the Inspector applies
		// serialized values, and again in Start from the Inspector's values; with the defaults it
		// is (1/60)/1 ≈ 0.0167 of the way toward each new sample per frame.
		lowPassFilterFactor = accelerometerUpdateInterval / lowPassKernelWidthInSeconds;
	}
	
	/// <summary>
	/// Static fields survive scene loads, so the weapon types and score are reset each time this
	/// object wakes; lives is not reset here.
	/// </summary>
	void Awake()
    {
        PlayerShoot.plasmaType = 0;
        PlayerShoot.magmaType = 0;
        PlayerShoot.laserType = 0;
        score = 0;
    }

    void Start()
    {
		gameOver.enabled = false;
        respawn = true;
        gameOver1 = false;
        RespawnCheck();
        // Squared once here so Update can compare against sqrMagnitude without taking a square
        // root.
        shakeDetectionThreshold *= shakeDetectionThreshold;
        lowPassFilterFactor = accelerometerUpdateInterval / lowPassKernelWidthInSeconds;
        lowPassValue = Input.acceleration;
        Heyzap.start(Heyzap.FLAG_NO_OPTIONS);
    }
	
	 /// <summary>
	 /// Reads the two static flags each time it is called and starts the matching coroutine; both
	 /// can start in the same call if both are set.
	 /// </summary>
	 public void RespawnCheck() {
	if (respawn)
		StartCoroutine(Respawn());
		
	if (gameOver1)
		StartCoroutine(GameOver());
	}
	
	IEnumerator GameOver()
	{
	// Shows the label, submits the score, then after five seconds clears the flag and score, fades
	// out and after five more seconds loads the StartMenu scene.
	gameOver.enabled = true;
	Heyzap.submitScore(score, score + " points", "LEADERBOARD_ID");
	yield return new WaitForSeconds(5);
	gameOver1 = false;
	score = 0;
	// Requires a scene object named Fader carrying FadeInOut; without one this line throws and the
	// menu scene is never loaded.
	GameObject.Find("Fader").GetComponent<FadeInOut>().fadeOut();
	yield return new WaitForSeconds(5);
	Application.LoadLevel("StartMenu");
	
	}
	
	/// <summary>
	/// Resets the basic gun and menu, shows Get Ready for five seconds, spawns the ship, then after
	/// five more seconds ends the spawn protection and strips upgrades as a death penalty.
	/// </summary>
	IEnumerator Respawn()
	{
		PlayerShoot.gunType = 0;
		PlayerShoot.gunSelected = true;
		powerUp = 0;
		getReady.enabled = true;
		yield return new WaitForSeconds(5);
		getReady.enabled = false;
		// Stealth on plus five extra seconds of invincibleTime shield the new ship until the flag
		// is cleared below.
		Stealth.stealthOn = 1;
		Stealth.invincibleTime += 5;
		Instantiate(player, respawnPoint.position, respawnPoint.rotation);
		speed.color = Color.white;
		guns.color = Color.white;
		shield.color = Color.white;
		turret.color = Color.white;
		missile.color = Color.white;
		plasma.color = Color.white;
		magma.color = Color.white;
		hull.color = Color.white;
		laser.color = Color.white;
		stealth.color = Color.white;
		// Cleared here so a later RespawnCheck call does not spawn a second ship.
		respawn = false;
		yield return new WaitForSeconds(5);
		Stealth.stealthOn = 0;
		HealthC.canDamage = true;
		
		// Both speeds drop only when both exceed 1, so a ship at speed 1 on either axis keeps its
		// speeds.
		if (ShipControls.HSpeed > 1 && ShipControls.VSpeed > 1)
		{
		ShipControls.HSpeed -= 1;
		ShipControls.VSpeed -= 1;
		}
		
		// Two gun levels are lost, for example 3 becomes 1; values of 0 or 1 are left alone.
		if (PlayerShoot.gunType > 1)
		PlayerShoot.gunType -= 2;
		
		// Turrets 1 and 2 drop to none and 3 and 4 drop to 2. The order matters: 3 becomes 2 only
		// after the check for 2 has passed, so it is not pushed on to 0.
		if (PlayerShoot.turretType == 1)
		PlayerShoot.turretType = 0;
		
		if (PlayerShoot.turretType == 2)
		PlayerShoot.turretType = 0;
		
		if (PlayerShoot.turretType == 3)
		PlayerShoot.turretType = 2;
		
		if (PlayerShoot.turretType == 4)
		PlayerShoot.turretType = 2;
		
		// Plasma, magma and level-1 laser are removed outright and the basic gun is restored.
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
		
		// Missiles lose one level, so 4 becomes 3 and 0 stays 0.
		if (PlayerShoot.missileType >= 1)
		PlayerShoot.missileType -= 1;
		
		if (PlayerShoot.laserType == 1)
		{
		PlayerShoot.laserType = 0;
		PlayerShoot.gunType = 0;
		}
	}
	
    void Update()
    {
        Debug.Log("Stealth - " + Stealth.stealthOn);
        Debug.Log("Stealth Time - " + Stealth.invincibleTime);
        acceleration = Input.acceleration;
        // Moves the smoothed value a fraction of the way toward each new reading; the delta is the
        // fast part. With factor 1/60 a sudden reading of (1.2,0,0) from a zero baseline gives a
        // delta whose squared length is about 1.42, which clears the default threshold of 1 and
        // counts as a shake.
        lowPassValue = Vector3.Lerp(lowPassValue, acceleration, lowPassFilterFactor);
        deltaAcceleration = acceleration - lowPassValue;
        livesCounter.text = lives.ToString();
		scoreCounter.text = score.ToString();
		// Shield is shown out of 20 and hull out of 10; the labels turn red only when exactly
		// full, for example 20/20f is 1.
		shieldStrength.sliderValue = ShieldHealth.shield / 20f;
		hullStrength.sliderValue = HealthC.health / 10f;
		
		if (shieldStrength.sliderValue == 1)
		shield.color = Color.red;
		
		if (hullStrength.sliderValue == 1)
		hull.color = Color.red;
		
		// Alpha runs from 0 to 1 and back over two seconds and is used to pulse the selected
		// label.
		float a = Mathf.PingPong(Time.time, 1);
		// Keeps the selection within the ten menu entries.
		powerUp = Mathf.Clamp(powerUp, 0, 10);
		
        // Each entry follows the same pattern. Its label pulses, and b or a shake applies the
        // upgrade, plays its sound and resets the selection to 0. If that upgrade is already
        // capped, the entry is marked red and the selection moves on. Because the checks run in
        // sequence, the next entry's block runs in this same frame, so several capped entries can
        // be skipped at once.
        if (powerUp == 1)
        {	
        Color speedColor = speed.color;
        speedColor.a = a;
        speed.color = speedColor;
     
       		if (Input.GetKey("b") || deltaAcceleration.sqrMagnitude >= shakeDetectionThreshold)
	        {
	        ShipControls.HSpeed++;
	        ShipControls.VSpeed++;
	        powerUp = 0;
			speed.color = Color.white;
			audio.PlayOneShot(speedSound, 1);
	        }
	        
        	else if (ShipControls.HSpeed == 4 && ShipControls.VSpeed == 4)
        	{
        	powerUp++;
        	speed.color = Color.red;
        	}
        }

        
        if (powerUp == 2)
        {
        // The previous entry's label is reset when the selection moves past it.
        speed.color = Color.white;
        Color gunsColor = guns.color;
        gunsColor.a = a;
        guns.color = gunsColor;
        
	        if (Input.GetKey("b") || deltaAcceleration.sqrMagnitude >= shakeDetectionThreshold)
	        {
			PlayerShoot.gunType = 1;
			PlayerShoot.plasmaType = 0;
			PlayerShoot.magmaType = 0;
			PlayerShoot.laserType = 0;
			PlayerShoot.turretType = 0;
			PlayerShoot.gunSelected = true;
			PlayerShoot.plasmaSelected = false;
			PlayerShoot.magmaSelected = false;
			PlayerShoot.laserSelected = false;
	        // Choosing guns selects the basic gun and raises bolt damage by one; it is capped at
	        // 5.
	        LaserBoltMove.damage += 1;
	        powerUp = 0;
			guns.color = Color.white;
			plasma.color = Color.white;
			magma.color = Color.white;
			laser.color = Color.white;
			audio.PlayOneShot(gunsSound, 1);
	        }
        
 			else if (LaserBoltMove.damage == 5)
        	{
        	powerUp++;
        	guns.color = Color.red;
        	}
     
        }
        
        if (powerUp == 3)
 		{
        // Leaves the guns label red if that upgrade is capped, so passing over it keeps the cap
        // visible.
        if (LaserBoltMove.damage == 5)
        	{
        	guns.color = Color.red;
        	}
		else
        guns.color = Color.white;
        Color shieldColor = shield.color;
        shieldColor.a = a;
        shield.color = shieldColor;
        
	        if (Input.GetKey("b") || deltaAcceleration.sqrMagnitude >= shakeDetectionThreshold)
	        {
	        ShieldHealth.shield += 1;
	        powerUp = 0;
			shield.color = Color.white;
			audio.PlayOneShot(shieldSound, 1);
	        }
	        
	        else if (ShieldHealth.shield > 19)
        	{
        	powerUp++;
        	shield.color = Color.red;
        	}     

        }
 
 		if (powerUp == 4)
 		{
 		if (ShieldHealth.shield > 19)
 		shield.color = Color.red;
 		else
 		shield.color = Color.white;
        Color turretColor = turret.color;
        turretColor.a = a;
        turret.color = turretColor;
        
	        if (Input.GetKey("b") || deltaAcceleration.sqrMagnitude >= shakeDetectionThreshold)
	        {
	        PlayerShoot.turretType += 1;
	        powerUp = 0;
			turret.color = Color.white;
			audio.PlayOneShot(sideSound, 1);
	        }
	        
	       	// Four turrets is the cap; the entry is marked red and skipped.
	       	else if (PlayerShoot.turretType == 4)
        	{
        	powerUp++;
        	turret.color = Color.red;
        	}

 		}
 		
        if (powerUp == 5)
        {
        turret.color = Color.white;        	
        Color missileColor = missile.color;
        missileColor.a = a;
        missile.color = missileColor;
        
	        if (Input.GetKey("b") || deltaAcceleration.sqrMagnitude >= shakeDetectionThreshold)
	        {
	        PlayerShoot.missileType += 1;
	        powerUp = 0;
			missile.color = Color.white;
			audio.PlayOneShot(missileSound, 1);
	        }
	        
	        else if (PlayerShoot.missileType == 4)
        	{
        	powerUp++;
        	missile.color = Color.red;
        	}
        
        }
        
        if (powerUp == 6)
        {
        missile.color = Color.white;
        Color plasmaColor = plasma.color;
        plasmaColor.a = a;
        plasma.color = plasmaColor;
        
	        if (Input.GetKey("b") || deltaAcceleration.sqrMagnitude >= shakeDetectionThreshold)
	        {
	        PlasmaMove.damage += 1;
	        powerUp = 0;
	        plasma.color = Color.white;
	        // The plain gun is switched off with -1 while plasma is the selected weapon.
	        PlayerShoot.gunType = -1;
	        PlayerShoot.plasmaType = 1;
	        PlayerShoot.magmaType = 0;
	        PlayerShoot.laserType = 0;
	        PlayerShoot.plasmaSelected = true;
	        PlayerShoot.gunSelected = false;
	        PlayerShoot.magmaSelected = false;
	        PlayerShoot.laserSelected = false;
			guns.color = Color.white;
			plasma.color = Color.white;
			laser.color = Color.white;
			audio.PlayOneShot(plasmaSound, 1);
	        }
	        
	        else if (PlasmaMove.damage == 10)
        	{
        	powerUp++;
        	plasma.color = Color.red;
        	}
	    }
	    
	    if (powerUp == 7)
	    {
	    plasma.color = Color.white;
	    Color magmaColor = magma.color;
	    magmaColor.a = a;
	    magma.color = magmaColor;
	        if (Input.GetKey("b") || deltaAcceleration.sqrMagnitude >= shakeDetectionThreshold)
	        {
	        MagmaMove.damage += 1;
	        powerUp = 0;
	        magma.color = Color.white;
	        PlayerShoot.gunType = 0;
	        PlayerShoot.plasmaType = 0;
	        PlayerShoot.magmaType = 1;
	        PlayerShoot.laserType = 0;
	        PlayerShoot.magmaSelected = true;
	        PlayerShoot.gunSelected = false;
	        PlayerShoot.plasmaSelected = false;
	        PlayerShoot.laserSelected = false;
			guns.color = Color.white;
			plasma.color = Color.white;
			laser.color = Color.white;
			audio.PlayOneShot(magmaSound, 1);
	        }
	        
	        else if (MagmaMove.damage == 12)
        	{
        	powerUp++;
        	magma.color = Color.red;
        	}
	    
	    }
	    
 		if (powerUp == 8)
 		{
 		magma.color = Color.white;
        Color hullColor = hull.color;
        hullColor.a = a;
        hull.color = hullColor;
        
        if (Input.GetKey("b") || deltaAcceleration.sqrMagnitude >= shakeDetectionThreshold)
	        {
	        HealthC.health += 1;
	        powerUp = 0;
			hull.color = Color.white;
			audio.PlayOneShot(hullSound, 1);
	        }
	        else if (HealthC.health > 9)
        	{
        	powerUp++;
        	hull.color = Color.red;
        	}

 		}
          
  		if (powerUp == 9)
  		{
  		hull.color = Color.white;
        Color laserColor = laser.color;
        laserColor.a = a;
        laser.color = laserColor;
        
	        if (Input.GetKey("b") || deltaAcceleration.sqrMagnitude >= shakeDetectionThreshold)
	        {
	        LaserStreamMove.damage += 1;
	        powerUp = 0;
	        laser.color = Color.white;
	        PlayerShoot.gunType = 0;
	        PlayerShoot.plasmaType = 0;
	        PlayerShoot.magmaType = 0;
	        PlayerShoot.laserType = 1;
	        PlayerShoot.laserSelected = true;
	        PlayerShoot.gunSelected = false;
	        PlayerShoot.plasmaSelected = false;
	        PlayerShoot.magmaSelected = false;
			guns.color = Color.white;
			plasma.color = Color.white;
			laser.color = Color.white;
			audio.PlayOneShot(laserSound, 1);
	        }
	        
	        else if (LaserStreamMove.damage == 14)
        	{
        	powerUp++;
        	laser.color = Color.red;
        	}
  		}
  		// Stealth has no cap branch, so it stays selected until used; each use adds ten seconds of
  		// invincibleTime.
  		if (powerUp == 10)
  		{
  		laser.color = Color.white;
        Color stealthColor = stealth.color;
        stealthColor.a = a;
        stealth.color = stealthColor;
        
	        if (Input.GetKey("b") || deltaAcceleration.sqrMagnitude >= shakeDetectionThreshold)
	        {
	        audio.PlayOneShot(stealthSound, 1);
	        powerUp = 0;
	        Stealth.stealthOn = 1;
	        Stealth.invincibleTime += 10;
	        stealth.color = Color.red;
	        if (Stealth.stealthOn == 0)
	        stealth.color = Color.white;
	        }
	     }
	    // Checked every frame; holding Escape exits the application.
	    Quit();
    }
	
	 void Quit() {
    if (Input.GetKey("escape"))
    Application.Quit();
    }
	
}
