/*
 * Works like the static block but also sways sideways while scrolling. A hit from a bullet, a
 * rocket or a super-mode player sets a flag that the next Update turns into an effect, 100 points
 * and removal.
 */
using UnityEngine;

public class Block02_Move : MonoBehaviour {

	public GameObject cloudFX;
	
	private float distance = 0;
	private bool turn = false;
	private float speed = 2;
	
	private bool dead = false; 
	private Transform t = null; 
		
		public void Awake () {
		
			t = transform;
		}
		
		public void Start () {
		
			distance = 0;
			turn = false;
		}
		
	public void Update () {
	
			Vector3 position = t.position;
			position.y = t.position.y - Controller.dy;
			t.position = position;
			
			// At speed 2 per second, distance passes 2 after about one second, so each leg lasts
			// about a second and covers about 2 units before the direction flips.
			distance += speed * Time.deltaTime;
			
			if(distance > 2)
			{
				turn = !turn;
				distance = 0;
			}
			
			if(turn == true)
			{
				position = t.position;
				position.x = t.position.x - speed * Time.deltaTime;
				t.position = position;
			}
			else
			{
				position = t.position;
				position.x = t.position.x + speed * Time.deltaTime;
				t.position = position;
			}
		
			if( t.position.y < -1)
			{
				Destroy(gameObject);
			}
			
			// Death is handled here rather than in the collision callback, so it happens after
			// this frame's movement.
			if(dead)
			{
				Instantiate(cloudFX,new Vector3(t.position.x,t.position.y,-3),t.rotation);
				Controller.score +=100;
				PlayerControl.hit=false;
				Destroy(gameObject);
			}
			
	}
		
	public void OnCollisionEnter (Collision collision) 
	{	
			if(collision.gameObject.tag == "Bullet" || collision.gameObject.tag == "Rocket"
				 || (collision.gameObject.tag == "Player" && PlayerControl.superMan == true))
			{
				dead = true;
			}
	}
}
