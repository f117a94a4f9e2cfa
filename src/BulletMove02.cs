/*
 * Moves a sideways shot whose direction is fixed at spawn from PlayerControl.turnLeft, at 10 units
 * per second. It is destroyed once it leaves x 0..10.
 */
using UnityEngine;

public class BulletMove02 : MonoBehaviour {

		private float dir = 10;
		private Transform t = null; 
		
		public void Awake () {
		
			t = transform;
		}
		
		public void Start () {
		
			if(PlayerControl.turnLeft == true)
			{
				dir = -10;
			}
			else
			{
				dir = 10;
			}
		}
		
		
		public void Update () {
		
		
			Vector3 position = t.position;
			position.x += dir * Time.deltaTime;
			t.position = position;
	
			if(t.position.x > 10 || t.position.x < 0){
				
				Destroy(gameObject);
			}
		}
}
