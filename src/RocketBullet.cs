/*
 * Moves a rocket upward at 10 units per second. Once it leaves x -0.5 to 10.5 or rises past y 15,
 * it decrements RocketAttack.rocketNum and destroys itself.
 */
using UnityEngine;

public class RocketBullet : MonoBehaviour {

	// Update is called once per frame
	public void Update () {
		transform.position = new Vector3(transform.position.x, transform.position.y + 10 * Time.deltaTime, transform.position.z);

		if (transform.position.x < -0.5f || 
		    transform.position.x > 10.5f ||
		    transform.position.y > 15) {
			RocketAttack.rocketNum -= 1;

			Destroy(gameObject);
		}
	}
}
