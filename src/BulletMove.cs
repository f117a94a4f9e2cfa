using UnityEngine;

public class BulletMove : MonoBehaviour {

	private Transform t = null; 
		
		public void Awake () {
		
			t = transform;
		}
		
		public void Update () {
		
			// Rises 10 units per second. Removed above y 15 or on touching an Enemy.
			var y =  t.position.y + 10 *Time.deltaTime;
			Vector3 position = t.position;
			position.y = y;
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
