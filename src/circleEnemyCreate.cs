/*
 * Spawns amountOfShips copies of circleShip around this object and parents each one to it. Each
 * copy gets a starting phase from its angle so that circleEnemyMove orbits the copies evenly
 * spaced. The whole formation slides left one unit per second, and a zero count spawns nothing.
 */
using UnityEngine;

public class circleEnemyCreate : MonoBehaviour
{
	public GameObject circleShip;
	public int amountOfShips;
	
	public void Start () {
	
		for(int i = 0; i<amountOfShips; i++)
		{
		
		GameObject ship = (GameObject)Instantiate (circleShip, transform.position, transform.rotation);
		ship.transform.parent = transform;
		
		PlaceShip(ship, i, amountOfShips);
		
		circleEnemyMove shipController = ship.GetComponent<circleEnemyMove>();
		// Vector3.Angle is unsigned (0 to 180 degrees), so the sign of the cross product picks the
		// side; with an unrotated spawner, a ship at (0, 2, 0) gives cross z = -2 and a phase of
		// -π/2.
		float angleFromX = Vector3.Angle(ship.transform.localPosition, transform.right);
			
			if(Vector3.Cross(ship.transform.localPosition, transform.right).z < 0) {
				angleFromX = - angleFromX;
			}
			
		shipController.phase = angleFromX * Mathf.Deg2Rad;
				
				
				}
	}
	
	public void Update () {
	
		transform.Translate(-Time.deltaTime, 0, 0, Space.World);
	}
	
	public void PlaceShip(GameObject obj, float i, float amountOfShips)
	{
		float radius = 1.0f;
		// The radius cancels, so the angle is i/amountOfShips of a full turn: with 4 ships, i = 1
		// gives π/2 and, after the doubling, local position (0, 2, 0).
		float angle = radius * i / (radius * amountOfShips) * Mathf.PI * 2;
		float x = radius * Mathf.Cos(angle);
		float y = radius * Mathf.Sin(angle);
		
		obj.transform.localPosition = new Vector3(x, y, 0) * 2;
		
	}
	
	public void OnTriggerEnter(Collider other){
	
	
	if(other.transform.tag == "EnemyDeath"){
	 Destroy(gameObject);}

}

}
