/*
 * Drives player firing: Update calls Check each frame while Test1.fireButton is held. Check fires
 * the twin-muzzle gun, a missile salvo and the selected special weapon, each gated by the time
 * since its last shot. Static type levels, set elsewhere, decide which turrets and whether the
 * missile holder are shown.
 */
using UnityEngine;
using System.Collections;

public class PlayerShoot : MonoBehaviour {
	
	public Transform muzzle;
	public Transform muzzleL;
	public Transform missileHolder;
	public Transform missilelauncher;
	public GameObject turret;
	public GameObject turret1;
	public GameObject turret2;
	public GameObject turret3;
	public Transform sideShotUp;
	public Transform sideShotDown;
	
	public EasyButton fireButton;
	
	public static bool gunSelected = true;
	
	public Transform gun;
	public Transform missile;
	public Transform side;
	public Transform side1;
	public Transform side2;
	public Transform plasma;
	public Transform magma;
	public Transform magma1;
	public Transform magma2;
	public Transform laser;
	
	public static float gunType;
	
	public static int missileType;
	public static int turretType;
	public static int plasmaType;
	public static int magmaType;
	public static int laserType;
	
	public float fireFreq;
	public float plasmaFreq;
	public float magmaFreq;
	public float laserFreq;
	
	public static int onScreenMissiles;
	
	private float lastShot;
	private float lastGunShot;
	
	public static bool plasmaSelected;
	public static bool magmaSelected;
	public static bool laserSelected;
	
	public	void	Awake ()
	{
		// Overwrites any inspector value with the button found by tag, so a FireButton-tagged
		// object must exist at Awake.
		fireButton = GameObject.FindWithTag("FireButton").GetComponent<EasyButton>();
		// All four turret tiers start hidden, and Update switches on the one matching turretType.
		turret.SetActiveRecursively(false);
		turret1.SetActiveRecursively(false);
		turret2.SetActiveRecursively(false);
		turret3.SetActiveRecursively(false);
	}
	
	
	
	/// <summary>
	/// The gun keeps its own lastGunShot, so it and a selected plasma, magma or laser (one at most,
	/// sharing lastShot) each fire at their own frequency.
	/// </summary>
	public void Check()
	{
		if (Time.time > lastGunShot + fireFreq && gunSelected == true)
		{
			Fire ();
		}
		
		// A new salvo starts only when onScreenMissiles is zero. StartCoroutine runs MissileFire
		// up to its first yield at once, so the count is already raised before the next frame's
		// check.
		if (onScreenMissiles == 0){
			StartCoroutine( MissileFire());
		}
		
		if (plasmaSelected == true && Time.time > lastShot + plasmaFreq)
		{
			PlasmaFire ();
		}
		
		if (magmaSelected == true && Time.time > lastShot + magmaFreq)
		{
			MagmaFire ();
		}
		
		if (laserSelected == true && Time.time > lastShot + laserFreq)
		{
			LaserFire ();
		}
	}
	
	public void Update()
	{
		if (Test1.fireButton == true)
				{
					Check ();
				}
		
		// The holder shows whenever missileType is 1 or more.
		if (missileType >= 1)
		{
			missileHolder.active = true;
		}
		else
		{
			missileHolder.active = false;
		}
		
		// Turrets are only switched on here, never off, so raising turretType from 1 to 2 leaves
		// both turret and turret1 active.
		if (turretType == 1)
		{
			turret.SetActiveRecursively(true);
		}
		
		if(turretType == 2)
		{
			turret1.SetActiveRecursively(true);
		}
		if(turretType == 3)
		{
			turret2.SetActiveRecursively(true);
		}
		if(turretType == 4)
		{
			turret3.SetActiveRecursively(true);
		}
		// At the top tier, 4, the C controller's turret label turns red.
		if(turretType == 4)
		{
			GameObject.FindWithTag ("GameControllerC").GetComponent<LivesKeeper> ().turret.color = Color.red;
		}
		
		// Keeps the count from going below zero, so the zero test in Check can pass again.
		if (onScreenMissiles < 0)
		{
			onScreenMissiles = 0;
		}
	}
	

		public	void	Fire ()
	{
			lastGunShot = Time.time;
			
			Instantiate (gun, muzzle.position, muzzle.rotation); 
			Instantiate (gun, muzzleL.position, muzzleL.rotation); 
			// gunType is only held in the range -1 to 5 here; it does not change what Fire spawns.
			gunType = Mathf.Clamp (gunType, -1, 5);
		}
	
		public void PlasmaFire ()
		{
			lastShot = Time.time;
			
			// The time stamp is taken at any level, but shots spawn only at plasmaType 1.
			if (plasmaType == 1)
			{
			Instantiate (plasma, muzzle.position, muzzle.rotation); 
			Instantiate (plasma, muzzleL.position, muzzleL.rotation);
			}
			// Clamped after the test, so a plasmaType of 0 spawns nothing on this call, becomes 1,
			// and fires on the next one.
			plasmaType = Mathf.Clamp (plasmaType, 1, 6);
		}
	
		public IEnumerator MissileFire ()
		{ 
			// Spawns missileType missiles 0.1 s apart; with missileType 3 they leave at 0, 0.1 and
			// 0.2 s and onScreenMissiles rises by 3.
			for(int m=0; m < missileType; m++)
			{
				Instantiate (missile, missilelauncher.position, missilelauncher.rotation);
				onScreenMissiles += 1;
				yield return new WaitForSeconds (0.1f);
			}
		}
	
		public	void	MagmaFire ()
	{
			lastShot = Time.time;
			
			// Like PlasmaFire, the cooldown restarts at any level, but shots spawn only at level
			// 1.
			if (magmaType == 1)
			{
			Instantiate (magma, muzzle.position, muzzle.rotation); 
			Instantiate (magma, muzzleL.position, muzzleL.rotation);
			}
		}
	
		public	void	LaserFire ()
	{
			lastShot = Time.time;
			
			// Spawns only at laserType 1, though lastShot is stamped regardless.
			if (laserType == 1)
			{
			Instantiate (laser, muzzle.position, muzzle.rotation); 
			Instantiate (laser, muzzleL.position, muzzleL.rotation);
			}
		}
}
