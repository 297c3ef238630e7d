/*
 * Flies an enemy missile along its local up axis until its fuse runs out or it strikes a player
 * ship. Either way it explodes, destroys itself and lowers EnemyShoot's shared missile count so
 * another can launch.
 */
using UnityEngine;

public class EnemyMissileMove : MonoBehaviour {
    /// <summary>
    /// Because it is static, every missile shares one speed of 4 units per second.
    /// </summary>
    public static float speed = 4;
    public float fuse;
    public bool timing = true;
    public ParticleSystem MissileExplosion;
	//missile expiration update
	void Update () {
    	transform.Translate (0, speed * Time.deltaTime, 0);
    	if(timing == true){
    	fuse -= Time.deltaTime;
    	if (fuse <= 0){
    		Instantiate(MissileExplosion, transform.position, transform.rotation);
			Destroy(gameObject);
			// Clearing timing stops the fuse branch from running and decrementing the count again
			// before the deferred Destroy takes effect.
			timing = false;
			EnemyShoot.onScreenMissiles--;
		}
		}
    }
    //what it does on impact
    void OnCollisionEnter(Collision col){
		// This proceeds when any of the three static canDamage flags is set. If none is, the
		// missile keeps flying after the contact.
		if (HealthF.canDamage || HealthB.canDamage || HealthC.canDamage)
		{
			if (col.gameObject.tag == "Player"){
       		Instantiate(MissileExplosion, transform.position, transform.rotation);
			Destroy(gameObject);
			timing = false;
			EnemyShoot.onScreenMissiles--;
		GameObject.FindWithTag("Player").GetComponent<HealthC>().StartCoroutine(GameObject.FindWithTag("Player").GetComponent<HealthC>().Health(2));
        	}
        	if (col.gameObject.tag == "PlayerF"){
       		Instantiate(MissileExplosion, transform.position, transform.rotation);
			Destroy(gameObject);
			timing = false;
			EnemyShoot.onScreenMissiles--;
		GameObject.FindWithTag("PlayerF").GetComponent<HealthF>().StartCoroutine(GameObject.FindWithTag("PlayerF").GetComponent<HealthF>().Health(2));
			}
			if (col.gameObject.tag == "PlayerB"){
       		Instantiate(MissileExplosion, transform.position, transform.rotation);
			Destroy(gameObject);
			timing = false;
			EnemyShoot.onScreenMissiles--;
		GameObject.FindWithTag("PlayerB").GetComponent<HealthB>().StartCoroutine(GameObject.FindWithTag("PlayerB").GetComponent<HealthB>().Health(2));
			}
		}
    }
}
