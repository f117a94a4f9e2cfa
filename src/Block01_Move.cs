/*
 * Scrolls a block down with the world and removes it below y -1. OnCollisionEnter only sets a flag
 * for a bullet, a rocket, or the player in super mode. The next Update spawns the cloud effect,
 * adds 100 score, clears PlayerControl.hit and destroys the block.
 */
using UnityEngine;

public class Block01_Move : MonoBehaviour {

	public GameObject cloudFX;
	private bool dead = false; 
	private Transform t = null; 
		
		public void Awake () {
		
			t = transform;
		}

		public void Update () {
		
			Vector3 position = t.position;
			position.y = t.position.y - Controller.dy;
			t.position = position;
			
			if( t.position.y < -1)
			{
				Destroy(gameObject);
			}
			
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
			if(collision.gameObject.tag == "Bullet"  || collision.gameObject.tag == "Rocket"
				 || (collision.gameObject.tag == "Player" && PlayerControl.superMan == true))
			{
				dead = true;
			}
	}
}
