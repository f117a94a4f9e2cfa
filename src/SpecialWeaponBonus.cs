/*
 * A pickup that scrolls down the screen, fades in and, on touching the player, grants one of four
 * bonuses chosen at random in Start. The first pickup of a kind spawns the trumpet, rocket or
 * bubble weapon, or the headphone, and records it in PlayerControl. A repeat of what the player
 * already holds adds score instead, and bullets for weapons. The pickup then sets the shared
 * bonusText object's text, voice index and size, and spawns a copy of it beside the player.
 */
using UnityEngine;

public class SpecialWeaponBonus : MonoBehaviour {

	public GameObject trumpet;
	public GameObject rocket;
	public GameObject bubble;
	public GameObject headphone;

	public GameObject bonusText;

	public Texture[] textures;
	
	/// <summary>
	/// 0 trumpet, 1 rocket, 2 bubble, 3 headphone; the same index selects textures[bonusType].
	/// </summary>
	int bonusType;
	
	float fadeIn = 0;
	
	// Use this for initialization
	public void Start () {
	
		// Integer Random.Range excludes its upper bound, so r is 0 to 3 and textures needs at
		// least four entries.
		int r = Random.Range(0, 4);
		
		if (r == 0)
			bonusType = 0;
		else if (r == 1)
			bonusType = 1;
		else if (r == 2)
			bonusType = 2;
		else if (r == 3)
			bonusType = 3;
		else
			return;
		
		switch (bonusType) {
		case 0:
			renderer.material.mainTexture = textures[0];
			break;
		case 1:
			renderer.material.mainTexture = textures[1];
			break;
		case 2:
			renderer.material.mainTexture = textures[2];
			break;
		case 3:
			renderer.material.mainTexture = textures[3];
			break;
		default:
			return;
		}
		
		// Starts transparent; FadeIn raises opacity at 5 per second and reaches 1 after about 0.2
		// s.
		renderer.material.SetFloat("_Opacity", fadeIn);
	}
	
	// Update is called once per frame
	public void Update () {

		// Scrolls at 0.6 times Controller.dy per frame, slower than text moved by the full dy.
		transform.position = new Vector3(transform.position.x, transform.position.y - Controller.dy * 0.6f, transform.position.z);
		
		if (transform.position.y < -1)
			Destroy(gameObject);
		
		FadeIn();
	}
	
	public void OnTriggerEnter(Collider collision) {

		if (collision.gameObject.tag == "Player") {
			
			Vector3 pos = Controller.player.transform.position;
			
			switch (bonusType) {
			case 0:
				// Voice indices 5 to 8 match bonus types 0 to 3.
				bonusText.GetComponent<BonusText>().voiceIndex = 5;
				
				if (PlayerControl.specialWeaponType != WeaponState.TRUMPET) {
					bonusText.GetComponent<TextMesh>().text = "Trumpet!";
					// The weapon is placed 0.75 right of the player; Trumpet's own Start sets the
					// bullet count and parents it to the player.
					Instantiate(trumpet, new Vector3(pos.x + 0.75f, pos.y - 0.32f, -1.7f), transform.rotation);
					PlayerControl.specialWeaponType = WeaponState.TRUMPET;
				}
				
				else {
					// For a repeat, the 18000 added here plus the 2000 added to every pickup make
					// the 20000 shown.
					bonusText.GetComponent<TextMesh>().text = "+20000";
					PlayerControl.bulletNum += InitateData.trumpetBullet;
					Controller.score += 18000;
				}
				break;
			case 1:
				bonusText.GetComponent<BonusText>().voiceIndex = 6;

				if (PlayerControl.specialWeaponType != WeaponState.ROCKET) {
					bonusText.GetComponent<TextMesh>().text = "Rocket!";
					Instantiate(rocket, new Vector3(pos.x, pos.y, -1.7f), transform.rotation);
					PlayerControl.specialWeaponType = WeaponState.ROCKET;
				}
				
				else {
					bonusText.GetComponent<TextMesh>().text = "+20000";
					PlayerControl.bulletNum += InitateData.rocketBullet;
					Controller.score += 18000;
				}
				break;
			case 2:
				bonusText.GetComponent<BonusText>().voiceIndex = 7;

				if (PlayerControl.specialWeaponType != WeaponState.BUBBLE) {
					bonusText.GetComponent<TextMesh>().text = "Bubble!";
					Instantiate(bubble, new Vector3(pos.x + 0.68f, pos.y + 0.07f, -1.7f), transform.rotation);
					PlayerControl.specialWeaponType = WeaponState.BUBBLE;
				}
				
				else {
					bonusText.GetComponent<TextMesh>().text = "+20000";
					PlayerControl.bulletNum += InitateData.bubbleBullet;
					Controller.score += 18000;
				}
				break;
			case 3:
				bonusText.GetComponent<BonusText>().voiceIndex = 8;

				// The headphone checks playerState, not specialWeaponType, so it can be held
				// together with a weapon; a repeat adds score but no bullets.
				if (PlayerControl.playerState != PlayerState.HEADPHONE) {
					bonusText.GetComponent<TextMesh>().text = "Headphone!";
					Instantiate(headphone, new Vector3(pos.x, pos.y, -1.5f), transform.rotation);
					PlayerControl.playerState = PlayerState.HEADPHONE;
				}
				
				else {
					bonusText.GetComponent<TextMesh>().text = "+20000";
					Controller.score += 18000;
				}
				break;
			default:
				return;
			}

			// These fields are set on bonusText before Instantiate, so the spawned copy carries
			// them.
			bonusText.GetComponent<TextMesh>().characterSize = 0.35f;

			// Clamping x to 1..9 keeps the text in view; for example, a player at x 0.4 gets text
			// at x 1.
			Instantiate(bonusText, new Vector3(Mathf.Clamp(pos.x, 1, 9), pos.y, -1.8f), Quaternion.Euler(0, 0, 0));

			// Every pickup adds 2000 to the score whatever its type; a repeat has added 18000 more, the
			// 20000 that its text shows.
			Controller.score += 2000;

			Destroy(gameObject);
		}
	}
	
	public void FadeIn() {
		
		if (fadeIn < 1) {
			fadeIn += 5 * Time.deltaTime;
			fadeIn = Mathf.Clamp(fadeIn, 0, 1);

			renderer.material.SetFloat("_Opacity", fadeIn);
		}
	}
}
