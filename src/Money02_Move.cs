/*
 * Moves a collectible coin that is tossed upward, arcs under constant deceleration, drifts
 * sideways, grows to full size and pulses in brightness until collected or it falls below y -1.
 */
using UnityEngine;

public class Money02_Move : MonoBehaviour
{
	public GameObject playerFX02;
	public int moneyValue;

	private float x;
	private float scale;
	private float speed = 15;
	private float shining;
	private float shiningTurn = 1;

	void Start ()
	{
		speed = 15;
		scale = 0.5f;
		// Range(-10, 11) gives -10 to 10, so the sideways drift is -2 to 2 units per second in
		// steps of 0.2.
		x = Random.Range(-10, 11) * 0.2f;
		transform.localScale = new Vector3(scale, transform.localScale.y, transform.localScale.z);
		transform.localScale = new Vector3(transform.localScale.x, scale, transform.localScale.z);
	}

	void Update () 
	{
		// Speed starts at 15 and drops by 30 per second to a floor of -15, so the coin rises for
		// 0.5 seconds, about 3.75 units, then falls faster.
		if (speed > -15) speed -= 30 * Time.deltaTime;
		else speed = -15;
		if (scale < 1) scale += 0.5f * Time.deltaTime;
		else scale = 1;
			
		transform.position = new Vector3(transform.position.x, transform.position.y + speed * Time.deltaTime, transform.position.z);
		transform.position = new Vector3(transform.position.x + x * Time.deltaTime, transform.position.y, transform.position.z);
		
		transform.localScale = new Vector3(scale, transform.localScale.y, transform.localScale.z);
		transform.localScale = new Vector3(transform.localScale.x, scale, transform.localScale.z);
		
		if (transform.position.y < -1) Destroy (gameObject);
		ShiningFX();
	}
	
	void ShiningFX()
	{
		shining += shiningTurn * 5 * Time.deltaTime;
		shining = Mathf.Clamp(shining, 0, 1);	
		if (shining == 0) shiningTurn = 1;
		else if (shining == 1) shiningTurn = -1;
		renderer.material.SetFloat("_Shining", 0.4f * (shining - 0.5f));
	}
	
	void OnTriggerEnter(Collider collision) 
	{
		if (collision.gameObject.tag == "Player") 
		{
			Instantiate(playerFX02, new Vector3(transform.position.x, transform.position.y, -0.6f), transform.rotation);
			Controller.score += 200;
			Controller.money += moneyValue;
			Destroy (gameObject);
		}
	}
}
