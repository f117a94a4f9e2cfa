/*
 * Scrolls a coin at 0.6 of Controller.dy and removes it below y -1. While the magnet is on, it
 * pulls toward the player. On player contact it adds 10 energy, 1 coin and 100 score and spawns
 * effects. When the coin count reaches ItemGenerator.coinNumMax it advances coinLine and spawns a
 * reward above the coin.
 */
using UnityEngine;

public class Coin_Move : MonoBehaviour {

	public GameObject coinFX;
	public GameObject playerFX01;
	public GameObject playerFX02;
	public GameObject money;
	public GameObject specialWeapon;

	
	private float magnetSpeed = 0f;
	private bool magnetMove = false;
	
	private Transform t = null; 
		
		public void Awake () {
		
			t = transform;
		}

		public void Update () {
		
			Vector3 position = t.position;
			position.y = t.position.y - Controller.dy *0.6f;
			t.position = position;
			
			if( t.position.y < -1){
				Destroy(gameObject);
			}
			
			MagnetState();
		}
		
		public void OnTriggerEnter (Collider collision) 
		{	
			if(collision.gameObject.tag == "Player")
			{
				Controller.energy += 10;
				// This sets the coinFX prefab's emitter before cloning, so the spawned effect gets
				// a random x velocity of 4 and angular velocity of 720.
				coinFX.particleEmitter.rndVelocity = new Vector3(4,0,0);
				coinFX.particleEmitter.rndAngularVelocity = coinFX.particleEmitter.rndVelocity.x *180;
				Instantiate(coinFX,new Vector3(t.position.x,t.position.y,-3),t.rotation);
				Instantiate(playerFX01,new Vector3(t.position.x,t.position.y,-2),t.rotation);
				Controller.coin +=1;
				if(Controller.coin == ItemGenerator.coinNumMax){
				
					Controller.coinLine += 1;
					if(Controller.coinLine < 3){
					
						Instantiate(playerFX02,new Vector3(t.position.x,t.position.y+3.5f,-0.6f),t.rotation);
						Instantiate(money,new Vector3(t.position.x,t.position.y+3.5f,-0.5f),t.rotation);
					}
					else{
					
						Controller.coinLine = 0;
						Instantiate(playerFX02,new Vector3(t.position.x,t.position.y+4.5f,-0.6f),t.rotation);
						Instantiate(specialWeapon,new Vector3(t.position.x,t.position.y+4.5f,-0.5f),t.rotation);
					}
				}
				
				Controller.score +=100;
				Destroy(gameObject);
			}
		}
		
		public void MagnetState(){
		
			Vector2 temDis = Vector2.zero;
		
			if(PlayerControl.magnet == true){
				
				var p = Controller.player.transform.position;
				var m = t.position;
				
				// Both points have x negated, so temDis is (m.x - p.x, p.y - m.y). Translate works
				// in the coin's local space, so its rotation decides the final direction.
				temDis = new Vector2(-p.x,p.y)-new Vector2(-m.x,m.y);
				
				// magnetMove stays true once set within 4 units. If the magnet ends, temDis stays
				// zero and the coin stops moving.
				if(temDis.magnitude < 4) magnetMove = true;
			}
			
			if(magnetMove == true){
			
				// The pull speed ramps to 30 within one second. Because the step scales with
				// temDis, the coin slows as it nears the player.
				if(magnetSpeed<30) magnetSpeed+=30 *Time.deltaTime;
				else magnetSpeed = 30;
				
				t.Translate (new Vector3(temDis.x,temDis.y,0) *magnetSpeed * Time.deltaTime);
			}
		}
}
