using UnityEngine;

/// <summary>
/// Starts at 30 hits, but the red and white thresholds stay at 20.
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
		// Destroyed only when the count is exactly 0.
		if (shield == 0)
		{
		Instantiate (shieldLost, transform.position, transform.rotation);
		Destroy (EnergyShield);
		}
		if (shield > 19)
			{
				((LivesKeeperB)GameObject.FindWithTag ("GameControllerB").GetComponent (typeof (LivesKeeperB))).shield.color = Color.red;
			}
			
		if (shield < 20)
			{
				((LivesKeeperB)GameObject.FindWithTag ("GameControllerB").GetComponent (typeof (LivesKeeperB))).shield.color = Color.white;
			}
			
		// Warns on every hit below 5.
		if (shield < 5){
			audio.PlayOneShot (shieldSound, 1.0f);
		}
	}
}
