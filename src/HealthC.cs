/*
 * Tracks the C player's hull in static fields, set to 10 on Awake. Health subtracts damage unless
 * Stealth.invincibleTime is above zero, and recolours the hull label of the LivesKeeper on the
 * GameControllerC object. When the hull reaches 0 it shows an explosion, removes the ship and sets
 * the keeper's static flags before asking it to continue.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class HealthC : MonoBehaviour
{
    [NonSerialized]
    public static float health;
    public AudioClip healthSound;
    [NonSerialized]
    public static bool canDamage;
    public ParticleSystem deathExplosion;
    
    public virtual void Awake()
    {
        HealthC.health = 10;
        HealthC.canDamage = true;
    }
    
    public virtual IEnumerator Health(int amount)
    {
        if(!(Stealth.invincibleTime <= 0)) HealthC.canDamage = false;
        else
        {
            HealthC.canDamage = true;
            HealthC.health -= amount;
        }
        // A hull of 10 or more shows red, and anything below 10 turns it white.
        if (!(HealthC.health <= 9)) GameObject.FindWithTag("GameControllerC").GetComponent<LivesKeeper>().hull.color = Color.red;
        if (!(HealthC.health >= 10)) GameObject.FindWithTag("GameControllerC").GetComponent<LivesKeeper>().hull.color = Color.white;
        // This is float equality, so the sound plays only when health lands exactly on 2.
        if (HealthC.health == 2) audio.Play();
        if (HealthC.health <= 0)
        {
            UnityEngine.Object.Instantiate(deathExplosion, transform.position, transform.rotation);
            yield return new WaitForSeconds(0.1f);
            UnityEngine.Object.Destroy(gameObject);
            LivesKeeper.lives--;
            // Both static flags are written before RespawnCheck is called, so exactly one of
            // respawn and gameOver1 is set when it runs.
            if (LivesKeeper.lives > 0)
            {
                LivesKeeper.respawn = true;
                LivesKeeper.gameOver1 = false;
                GameObject.FindWithTag("GameControllerC").GetComponent<LivesKeeper>().RespawnCheck();
            }
            if(LivesKeeper.lives <=0)
            {
                LivesKeeper.gameOver1 = true;
                LivesKeeper.respawn = false;
                GameObject.FindWithTag("GameControllerC").GetComponent<LivesKeeper>().RespawnCheck();
            }
        }
    }
    
    public virtual void Main()
    {
    }
}
