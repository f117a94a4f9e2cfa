/*
 * Sends a bomb upward and clears Controller.bomb once it passes y 17.
 */
using UnityEngine;

public class Bomb_Move : MonoBehaviour {

	private float speed;
	private Transform t;

		public void Awake () {
		
			t = transform;
		}
		
		public void Start () {
		
			// Random.Range(-10,11) gives -10..10, so the speed is 16 to 20 units per second in
			// steps of 0.2.
			speed = 18 + Random.Range(-10,11) *0.2f;
		}

		public void Update () {
	
			Vector3 position = t.position;
			position.y += speed * Time.deltaTime;
			t.position = position;
			
			if(t.position.y > 17)
			{
				Controller.bomb = false;
				Destroy(gameObject);
			}
		}
}
