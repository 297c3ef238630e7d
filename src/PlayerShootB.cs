/*
 * Firing controller for the ship with a single turret. Check fires the gun, a missile salvo and
 * the selected special, and all of them share one lastShot cooldown. Update shows the missile
 * holder and turret from static type levels. It also colours LivesKeeperF labels red when a weapon
 * reaches the level tested there.
 */
using UnityEngine;
using System.Collections;

public class PlayerShootB : MonoBehaviour {
	
	public Transform muzzle;
	public Transform muzzleL;
	public Transform missileHolder;
	public Transform missilelauncher;
	public GameObject turret;
	public Transform turretholder;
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
	
	public static bool plasmaSelected;
	public static bool magmaSelected;
	public static bool laserSelected;
	
	public	void	Awake ()
	{
		// Looks the button up by object name rather than tag; if no such active object exists,
		// GetComponent is called on null and throws.
		fireButton = GameObject.Find("FireButton").GetComponent<EasyButton>();
		turret.SetActiveRecursively(false);
	}
	
	
	
	public void Check()
	{
		// The gun and specials share lastShot, so each shot restarts every cooldown. The gun is
		// tested first, so when it fires in a frame, the specials' tests in that frame compare
		// against the time just set.
		if (Time.time > lastShot + fireFreq && gunSelected == true)
		{
			Fire ();
		}
		
		// A salvo starts only at zero on-screen missiles, and the first increment happens before
		// StartCoroutine returns.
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
		if (missileType >= 1)
		{
			missileHolder.active = true;
		}
		else
		{
			missileHolder.active = false;
		}
		
		// Any positive turretType shows the single turret; nothing here hides it again.
		if (turretType > 0)
		{
			turret.SetActiveRecursively(true);
		}
		// These run every frame and need a GameControllerF-tagged object with LivesKeeperF. Labels
		// turn red at turret 1, plasma 6, missile 2, magma 3 and laser 1.
		if(turretType == 1)
		{
			GameObject.FindWithTag ("GameControllerF").GetComponent<LivesKeeperF> ().turret.color = Color.red;
		}
		if (plasmaType == 6)
		{
			GameObject.FindWithTag ("GameControllerF").GetComponent<LivesKeeperF> ().plasma.color = Color.red;
		}
		if (missileType == 2)
		{
			GameObject.FindWithTag ("GameControllerF").GetComponent<LivesKeeperF> ().missile.color = Color.red;
		}
		if (magmaType == 3)
		{
			GameObject.FindWithTag ("GameControllerF").GetComponent<LivesKeeperF> ().magma.color = Color.red;
		}
		if (laserType == 1)
		{
			GameObject.FindWithTag ("GameControllerF").GetComponent<LivesKeeperF> ().laser.color = Color.red;
		}
		
		// Holding the count at zero or above lets the salvo test in Check succeed again.
		if (onScreenMissiles < 0)
		{
			onScreenMissiles = 0;
		}
	}
	

		public	void	Fire ()
	{
			lastShot = Time.time;
			
			Instantiate (gun, muzzle.position, muzzle.rotation); 
			Instantiate (gun, muzzleL.position, muzzleL.rotation); 
			// Only keeps gunType within -1 to 5; the shot spawned does not depend on it.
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
			// Clamped after the test: plasmaType 0 fires nothing now, becomes 1, and fires on the
			// next call.
			plasmaType = Mathf.Clamp (plasmaType, 1, 6);
		}
	
		public IEnumerator MissileFire ()
		{ 
			// Missiles leave 0.1 s apart, one per missileType level; at level 2 they leave at 0
			// and 0.1 s and the count rises by 2.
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
			
			// Spawns only at magmaType 1, but the shared lastShot is stamped at any level.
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
