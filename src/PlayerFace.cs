/*
 * Picks the player's face each frame by moving the texture offset to one of four half-size
 * quadrants, and sets the face's depth. While PlayerAnimation.frameCount is below 6 it puts the
 * face at z 0.1 and chooses dead, hit, super or normal, in that priority. In super state at frame
 * 6 or later it moves the face to z -0.5 instead. After game over it keeps the dead face at z 0.1.
 */
using UnityEngine;

public class PlayerFace : MonoBehaviour {

	// Update is called once per frame
	public void LateUpdate () {
		if (!Controller.gameOver) {
			// At frame 6 or later without super state, neither branch runs, so depth and texture
			// stay as they were.
			if (PlayerControl.superMan && PlayerAnimation.frameCount >= 6) {
                transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, -0.5f);
			}

			else if (PlayerAnimation.frameCount < 6) {
				transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, 0.1f);

                if (PlayerControl.enemyHit)
					Dead();
				else if (PlayerControl.hit)
					Hit();
				else if (PlayerControl.specialWeaponType != WeaponState.NONE)
					Super();
				else
					Normal();
			}
		}

		else {
            transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, 0.1f);
			Dead();
		}

		// Opacity follows PlayerAnimation.shining inverted, so the face blinks while invisible.
		if (PlayerControl.invisible)
			renderer.material.SetFloat("_Opacity", 1 - PlayerAnimation.shining);
	}

	public void Normal() {
		renderer.material.SetTextureOffset("_MainTex", new Vector2(0.0f, 0.0f));
	}

	public void Hit() {
		renderer.material.SetTextureOffset("_MainTex", new Vector2(0.0f, 0.5f));
	}

	public void Super() {
		renderer.material.SetTextureOffset("_MainTex", new Vector2(0.5f, 0.0f));
	}

	public void Dead() {
		renderer.material.SetTextureOffset("_MainTex", new Vector2(0.5f, 0.5f));
	}
}
