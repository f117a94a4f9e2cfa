/*
 * Moves a bubble shot upward with rising speed while it curves to one side and back, grows from
 * 0.5 to 2 scale, and is destroyed above y 15 or when it touches an Enemy.
 */
using UnityEngine;

public class BubbleBullet : MonoBehaviour {

	
		private float x =0f;
		private float y =0f;
		
		private float scale;
		
		private float max;
		private bool turn = false;
		

		public void Start () {
		
			// max is -2..2 in steps of 0.2. Its sign picks the drift side, and 0 sends the bubble
			// straight up.
			max = Random.Range(-10,11) * 0.2f;

			scale = 0.5f;
			Vector3 localScale = transform.localScale;
			localScale.x = scale;
			transform.localScale = localScale;
			localScale = transform.localScale;
			localScale.y = scale;
			transform.localScale = localScale;
			

		}
		

		
		public void Update () {
		
			// Vertical speed grows 4 per second up to 5, reaching it after 1.25 s.
			if(y < 5) y+= 4 * Time.deltaTime;
			else y = 5;
		
			// x is a horizontal speed, not a position. With max 1.2 it rises for about 0.6 s,
			// falls back to 0 over another 0.6 s, and then stays 0, so the bubble curves out and
			// then rises straight.
			if(max > 0){
			
				if(turn == false){
				
					if(x < max) x+= 2 * Time.deltaTime;
					else turn = true;	
					}
				else{
					if(x > 0) x -= 2*Time.deltaTime;
					else x = 0;
				}
			}
			else if(max < 0){
			
			
				if(turn == false){
				
					if(x > max) x-= 2 * Time.deltaTime;
					else turn = true;
				}
				else{
				
					if(x < 0) x += 2*Time.deltaTime;
					else x = 0;
				}
			}
			else{
			
				x = 0;
			}
			
			Vector3 position = transform.position;
			position.x += x * Time.deltaTime;
			transform.position = position;
			position = transform.position;
			position.y += y *Time.deltaTime;
			transform.position = position;
			
			// Scale grows 1 per second, from 0.5 to the cap of 2 in 1.5 s, equally on x and y.
			if(scale < 2 ) scale+=1 * Time.deltaTime;
			else scale = 2;
			Vector3 localScale = transform.localScale;
			localScale.x = scale;
			transform.localScale = localScale;
			localScale = transform.localScale;
			localScale.y = scale;
			transform.localScale = localScale;
			
			if(transform.position.y > 15) Destroy(gameObject);
			
		}

		public void OnCollisionEnter (Collision collision) 
		{	
			if(collision.gameObject.tag == "Enemy")
			{
				Destroy(gameObject);
			}
		}
}
