/*
 * Counts shield hits down from 10 in a static shared field. At exactly zero it destroys
 * EnergyShield with an effect, it recolours the GameControllerF shield label, and below 5 it plays
 * a warning.
 */
using UnityEngine;

public class ShieldHealthF : MonoBehaviour {
	
	public static int shield;
	
	public AudioClip shieldSound;
	
	public GameObject EnergyShield;
	
	public ParticleSystem shieldLost;
	
	public void Awake ()
	{
		shield = 10;
	}
	
	public void Shield ()
	{
		shield -= 1;
		// Only the step from 1 to 0 triggers this; further calls go negative.
		if (shield == 0)
		{
		Instantiate (shieldLost, transform.position, transform.rotation);
		Destroy (EnergyShield);
		}
		if (shield > 9)
			{
				GameObject.FindWithTag ("GameControllerF").GetComponent<LivesKeeperF> ().shield.color = Color.red;
			}
			
		// Example: the first hit takes 10 to 9, so the label turns white.
		if (shield < 10)
			{
				GameObject.FindWithTag ("GameControllerF").GetComponent<LivesKeeperF> ().shield.color = Color.white;
			}
			
		if (shield < 5){
			audio.PlayOneShot (shieldSound, 1.0f);
		}
	}
}
