/*
 * Sticks to the player as a child and mirrors its facing through the sign of x scale. It shows
 * only while PlayerAnimation.frameCount is below 6. It replaces itself with headphoneFX once the
 * player's state leaves HEADPHONE or the game ends.
 */
using UnityEngine;

public class Headphone : MonoBehaviour
{
	public GameObject headphoneFX;

	void Start()
	{
		transform.parent = Controller.player.transform;
		renderer.material.SetFloat("_Opacity", 0.0f);
	}
		
	void Update()
	{
		if(PlayerAnimation.frameCount < 6)
			renderer.material.SetFloat("_Opacity", 1.0f);
		else
			renderer.material.SetFloat("_Opacity", 0.0f);

		if(PlayerControl.turnLeft)
			transform.localScale = new Vector3(-1, transform.localScale.y, transform.localScale.z);
		else
			transform.localScale = new Vector3(1, transform.localScale.y, transform.localScale.z);

		if(PlayerControl.playerState != PlayerState.HEADPHONE || Controller.gameOver)
			Discard();
	}

	public void Discard()
	{
		Instantiate(headphoneFX, transform.position, transform.rotation);
		Destroy(gameObject);
	}
}
