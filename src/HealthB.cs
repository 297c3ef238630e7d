/*
 * Tracks the B player's hull in static fields that other scripts read, set to 15 on Awake. The
 * Health coroutine subtracts damage only while Stealth.invincibleTime is zero or less, recolours
 * the hull label of the LivesKeeperB on the GameControllerB object, and when the hull reaches 0
 * hands control to that keeper's Respawn or GameOver.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Hull for the B controller, starting at 15.
/// </summary>
[Serializable]
public class HealthB : MonoBehaviour
{
    [NonSerialized]
    public static float health;
    public AudioClip healthSound;
    [NonSerialized]
    public static bool canDamage;
    public ParticleSystem deathExplosion;
    
    public virtual void Awake()
    {
        health = 15;
        canDamage = true;
    }
    
    public virtual IEnumerator Health(int amount)
    {
        if (!(Stealth.invincibleTime <= 0)) canDamage = false;
        else
        {
            canDamage = true;
            health -= amount;
        }
        // At 15 or more the label is red, and any drop below 15 turns it white; a hull of exactly
        // 15 passes only the first test.
        if (!(health <= 14)) GameObject.FindWithTag("GameControllerB").GetComponent<LivesKeeperB>().hull.color = Color.red;
        if (!(health >= 15)) GameObject.FindWithTag("GameControllerB").GetComponent<LivesKeeperB>().hull.color = Color.white;
        if (health == 2) audio.Play();
        if (health <= 0)
        {
            UnityEngine.Object.Instantiate(deathExplosion, transform.position, transform.rotation);
            yield return new WaitForSeconds(0.1f);
            UnityEngine.Object.Destroy(gameObject);
            // Destroy takes effect at the end of the frame, so the lives update and the keeper
            // call below still run.
            LivesKeeperB.lives--;
            if (LivesKeeperB.lives > 0)
                GameObject.FindWithTag("GameControllerB").GetComponent<LivesKeeperB>().StartCoroutine_Auto(GameObject.FindWithTag("GameControllerB").GetComponent<LivesKeeperB>().Respawn());
            else if (LivesKeeperB.lives == 0)
                GameObject.FindWithTag("GameControllerB").GetComponent<LivesKeeperB>().StartCoroutine_Auto(GameObject.FindWithTag("GameControllerB").GetComponent<LivesKeeperB>().GameOver());
        }
    }
    
    public virtual void Main()
    {
    }
}
