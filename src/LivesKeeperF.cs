/*
 * Runs the F mode's lives, score and power-up menu, mostly through static fields that other
 * scripts read and write. Start raises the respawn flag, and RespawnCheck launches Respawn, which
 * resets weapons, spawns the player under a timed stealth shield and later takes back one level of
 * most upgrades. Each Update refreshes the HUD and reads powerUp as the index of the upgrade on
 * offer: pressing b or shaking the device applies it and sets the index to 0, while a maxed
 * upgrade passes the offer on to the next one. GameOver submits the score, fades out and loads the
 * start menu.
 */
using System;
using System.Collections;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class LivesKeeperF : MonoBehaviour
{
    [NonSerialized]
    public static int lives = 4;
    [NonSerialized]
    public static int score;
    [NonSerialized]
    public static int powerUp;
    public Transform respawnPoint;
    public GameObject player;
    public ParticleSystem SpeedPowerUp;
    public Transform missilepod1;
    public GameObject missileHolder;
    [NonSerialized]
    public static bool invincible;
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
    public UILabel turret;
    public UILabel missile;
    public UILabel plasma;
    public UILabel magma;
    public UILabel hull;
    public UILabel laser;
    public UILabel stealth;
    public UILabel getReady;
    public UILabel gameOver;
    [NonSerialized]
    public static bool respawn;
    [NonSerialized]
    public static bool gameOver1;
    public float accelerometerUpdateInterval = 1f / 60f;
    public float lowPassKernelWidthInSeconds = 1f;
    public float shakeDetectionThreshold = 1f;
    float lowPassFilterFactor;
    /// <summary>
    /// This is the running average of Input.acceleration; Start seeds it with the current reading
    /// so that the first frames do not see a shake from a zero start.
    /// </summary>
    Vector3 lowPassValue = Vector3.zero;
    Vector3 acceleration;
    /// <summary>
    /// This is the reading minus its average, the sudden part of the motion that Update treats as a
    /// shake.
    /// </summary>
    Vector3 deltaAcceleration;

    /// <summary>
    /// The filter factor is computed from the field initialisers here, before any Inspector edits
    /// are applied, and again in Start from the edited values; with the defaults it is
    /// (1/60)/1 ≈ 0.0167.
    /// </summary>
    public LivesKeeperF()
    {
        lowPassFilterFactor = accelerometerUpdateInterval / lowPassKernelWidthInSeconds;
    }
    
    public virtual void Awake()
    {
        // Weapon types are static, so they are cleared here so that plasma, magma or laser picks
        // do not carry into a newly loaded level.
        PlayerShootF.plasmaType = 0;
        PlayerShootF.magmaType = 0;
        PlayerShootF.laserType = 0;
        score = 0;
    }
    
    public virtual void Start()
    {
        gameOver.enabled = false;
        // Setting respawn and clearing gameOver1 before RespawnCheck makes it start only Respawn,
        // which spawns the first ship.
        respawn = true;
        gameOver1 = false;
        RespawnCheck();
        // This turns the threshold into a squared length for the sqrMagnitude test in Update: the
        // default 1 stays 1, while 1.5 would become 2.25.
        shakeDetectionThreshold *= shakeDetectionThreshold;
        lowPassFilterFactor = accelerometerUpdateInterval / lowPassKernelWidthInSeconds;
        lowPassValue = Input.acceleration;
        Heyzap.start(Heyzap.FLAG_NO_OPTIONS);
    }
    
    public virtual IEnumerator GameOver()
    {
        gameOver.enabled = true;
        // The score and " points" are joined through Boo's runtime addition, so a score of 1200
        // gives "1200 points".
        Heyzap.submitScore(score, RuntimeServices.op_Addition(score, " points"), "YOUR_LEADERBOARD_ID");
        // The game-over label shows for 5 seconds and the fade gets another 5, so the start menu
        // loads about 10 seconds after GameOver begins.
        yield return new WaitForSeconds(5);
        gameOver1 = false;
        LivesKeeperF.score = 0;
        GameObject.Find("Fader").GetComponent<FadeInOut>().fadeOut();
        yield return new WaitForSeconds(5);
        Application.LoadLevel("StartMenu");
    }
    
    public virtual void RespawnCheck()
    {
        // The flags are checked independently, so if both are set, both coroutines start.
        if (respawn)
            StartCoroutine_Auto(Respawn());
        if (gameOver1)
            StartCoroutine_Auto(GameOver());
    }
    
    public virtual IEnumerator Respawn()
    {
        // The ship comes back with the basic gun selected and no upgrade on offer.
        PlayerShootF.gunType = 0;
        PlayerShootF.gunSelected = true;
        LivesKeeperF.powerUp = 0;
        // The get-ready banner holds for 5 seconds before the ship appears.
        getReady.enabled = true;
        yield return new WaitForSeconds(5);
        getReady.enabled = false;
        Stealth.stealthOn = 1;
        // HealthB and HealthC skip damage while invincibleTime is above zero; adding 5 extends any
        // time left rather than replacing it.
        Stealth.invincibleTime = Stealth.invincibleTime + 5;
        UnityEngine.Object.Instantiate(player, respawnPoint.position, respawnPoint.rotation);
        // All upgrade labels go back to white, which clears any red maxed mark or blink alpha left
        // from the last life.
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
        respawn = false;
        // After a second 5-second grace period, stealth ends and each upgrade below is cut back.
        yield return new WaitForSeconds(5);
        Stealth.stealthOn = 0;
        HealthF.canDamage = true;
        // Speed drops only when both axes are above 1. HSpeed 3 and VSpeed 3 become 2 and 2, but
        // HSpeed 1 with VSpeed 4 is left as it is.
        if (ShipControls.HSpeed > 1 && ShipControls.VSpeed > 1)
        {
            ShipControls.HSpeed--;
            ShipControls.VSpeed--;
        }
        // Bolt damage, turret and missile levels lose one step, with floors of 1 for damage and 0
        // for the other two.
        if (LaserBoltMove.damage > 1)
            LaserBoltMove.damage--;
        if (PlayerShootF.turretType >= 1)
            PlayerShootF.turretType--;
        // Plasma, magma and laser are not stepped down but dropped, which returns the ship to
        // gunType 0; laser is dropped only when its type is exactly 1.
        if (PlayerShootF.plasmaType >= 1)
        {
            PlayerShootF.plasmaType = 0;
            PlayerShootF.gunType = 0;
        }
        if (PlayerShootF.magmaType >= 1)
        {
            PlayerShootF.magmaType = 0;
            PlayerShootF.gunType = 0;
        }
        if (PlayerShootF.missileType >= 1)
            PlayerShootF.missileType--;
        if (PlayerShootF.laserType == 1)
        {
            PlayerShootF.laserType = 0;
            PlayerShootF.gunType = 0;
        }
    }
    
    public virtual void Update()
    {
        // Each frame the average moves lowPassFilterFactor of the way toward the new reading, and
        // the difference counts as shake. With the default factor of about 0.0167 and an average
        // at rest at 0, a jolt of 2 on one axis leaves a delta near 1.97, and its square of 3.87
        // clears a threshold of 1.
        acceleration = Input.acceleration;
        lowPassValue = Vector3.Lerp(lowPassValue, acceleration, lowPassFilterFactor);
        deltaAcceleration = acceleration - lowPassValue;
        // The HUD is refreshed every frame from the static counters, whichever script changed
        // them.
        livesCounter.text = LivesKeeperF.lives.ToString();
        scoreCounter.text = LivesKeeperF.score.ToString();
        // Sliders are normalised against the caps used below, shield 10 and hull 5, so a hull of 3
        // shows 0.6 and a hull of 5 fills the bar.
        shieldStrength.sliderValue = ShieldHealthF.shield / 10f;
        hullStrength.sliderValue = HealthF.health / 5f;
        // A full bar marks its label red, the same mark the power-up chain uses for a maxed
        // upgrade.
        if (shieldStrength.sliderValue == 1)
            shield.color = Color.red;
        if (hullStrength.sliderValue == 1)
            hull.color = Color.red;
        // PingPong sweeps 0 to 1 and back every two seconds and becomes the alpha of the offered
        // label, which makes it blink.
        float alpha = Mathf.PingPong(Time.time, 1);
        // The index is clamped before the chain, so a value above 10 lands on the stealth offer
        // and a negative value on no offer.
        LivesKeeperF.powerUp = Mathf.Clamp(LivesKeeperF.powerUp, 0, 10);
        // The blocks are plain ifs in rising order, not else-ifs, so when a maxed upgrade
        // increments powerUp, the next block runs in the same frame. With speed at 6 and bolt
        // damage at 3, an index of 1 passes through 2 and settles at 3, the shield offer, within
        // one Update.
        if (LivesKeeperF.powerUp == 1)
        {
            Color color = speed.color;
            color.a = alpha;
            speed.color = color;
            // Either the b key or a shake applies the offered upgrade; the cap check is reached
            // only when neither happens.
            if (Input.GetKey("b") || deltaAcceleration.sqrMagnitude >= shakeDetectionThreshold)
            {
                ShipControls.HSpeed++;
                ShipControls.VSpeed++;
                LivesKeeperF.powerUp = 0;
                speed.color = Color.white;
                audio.PlayOneShot(speedSound, 1);
            }
            else if ((ShipControls.HSpeed == 6) && (ShipControls.VSpeed == 6))
            {
                LivesKeeperF.powerUp++;
                speed.color = Color.red;
            }
        }
        if (LivesKeeperF.powerUp == 2)
        {
            // Each later block first repaints the previous label red or white, which removes the
            // blink alpha left on it when the offer moved on.
            if ((ShipControls.HSpeed == 6) && (ShipControls.VSpeed == 6))
                speed.color = Color.red;
            else
                speed.color = Color.white;
            Color color = guns.color;
            color.a = alpha;
            guns.color = color;
            if (Input.GetKey("b") || deltaAcceleration.sqrMagnitude >= shakeDetectionThreshold)
            {
                // Taking guns switches back to the bolt weapon: the other weapon types and
                // selections are cleared, their labels are whitened and bolt damage rises by one,
                // with 3 counting as maxed.
                PlayerShootF.gunType = 1;
                PlayerShootF.plasmaType = 0;
                PlayerShootF.magmaType = 0;
                PlayerShootF.laserType = 0;
                PlayerShootF.gunSelected = true;
                PlayerShootF.plasmaSelected = false;
                PlayerShootF.magmaSelected = false;
                PlayerShootF.laserSelected = false;
                LaserBoltMove.damage++;
                LivesKeeperF.powerUp = 0;
                guns.color = Color.white;
                plasma.color = Color.white;
                magma.color = Color.white;
                laser.color = Color.white;
                audio.PlayOneShot(gunsSound, 1);
            }
            else if (LaserBoltMove.damage == 3)
            {
                LivesKeeperF.powerUp++;
                guns.color = Color.red;
            }
        }
        if (LivesKeeperF.powerUp == 3)
        {
            if (LaserBoltMove.damage == 3)
                guns.color = Color.red;
            else
                guns.color = Color.white;
            Color color = shield.color;
            color.a = alpha;
            shield.color = color;
            if (Input.GetKey("b") || deltaAcceleration.sqrMagnitude >= shakeDetectionThreshold)
            {
                // The shield counts as maxed above 9, which matches the slider's full value of
                // 10/10.
                ShieldHealthF.shield++;
                LivesKeeperF.powerUp = 0;
                shield.color = Color.white;
                audio.PlayOneShot(shieldSound, 1);
            }
            else if (ShieldHealthF.shield > 9)
            {
                LivesKeeperF.powerUp++;
                shield.color = Color.red;
            }
        }
        if (LivesKeeperF.powerUp == 4)
        {
            if (ShieldHealthF.shield > 9)
                shield.color = Color.red;
            else
                shield.color = Color.white;
            Color color = turret.color;
            color.a = alpha;
            turret.color = color;
            if (Input.GetKey("b") || deltaAcceleration.sqrMagnitude >= shakeDetectionThreshold)
            {
                // The turret counts as maxed at level 1.
                PlayerShootF.turretType++;
                LivesKeeperF.powerUp = 0;
                turret.color = Color.white;
                audio.PlayOneShot(sideSound, 1);
            }
            else if (PlayerShootF.turretType == 1)
            {
                LivesKeeperF.powerUp++;
                turret.color = Color.red;
            }
        }
        if (LivesKeeperF.powerUp == 5)
        {
            if (PlayerShootF.turretType == 1)
                turret.color = Color.red;
            else
                turret.color = Color.white;
            Color color = missile.color;
            color.a = alpha;
            missile.color = color;
            if (Input.GetKey("b") || deltaAcceleration.sqrMagnitude >= shakeDetectionThreshold)
            {
                // Missiles count as maxed at level 2.
                PlayerShootF.missileType++;
                LivesKeeperF.powerUp = 0;
                missile.color = Color.white;
                audio.PlayOneShot(missileSound, 1);
            }
            else if (PlayerShootF.missileType == 2)
            {
                LivesKeeperF.powerUp++;
                missile.color = Color.red;
            }
        }
        if (LivesKeeperF.powerUp == 6)
        {
            if (PlayerShootF.missileType == 2)
                missile.color = Color.red;
            else
                missile.color = Color.white;
            Color color = plasma.color;
            color.a = alpha;
            plasma.color = color;
            if (Input.GetKey("b") || deltaAcceleration.sqrMagnitude >= shakeDetectionThreshold)
            {
                PlasmaMove.damage++;
                LivesKeeperF.powerUp = 0;
                plasma.color = Color.white;
                // Plasma is the only choice that sets gunType to -1; magma and laser set it to 0.
                // Plasma damage counts as maxed at 6.
                PlayerShootF.gunType = -1;
                PlayerShootF.plasmaType = 1;
                PlayerShootF.magmaType = 0;
                PlayerShootF.laserType = 0;
                PlayerShootF.plasmaSelected = true;
                PlayerShootF.gunSelected = false;
                PlayerShootF.magmaSelected = false;
                PlayerShootF.laserSelected = false;
                guns.color = Color.white;
                plasma.color = Color.white;
                laser.color = Color.white;
                audio.PlayOneShot(plasmaSound, 1);
            }
            else if (PlasmaMove.damage == 6)
            {
                LivesKeeperF.powerUp++;
                plasma.color = Color.red;
            }
        }
        if (LivesKeeperF.powerUp == 7)
        {
            if (PlasmaMove.damage == 6)
                plasma.color = Color.red;
            else
                plasma.color = Color.white;
            Color color = magma.color;
            color.a = alpha;
            magma.color = color;
            if (Input.GetKey("b") || deltaAcceleration.sqrMagnitude >= shakeDetectionThreshold)
            {
                // Magma damage counts as maxed at 8.
                MagmaMove.damage++;
                LivesKeeperF.powerUp = 0;
                magma.color = Color.white;
                PlayerShootF.gunType = 0;
                PlayerShootF.plasmaType = 0;
                PlayerShootF.magmaType = 1;
                PlayerShootF.laserType = 0;
                PlayerShootF.magmaSelected = true;
                PlayerShootF.gunSelected = false;
                PlayerShootF.plasmaSelected = false;
                PlayerShootF.laserSelected = false;
                guns.color = Color.white;
                plasma.color = Color.white;
                laser.color = Color.white;
                audio.PlayOneShot(magmaSound, 1);
            }
            else if (MagmaMove.damage == 8)
            {
                LivesKeeperF.powerUp++;
                magma.color = Color.red;
            }
        }
        if (LivesKeeperF.powerUp == 8)
        {
            if (MagmaMove.damage == 8)
                magma.color = Color.red;
            else
                magma.color = Color.white;
            Color color = hull.color;
            color.a = alpha;
            hull.color = color;
            if (Input.GetKey("b") || deltaAcceleration.sqrMagnitude >= shakeDetectionThreshold)
            {
                // The hull counts as maxed above 4, that is at 5, where the hull slider reads
                // full.
                HealthF.health++;
                LivesKeeperF.powerUp = 0;
                hull.color = Color.white;
                audio.PlayOneShot(hullSound, 1);
            }
            else if (HealthF.health > 4)
            {
                LivesKeeperF.powerUp++;
                hull.color = Color.red;
            }
        }
        if (LivesKeeperF.powerUp == 9)
        {
            if (HealthF.health > 4)
                hull.color = Color.red;
            else
                hull.color = Color.white;
            Color color = laser.color;
            color.a = alpha;
            laser.color = color;
            if (Input.GetKey("b") || deltaAcceleration.sqrMagnitude >= shakeDetectionThreshold)
            {
                // Laser stream damage counts as maxed at 10, and this is the last offer that can
                // pass the index on.
                LaserStreamMove.damage++;
                LivesKeeperF.powerUp = 0;
                laser.color = Color.white;
                PlayerShootF.gunType = 0;
                PlayerShootF.plasmaType = 0;
                PlayerShootF.magmaType = 0;
                PlayerShootF.laserType = 1;
                PlayerShootF.laserSelected = true;
                PlayerShootF.gunSelected = false;
                PlayerShootF.plasmaSelected = false;
                PlayerShootF.magmaSelected = false;
                guns.color = Color.white;
                plasma.color = Color.white;
                laser.color = Color.white;
                audio.PlayOneShot(laserSound, 1);
            }
            else if (LaserStreamMove.damage == 10)
            {
                LivesKeeperF.powerUp++;
                laser.color = Color.red;
            }
        }
        if (LivesKeeperF.powerUp == 10)
        {
            if (LaserStreamMove.damage == 10)
                laser.color = Color.red;
            else
                laser.color = Color.white;
            Color color = stealth.color;
            color.a = alpha;
            stealth.color = color;
            if (Input.GetKey("b") || deltaAcceleration.sqrMagnitude >= shakeDetectionThreshold)
            {
                // Stealth has no cap check, so the index never moves past 10. Each use adds 20 to
                // invincibleTime, against 5 on a respawn, and resets the offer to 0.
                audio.PlayOneShot(stealthSound, 1);
                LivesKeeperF.powerUp = 0;
                Stealth.stealthOn = 1;
                Stealth.invincibleTime = Stealth.invincibleTime + 20;
                stealth.color = Color.red;
                if (Stealth.stealthOn == 0)
                    stealth.color = Color.white;
            }
        }
        // Quit is called every frame, so holding Escape quits the application at once.
        Quit();
    }
    
    public virtual void Quit()
    {
        if (Input.GetKey("escape"))
            Application.Quit();
    }
    
    public virtual void Main()
    {
    }
}
