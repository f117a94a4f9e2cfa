/*
 * Moves one trumpet letter sideways at 10 units per second in its turnLeft direction until the
 * static trumpetBulletTurn is set. After that, every letter rises at 10 plus a small random
 * amount. Letters are destroyed outside x -0.5 to 10.5 or above y 15.
 */
using UnityEngine;

public class TrumpetBullet : MonoBehaviour {

	public bool turnLeft;
	
	public static bool trumpetBulletTurn;
	
	float rand;
	
	public void Start () {
		// Each new letter clears the shared flag so it starts moving sideways; TrumpetAttack sets
		// the flag after its last letter.
		trumpetBulletTurn = false;
		
		// rand lies between -0.5 and 0.5, so the upward speed is 9.5 to 10.5, which spreads the
		// letters apart.
		rand = Random.Range(-5f, 5f) * 0.1f;
	}
	
	// Update is called once per frame
	public void Update () {
		
		if (!trumpetBulletTurn) {
			if (turnLeft)
				transform.position = new Vector3(transform.position.x - 10 * Time.deltaTime, transform.position.y, transform.position.z);
			else
				transform.position = new Vector3(transform.position.x + 10 * Time.deltaTime, transform.position.y, transform.position.z);
		}
		
		else {
			transform.position = new Vector3(transform.position.x, transform.position.y + (rand + 10) * Time.deltaTime, transform.position.z);
		}
		
		if (transform.position.x < -0.5f || 
		    (transform.position.x > 10.5f || transform.position.y > 15)) {
			Destroy(gameObject);
		}
	}
}
