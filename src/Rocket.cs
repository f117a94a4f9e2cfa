/*
 * Attaches the rocket launcher to the player and loads the rocket bullet count. It shows the
 * launcher once the player animation frame drops below 6. It plays one flash pulse each time
 * RocketAttack sets the static shiningStart. When the weapon changes or the game ends, it spawns
 * two effects and destroys itself.
 */
using UnityEngine;

public class Rocket : MonoBehaviour {

	public GameObject rocketFX;
	bool display = true;
	float shining;
	float shiningTurn = 1;
	int shiningIteration;
	/// <summary>
	/// Static so RocketAttack can start the flash; ShiningFX clears it after one pulse.
	/// </summary>
	public static bool shiningStart;
	bool switchFX = true;

	// Use this for initialization
	public void Start () {
		transform.parent = Controller.player.transform;
		shining = 0;
		shiningTurn = 1;
		shiningIteration = 0;
		shiningStart = false;
		switchFX = true;

		// Starts hidden; Update reveals it once, and the display flag stops repeats.
		renderer.material.SetFloat("_Opacity", 0);

		PlayerControl.bulletNum = InitateData.rocketBullet;
	}
	
	// Update is called once per frame
	public void Update () {
		if (PlayerAnimation.frameCount < 6 && display) {
			renderer.material.SetFloat("_Opacity", 1.0f);
			display = false;
		}

		if (PlayerControl.specialWeaponType != WeaponState.ROCKET || Controller.gameOver)
			Discard();

		ShiningFX();
	}

	public void ShiningFX() {
		if (shiningStart && shiningIteration < 1) {
			// At 5 per second, shining climbs from 0 to 1 in about 0.2 s, reverses, and returns to
			// 0 in another 0.2 s, which counts one iteration. Clamping makes the exact 0 and 1
			// checks reachable.
			shining += shiningTurn * 5 * Time.deltaTime;
			shining = Mathf.Clamp(shining, 0, 1);
			
			if (shining == 0) {
				shiningTurn = 1;
				shiningIteration += 1;
			}
			
			else if (shining == 1)
				shiningTurn = -1;
			
			renderer.material.SetFloat("_Shining", shining);
		}

		// After one full pulse the counter and flag reset, so the next launch can flash again.
		if (shiningIteration >= 1) {
			shiningIteration = 0;
			shiningStart = false;
		}
	}

	public void Discard() {
		// Effects appear 0.9 to each side, matching the offsets of RocketAttack's two bullets.
		Instantiate(rocketFX, new Vector3(transform.position.x + 0.9f, transform.position.y, -1.7f), transform.rotation);
		Instantiate(rocketFX, new Vector3(transform.position.x - 0.9f, transform.position.y, -1.7f), transform.rotation);

		Destroy(gameObject);
	}
}
