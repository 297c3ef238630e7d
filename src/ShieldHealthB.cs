/*
 * Each Shield call removes one hit from a static count that Awake sets to 30. At exactly zero it
 * spawns shieldLost and destroys EnergyShield. It also sets the GameControllerB label and plays
 * shieldSound below 5.
 */
using UnityEngine;

/// <summary>
/// Shield with 30 hits. Red above 29 means full.
/// </summary>
public class ShieldHealthB : MonoBehaviour {
	
	public static int shield;
	
	public AudioClip shieldSound;
	
	public GameObject EnergyShield;
	
	public ParticleSystem shieldLost;
	
	public void Awake ()
	{
		shield = 30;
	}
	
	public void Shield ()
	{
		shield -= 1;
		// Counts below zero skip this, so the loss effect plays once.
		if (shield == 0)
		{
		Instantiate (shieldLost, transform.position, transform.rotation);
		Destroy (EnergyShield);
		}
		if (shield > 29)
			{
				GameObject.FindWithTag ("GameControllerB").GetComponent<LivesKeeperB> ().shield.color = Color.red;
			}
			
		// Example: the first hit takes 30 to 29, which turns the label white.
		if (shield < 30)
			{
				GameObject.FindWithTag ("GameControllerB").GetComponent<LivesKeeperB> ().shield.color = Color.white;
			}
			
		// The warning sounds on every hit from 4 down, including after the shield is gone.
		if (shield < 5){
			audio.PlayOneShot (shieldSound, 1.0f);
		}
	}
}
