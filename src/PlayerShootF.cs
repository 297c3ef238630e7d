/*
 * Firing controller like the single-turret variant, driven by Update polling Test1.fireButton. The
 * gun keeps its own cooldown, while plasma, magma and laser share one. Static levels decide
 * whether the missile holder and turret show, and turret level 1 marks the GameControllerF turret
 * label red.
 */
using UnityEngine;
using System.Collections;

public class PlayerShootF : MonoBehaviour {
	
	public Transform muzzle;
	public Transform muzzleL;
	public Transform missileHolder;
	public Transform missilelauncher;
	public GameObject turret;
	public Transform turretholder;
	public Transform sideShotUp;
	public Transform sideShotDown;
	
	public EasyButton fireButton1;
	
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
	
	public static int stealthOn;
	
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
		// Found by object name; a missing FireButton object makes GetComponent throw here.
		fireButton1 = GameObject.Find("FireButton").GetComponent<EasyButton>();
		// The turret starts hidden until turretType becomes positive in Update.
		turret.SetActiveRecursively(false);
	}
	
	
	
	public void Check()
	{
		// The gun has its own lastGunShot; plasma, magma and laser (one at most selected) share
		// lastShot.
		if (Time.time > lastGunShot + fireFreq && gunSelected == true)
		{
			Fire ();
		}
		
		// A salvo starts only when the on-screen count is zero, and MissileFire raises it before
		// its first wait.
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
		
		// The holder shows for missileType 1 or more and hides at 0 or below.
		if (missileType >= 1)
		{
			missileHolder.active = true;
		}
		else
		{
			missileHolder.active = false;
		}
		
		// The turret is switched on once turretType is positive and is not switched off here.
		if (turretType > 0)
		{
			turret.SetActiveRecursively(true);
		}
		
		// Needs a GameControllerF-tagged object with LivesKeeperF present every frame turretType
		// is 1.
		if(turretType == 1)
		{
			GameObject.FindWithTag ("GameControllerF").GetComponent<LivesKeeperF> ().turret.color = Color.red;
		}
		
		// Keeps the count at zero or above so the salvo test can pass again.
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
			// Holds gunType in -1 to 5 without affecting the spawned shots.
			gunType = Mathf.Clamp (gunType, -1, 5);
		}
	
		public void PlasmaFire ()
		{
			lastShot = Time.time;
			
			if (plasmaType == 1)
			{
			Instantiate (plasma, muzzle.position, muzzle.rotation); 
			Instantiate (plasma, muzzleL.position, muzzleL.rotation);
			}
			// Clamped after the test, so plasmaType 0 first becomes 1 and fires on the following
			// call.
			plasmaType = Mathf.Clamp (plasmaType, 1, 6);
		}
	
		public IEnumerator MissileFire ()
		{ 
			// With missileType 3, missiles spawn at 0, 0.1 and 0.2 s and the count rises by 3.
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
			
			// Only level 1 spawns magma, though the shared cooldown restarts on every call.
			if (magmaType == 1)
			{
			Instantiate (magma, muzzle.position, muzzle.rotation); 
			Instantiate (magma, muzzleL.position, muzzleL.rotation);
			}
		}
	
		public	void	LaserFire ()
	{
			lastShot = Time.time;
			
			if (laserType == 1)
			{
			Instantiate (laser, muzzle.position, muzzle.rotation); 
			Instantiate (laser, muzzleL.position, muzzleL.rotation);
			}
		}
}
