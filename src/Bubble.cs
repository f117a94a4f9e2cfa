/*
 * Attaches the bubble special weapon to the player and sets PlayerControl.bulletNum from
 * InitateData.bubbleBullet. It stays hidden until PlayerAnimation.frameCount drops below 6, then
 * mirrors to the side the player faces. It discards itself with bubbleFX once the special weapon
 * is no longer BUBBLE or the game is over.
 */
using UnityEngine;

public class Bubble : MonoBehaviour {
	
	public GameObject bubbleFX;
	
	private bool display = true;
	
	public void Start () {
		
		transform.parent = Controller.player.transform;
		renderer.material.SetFloat ("_Opacity", 0);
		PlayerControl.bulletNum = InitateData.bubbleBullet;
	}
	
	public void Update () {
	
		// The display flag makes the bubble visible only once, at the first frame the condition
		// holds.
		if(PlayerAnimation.frameCount < 6 && display){
		
			renderer.material.SetFloat ("_Opacity", 1);
			display = false;
		}
		
		if(PlayerControl.turnLeft){
		
			// Flipping scale.x and the 0.68 offset keeps the bubble in front of the player on
			// either side.
			Vector3 scale = transform.localScale;
			scale.x = -1f;
			transform.localScale = scale;
			Vector3 position = transform.localPosition;
			position.x = -0.68f;
			transform.localPosition = position;
		}
		else{
	
			Vector3 scale = transform.localScale;
			scale.x = 1f;
			transform.localScale = scale;
			Vector3 position = transform.localPosition;
			position.x = 0.68f;
			transform.localPosition = position;
		}
		
		if(PlayerControl.specialWeaponType != WeaponState.BUBBLE || Controller.gameOver)
		Discard();
	}
	
	public void Discard(){
	
		Instantiate(bubbleFX, transform.position, transform.rotation);
		Destroy(gameObject);
	}
}
