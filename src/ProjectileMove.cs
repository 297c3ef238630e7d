/*
 * Moves a projectile along its local y axis every frame and destroys it once it strays more than
 * 10 units from the origin on x or y. It also casts a short ray forward to detect shields and
 * players. Each of the static canDamage flags on HealthF, HealthC and HealthB gates one block of
 * hit checks. A hit on a shield tag calls Shield() on the object found by that tag, and a hit on a
 * player tag starts that player's Health(1) coroutine; either way the projectile is then
 * destroyed.
 */
using UnityEngine;

public class ProjectileMove : MonoBehaviour
{
	public GameObject Bolt;
	/// <summary>
	/// Units per second along local y, scaled by Time.deltaTime so motion does not depend on frame
	/// rate; a negative value moves the projectile downward.
	/// </summary>
	public float speed;
	
	void Awake()
	{
		
	}
	
	void Update()
	{
		RaycastHit hit;
		// Translate works in local space by default, so a rotated projectile travels along its own
		// up axis; at speed 5 and 0.02 s per frame it moves 0.1 units.
		transform.Translate(0,speed * Time.deltaTime,0);
		// Bounds are tested on world position against ±10 on x and y only; z is never checked.
		if(transform.position.y > 10)
			Destroy (gameObject);
		if(transform.position.y < -10)
			Destroy (gameObject);
		if(transform.position.x > 10)
			Destroy (gameObject);
		if(transform.position.x < -10)
			Destroy (gameObject);
		
		// The ray reaches 0.5 units along the forward axis, and hit is only read when Raycast
		// returns true.
		if(HealthF.canDamage && Physics.Raycast(transform.position, transform.forward, out hit, 0.5f))
		{
			if(hit.collider.tag == "Shield")
			{
				GameObject.FindWithTag("Shield").GetComponent<ShieldHealth>().Shield();
				Destroy(gameObject);
				// Destroy takes effect at the end of the frame, so gameObject is still valid as
				// the message argument, and DontRequireReceiver keeps the call silent when nothing
				// handles ShieldHit.
				hit.transform.SendMessage("ShieldHit", gameObject, SendMessageOptions.DontRequireReceiver);
			}
			if(hit.collider.tag == "ShieldF")
			{
				GameObject.FindWithTag("ShieldF").GetComponent<ShieldHealthF>().Shield();
				Destroy(gameObject);
				hit.transform.SendMessage("ShieldHit", gameObject, SendMessageOptions.DontRequireReceiver);
			}
			if(hit.collider.tag == "ShieldB")
			{
				GameObject.FindWithTag("ShieldB").GetComponent<ShieldHealthB>().Shield();
				Destroy(gameObject);
				hit.transform.SendMessage("ShieldHit", gameObject, SendMessageOptions.DontRequireReceiver);
			}
			if(hit.collider.tag == "Player")
			{
				// Health runs as a coroutine started on the HealthC component itself, so it
				// stops if that object is disabled or destroyed.
				GameObject.FindWithTag("Player").GetComponent<HealthC>().StartCoroutine(GameObject.FindWithTag("Player").GetComponent<HealthC>().Health(1));
				Destroy(gameObject);
			}
			if(hit.collider.tag == "PlayerF")
			{
				GameObject.FindWithTag("PlayerF").GetComponent<HealthF>().StartCoroutine(GameObject.FindWithTag("PlayerF").GetComponent<HealthF>().Health(1));
				Destroy(gameObject);
			}
			if(hit.collider.tag == "PlayerB")
			{
				GameObject.FindWithTag("PlayerB").GetComponent<HealthB>().StartCoroutine(GameObject.FindWithTag("PlayerB").GetComponent<HealthB>().Health(1));
				Destroy(gameObject);
			}
		}
		// Same checks and outcomes as the HealthF block but without the ShieldHit message.
		if(HealthC.canDamage && Physics.Raycast(transform.position, transform.forward, out hit, 0.5f))
		{
			if(hit.collider.tag == "Shield")
			{
				GameObject.FindWithTag("Shield").GetComponent<ShieldHealth>().Shield();
				Destroy(gameObject);
			}
			if(hit.collider.tag == "ShieldF")
			{
				GameObject.FindWithTag("ShieldF").GetComponent<ShieldHealthF>().Shield();
				Destroy(gameObject);
			}
			if(hit.collider.tag == "ShieldB")
			{
				GameObject.FindWithTag("ShieldB").GetComponent<ShieldHealthB>().Shield();
				Destroy(gameObject);
			}
			if(hit.collider.tag == "Player")
			{
				GameObject.FindWithTag("Player").GetComponent<HealthC>().StartCoroutine(GameObject.FindWithTag("Player").GetComponent<HealthC>().Health(1));
				Destroy(gameObject);
			}
			if(hit.collider.tag == "PlayerF")
			{
				GameObject.FindWithTag("PlayerF").GetComponent<HealthF>().StartCoroutine(GameObject.FindWithTag("PlayerF").GetComponent<HealthF>().Health(1));
				Destroy(gameObject);
			}
			if(hit.collider.tag == "PlayerB")
			{
				GameObject.FindWithTag("PlayerB").GetComponent<HealthB>().StartCoroutine(GameObject.FindWithTag("PlayerB").GetComponent<HealthB>().Health(1));
				Destroy(gameObject);
			}
		}
		
		// Gated by HealthB.canDamage and otherwise identical to the HealthC block.
		if(HealthB.canDamage && Physics.Raycast(transform.position, transform.forward, out hit, 0.5f))
		{
			if(hit.collider.tag == "Shield")
			{
				GameObject.FindWithTag("Shield").GetComponent<ShieldHealth>().Shield();
				Destroy(gameObject);
			}
			if(hit.collider.tag == "ShieldF")
			{
				GameObject.FindWithTag("ShieldF").GetComponent<ShieldHealthF>().Shield();
				Destroy(gameObject);
			}
			if(hit.collider.tag == "ShieldB")
			{
				GameObject.FindWithTag("ShieldB").GetComponent<ShieldHealthB>().Shield();
				Destroy(gameObject);
			}
			if(hit.collider.tag == "Player")
			{
				GameObject.FindWithTag("Player").GetComponent<HealthC>().StartCoroutine(GameObject.FindWithTag("Player").GetComponent<HealthC>().Health(1));
				Destroy(gameObject);
			}
			if(hit.collider.tag == "PlayerF")
			{
				GameObject.FindWithTag("PlayerF").GetComponent<HealthF>().StartCoroutine(GameObject.FindWithTag("PlayerF").GetComponent<HealthF>().Health(1));
				Destroy(gameObject);
			}
			if(hit.collider.tag == "PlayerB")
			{
				GameObject.FindWithTag("PlayerB").GetComponent<HealthB>().StartCoroutine(GameObject.FindWithTag("PlayerB").GetComponent<HealthB>().Health(1));
				Destroy(gameObject);
			}
		}
	}
}
