/*
 * Moves a coin down by 0.6 of Controller.dy each frame while fading it in and pulsing its
 * brightness; touching the player adds one money and 200 score.
 */
using UnityEngine;

public class Money_Move : MonoBehaviour
{
	public GameObject moneyFX;
	private float fadeIn;
	private float shining;
	private float shiningTurn = 1;
	
	void Start ()
	{
		// fadeIn starts at 0, so the coin begins invisible and reaches full opacity after 0.2
		// seconds at 5 per second.
		renderer.material.SetFloat("_Opacity", fadeIn);
	}

	void Update () 
	{
		transform.position = new Vector3(transform.position.x, transform.position.y - Controller.dy * 0.6f, transform.position.z);
		if (transform.position.y < -1) Destroy (gameObject);
		FadeIn();
		ShiningFX();
	}
	
	void OnTriggerEnter(Collider collision) 
	{
		if (collision.gameObject.tag == "Player") 
		{
			// These values are set on moneyFX before Instantiate, so the spawned effect copies
			// them; the angular speed is 4 * 180 = 720.
			moneyFX.particleEmitter.rndVelocity = new Vector3(4, 0, 0);
			moneyFX.particleEmitter.rndAngularVelocity = moneyFX.particleEmitter.rndVelocity.x * 180;
			Instantiate(moneyFX, new Vector3(transform.position.x, transform.position.y, -0.6f), transform.rotation);
			Controller.score += 200;
			Controller.money += 1;
			Destroy (gameObject);
		}
	}
	
	void ShiningFX()
	{
		shining += shiningTurn * 5 * Time.deltaTime;
		shining = Mathf.Clamp(shining, 0, 1);	
		if (shining == 0) shiningTurn = 1;
		else if (shining == 1) shiningTurn = -1;
		renderer.material.SetFloat("_Shining", 0.4f * (shining - 0.5f));
	}
	
	void FadeIn()
	{
		if (fadeIn < 1)
		{
			fadeIn += 5 * Time.deltaTime;
			fadeIn = Mathf.Clamp(fadeIn, 0, 1);		
			renderer.material.SetFloat("_Opacity", fadeIn);
		}
	}
}
