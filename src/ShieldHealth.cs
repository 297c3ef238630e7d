/*
 * Counts shield hits down from 20 in a static shared field. Each Shield call removes one and
 * destroys EnergyShield at zero. It also recolours the C controller's shield label and plays a
 * warning below 5.
 */
using UnityEngine;

public class ShieldHealth : MonoBehaviour {
	
	public static int shield;
	
	public AudioClip shieldSound;
	
	public GameObject EnergyShield;
	
	public ParticleSystem shieldLost;
	
	public void Awake ()
	{
		shield = 20;
	}
	
	public void Shield ()
	{
		shield -= 1;
		// Only the exact step to zero spawns the effect; later calls go negative without repeating
		// it.
		if (shield == 0)
		{
		Instantiate (shieldLost, transform.position, transform.rotation);
		Destroy (EnergyShield);
		}
		if (shield > 19)
			{
				GameObject.FindWithTag ("GameControllerC").GetComponent<LivesKeeper> ().shield.color = Color.red;
			}
			
		// Example: from 20, one hit leaves 19, so this white branch runs.
		if (shield < 20)
			{
				GameObject.FindWithTag ("GameControllerC").GetComponent<LivesKeeper> ().shield.color = Color.white;
			}
			
		if (shield < 5){
			audio.PlayOneShot (shieldSound, 1.0f);
		}
	}
}
