/*
 * Moves a plain bullet straight up at 10 units per second and destroys it above y 15 or on
 * touching an Enemy.
 */
using UnityEngine;

public class BulletMove : MonoBehaviour {

	private Transform t = null; 
		
		public void Awake () {
		
			t = transform;
		}
		
		public void Update () {
		
			Vector3 position = t.position;
			position.y += 10 *Time.deltaTime;
			t.position = position;
			
			if(t.position.y > 15){
				Destroy(gameObject);
			}
		}
		
		public void OnCollisionEnter (Collision collision) 
		{	
			if(collision.gameObject.tag == "Enemy")
			{
				Destroy(gameObject);
			}
		}
}
