/*
 * Runs a power-up pickup. Start rolls one of five bonus types, sets its texture and speed, and
 * picks a random diagonal. Update bounces it inside x 0–10 and y 0–15 and removes it after more
 * than ten edge contacts. When it touches the player, Bonus applies the effect, or a text-only
 * reward if the effect is already active or maxed. Bonus then sets up the shared bonusText prefab,
 * spawns it near the player, adds 1000 score and destroys the pickup.
 */
using UnityEngine;

public class Bonus_Move : MonoBehaviour {

	public float speed = 6f;
	public GameObject bonusText;
	public Texture[] textures;
	public BonusType bonusType = BonusType.DOUBLE_BULLET;
	

		private float x;
		private float y;

		private int iteration;
		
	
		public void Start () { 
		
		// BonusType 
			var i = Random.Range(0,5);
			if(i==0) bonusType = BonusType.DOUBLE_BULLET;
			else if(i==1) bonusType = BonusType.MAGNET;
			else if(i==2) bonusType = BonusType.SUPER;   //superman
			else if(i==3) bonusType = BonusType.INVISIBLE;
			else if(i==4) bonusType = BonusType.BOMB;
			
			
		// random radian	
			var r = Random.Range(0,4);
			if(r==0) { x=1; y=1; }  
			else if(r==1)  { x=-1; y=1; } 
			else if(r==2)  { x=1; y=-1; } 
			else if(r==3)  { x=-1; y=-1; } 
			
			
	
			
		// The texture order differs from the roll order, with SUPER using textures[1] and MAGNET
		// textures[2], so textures needs five entries in this order.
		switch(bonusType)
		{

			case BonusType.DOUBLE_BULLET  :
				renderer.material.mainTexture = textures[0];
				speed = 6f;
				break;
			case BonusType.SUPER  :
				renderer.material.mainTexture = textures[1];
				speed = 6f;
				break;
			case BonusType.MAGNET  :
				renderer.material.mainTexture = textures[2];
				speed = 4f;
				break;
			case BonusType.INVISIBLE  :
				renderer.material.mainTexture = textures[3];
				speed = 4f;
				break;
			case BonusType.BOMB  :
				renderer.material.mainTexture = textures[4];
				speed = 5f;
				break;
			default :
				break;
		}
		}
		

		
		public void Update () {
		
		// collision with the edge
			if(transform.position.x<=0){
			
				x=1;
				iteration ++;
			}
			else if(transform.position.x>=10){
			
				x=-1;
				iteration ++;
			}
			else if(transform.position.y<=0){
			
				y=1;
				iteration ++;
			}
			else if(transform.position.y>=15){
			
				y=-1;
				iteration ++;
			}
			
			
			if(iteration>10) Destroy(gameObject);
			
			Vector3 position = transform.position;
			position.x += x*speed*Time.deltaTime;
			transform.position = position;
			position = transform.position;
			position.y += y*speed*Time.deltaTime;
			transform.position = position;
			
			
		}
		
		public void OnTriggerEnter(Collider collision){
		
			if(collision.gameObject.tag == "Player"){
				
				// In super mode the pickup applies only after it has touched an edge at least
				// once.
				if(PlayerControl.superMan == true)
				{
					if(iteration>0) Bonus();
				}
				else Bonus();
			}
		}
		

		public void Bonus(){
		
		switch(bonusType)
		{

			case BonusType.DOUBLE_BULLET:
				
				// These writes change the bonusText prefab itself, so the clone made below
				// inherits voiceIndex, text and characterSize, and BonusText.Start reads that
				// voiceIndex.
				bonusText.GetComponent<BonusText>().voiceIndex = 0;
		
		// set playerstate to POWERUP if not HEADPHONE
				if(PlayerControl.playerState!=PlayerState.HEADPHONE) PlayerControl.playerState = PlayerState.POWERUP;
				
				// weaponLevel stops at 3. At the cap only the label changes to +50000, and the
				// score still gains just the 1000 below.
				if(PlayerControl.weaponLevel<3){
					PlayerControl.weaponLevel++;
					bonusText.GetComponent<TextMesh>().text="Level Up!";
					}
				else bonusText.GetComponent<TextMesh>().text="+50000";

				break;
				
				
			case BonusType.SUPER  :
			
				bonusText.GetComponent<BonusText>().voiceIndex = 1;
				
				if(PlayerControl.superMan == false){
				
					bonusText.GetComponent<TextMesh>().text="Super Mode!";
					PlayerControl.specialWeaponType = WeaponState.NONE;
					Controller.player.GetComponent<PlayerControl>().PlayerStateSuperStart();
				}
				else{
					bonusText.GetComponent<TextMesh>().text="+10000";
					// Taking the pickup again while already in super mode adds a full superTimeMax
					// to the running timer. The magnet and invisible cases below work the same
					// way.
					SuperStateTimer.time += InitateData.superTimeMax;
				}
				
				break;
				
			case BonusType.MAGNET  :
			
				bonusText.GetComponent<BonusText>().voiceIndex = 2;
				
				if(PlayerControl.magnet == false){
				
					bonusText.GetComponent<TextMesh>().text="Magnet!";
					Controller.player.GetComponent<PlayerControl>().PlayerStateMagnet();
				}
				else{
					bonusText.GetComponent<TextMesh>().text="+10000";
					MagnetStateTimer.time += InitateData.magnetTimeMax;
				}
				
				break;
				

			case BonusType.INVISIBLE  :
		
				bonusText.GetComponent<BonusText>().voiceIndex = 3;
				
				if(PlayerControl.invisible == false){
				
					bonusText.GetComponent<TextMesh>().text="Invisible!";
					Controller.player.GetComponent<PlayerControl>().InvisibleStart();
				}
				else{
					bonusText.GetComponent<TextMesh>().text="+10000";
					InvisibleStateTimer.time += InitateData.invisibleTimeMax;
				}
				
				break;
			case BonusType.BOMB  :
				
				bonusText.GetComponent<BonusText>().voiceIndex = 4;
				
				// Bombs stop at bombNumMax, and any pickup past that only shows +3000.
				if(Controller.bombNum<Controller.bombNumMax){
				
					bonusText.GetComponent<TextMesh>().text="Bomb!";
					Controller.bombNum++;
				}
				else bonusText.GetComponent<TextMesh>().text="+3000";
				break;
				
				
			default :
			
				// An unknown type returns here, before any text, score or destruction.
				return;
		}
				
				
			var pos = Controller.player.transform.position;
			
			
			bonusText.GetComponent<TextMesh>().characterSize = 0.35f;
			
			
			// x is clamped to 1..9 so the label stays inside the 0–10 field.
			Instantiate(bonusText, new Vector3(Mathf.Clamp(pos.x,1,9),pos.y,-1.8f),Quaternion.Euler(0, 0, 0));
			
			
			Controller.score += 1000;
			Destroy(gameObject);
		
		}
}
