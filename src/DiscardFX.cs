/*
 * Drops a discard effect that spins at 540 degrees per second. Its fall speed climbs at 20 per
 * second up to 10, resets to 5 and climbs again. It is destroyed below y 0.
 */
using UnityEngine;

public class DiscardFX : MonoBehaviour {

	float speed;
	
	public void Update () {
	
		if(speed<10) speed+=20*Time.deltaTime;
		else speed = 5;
		
		Vector3 position = transform.position;
		position.y -= speed * Time.deltaTime;
		transform.position = position;
			
		transform.Rotate(0,0,540*Time.deltaTime);
		
		if(transform.position.y < 0) Destroy(gameObject);
	}
}
