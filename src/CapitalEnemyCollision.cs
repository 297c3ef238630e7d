/*
 * Gives an enemy ship hit points and reacts to trigger contacts. Each player projectile tag lowers
 * health by that projectile type's static damage value, or by one for missiles. Once health
 * reaches zero the enemy explodes, removes the projectile, spawns PowerUp through Drop, destroys
 * itself and adds points to the three static score keepers. Touching a player ship instead plays
 * an explosion and starts that ship's Health coroutine with 30, without harming the enemy.
 */
using UnityEngine;

public class CapitalEnemyCollision : MonoBehaviour {
	
	public ParticleSystem Explosion;
	public Transform PowerUp;
	public int points = 50;
	/// <summary>
	/// Hit points. With the default of 1, any hit that removes at least 1 kills.
	/// </summary>
	public int health = 1;
	
	
	/// <summary>
	/// The tags are tested with separate ifs, but a GameObject has exactly one tag, so at most one
	/// branch applies per contact.
	/// </summary>
	void OnTriggerEnter (Collider col) {
		if (col.gameObject.tag == "Laser") {
            // A non-lethal hit leaves the projectile alive, because it is destroyed only in the
            // kill branch below. Example: health 5 and damage 2 gives 3, then 1, then -1 on the
            // third hit, which kills.
            health -= LaserBoltMove.damage;

            if (health <= 0)
            {
                Instantiate(Explosion, transform.position, transform.rotation);
                Destroy(col.gameObject);
                Drop();
                // Unity defers Destroy to the end of the frame, so the score lines after it still
                // run.
                Destroy(gameObject);
                // Every kill adds points to all three score keepers.
                LivesKeeper.score += points;
                LivesKeeperF.score += points;
                LivesKeeperB.score += points;
            }
        }
		if (col.gameObject.tag == "Plasma") {
            health -= PlasmaMove.damage;

            if (health <= 0)
            {
                Instantiate(Explosion, transform.position, transform.rotation);
                Destroy(col.gameObject);
                Drop();
                Destroy(gameObject);
                LivesKeeper.score += points;
                LivesKeeperF.score += points;
                LivesKeeperB.score += points;
            }
        }
        if (col.gameObject.tag == "Magma") {
            health -= MagmaMove.damage;

            if (health <= 0)
            {
                Instantiate(Explosion, transform.position, transform.rotation);
                Destroy(col.gameObject);
                Drop();
                Destroy(gameObject);
                LivesKeeper.score += points;
                LivesKeeperF.score += points;
                LivesKeeperB.score += points;
            }
        }
		if (col.gameObject.tag == "LaserStream") {
            health -= LaserStreamMove.damage;

            if (health <= 0)
            {
                Instantiate(Explosion, transform.position, transform.rotation);
                Destroy(col.gameObject);
                Drop();
                Destroy(gameObject);
                LivesKeeper.score += points;
                LivesKeeperF.score += points;
                LivesKeeperB.score += points;
            }
        }
		if (col.gameObject.tag == "Missile") {
            // Missiles remove a flat one point of health rather than a static damage value.
            health--;

            if (health <= 0)
            {
                Instantiate(Explosion, transform.position, transform.rotation);
                Destroy(col.gameObject);
                Drop();
                Destroy(gameObject);
                LivesKeeper.score += points;
                LivesKeeperF.score += points;
                LivesKeeperB.score += points;
            }
        }
		if (col.gameObject.tag == "TurretBolt") {
            health -= TurretBoltMove.damage;

            if (health <= 0)
            {
                Instantiate(Explosion, transform.position, transform.rotation);
                Destroy(col.gameObject);
                Drop();
                Destroy(gameObject);
                LivesKeeper.score += points;
                LivesKeeperF.score += points;
                LivesKeeperB.score += points;
            }
        }
        
        // The lookup starts the coroutine on the HealthC of an object tagged Player. Neither the
        // enemy nor the ship is destroyed here, so each new contact triggers it again.
        if (col.gameObject.tag == "Player"){
        	Instantiate(Explosion, transform.position, transform.rotation);
			GameObject.FindWithTag("Player").GetComponent<HealthC>().StartCoroutine(GameObject.FindWithTag("Player").GetComponent<HealthC>().Health(30));
		}	
	        
	    if (col.gameObject.tag == "PlayerF"){
	    	Instantiate(Explosion, transform.position, transform.rotation);
			GameObject.FindWithTag("PlayerF").GetComponent<HealthF>().StartCoroutine(GameObject.FindWithTag("PlayerF").GetComponent<HealthF>().Health(30));
		}
	
		if (col.gameObject.tag == "PlayerB"){
			Instantiate(Explosion, transform.position, transform.rotation);
			GameObject.FindWithTag("PlayerB").GetComponent<HealthB>().StartCoroutine(GameObject.FindWithTag("PlayerB").GetComponent<HealthB>().Health(30));
		}
	}
	
	/// <summary>
	/// This is virtual so a subclass can change the drop. The base version spawns PowerUp at the
	/// enemy's position and rotation.
	/// </summary>
	public virtual void  Drop (){
		Instantiate(PowerUp, transform.position, transform.rotation);
	}
}
