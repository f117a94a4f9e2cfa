/*
 * Attaches the trumpet to the player, loads its bullet count, and shows it once the player
 * animation frame drops below 6. Each frame it sits 0.75 units left or right of the player,
 * following the facing direction. When the weapon changes or the game ends, it spawns trumpetFX
 * and destroys itself.
 */
using UnityEngine;

public class Trumpet : MonoBehaviour {

	public GameObject trumpetFX;
	bool display = true;

	// Use this for initialization
	public void Start () {
		transform.parent = Controller.player.transform;

		// Hidden until Update sees frameCount below 6; the display flag makes the reveal happen
		// once.
		renderer.material.SetFloat("_Opacity", 0);

		PlayerControl.bulletNum = InitateData.trumpetBullet;
	}

	public void Update () {
		if (PlayerAnimation.frameCount < 6 && display) {
			renderer.material.SetFloat("_Opacity", 1.0f);
			display = false;
		}

		if (PlayerControl.turnLeft) {
			// A negative x scale mirrors the trumpet so it points left.
			transform.localScale = new Vector3(-1f, transform.localScale.y, transform.localScale.z);
			transform.localPosition = new Vector3(-0.75f, transform.localPosition.y, transform.localPosition.z);
		}

		else {
			transform.localScale = new Vector3(1f, transform.localScale.y, transform.localScale.z);
			transform.localPosition = new Vector3(0.75f, transform.localPosition.y, transform.localPosition.z);
		}

		if (PlayerControl.specialWeaponType != WeaponState.TRUMPET || Controller.gameOver)
			Discard();
	}

	public void Discard() {
		Instantiate(trumpetFX, transform.position, transform.rotation);

		Destroy(gameObject);
	}
}
