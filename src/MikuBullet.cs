/*
 * Drops a boss projectile at MikuScript.bulletSpeed, read once at spawn, and spins it at a random
 * rate until it falls below y 0 or touches the player.
 */
using UnityEngine;

public class MikuBullet : MonoBehaviour
{
	public GameObject explosionFX;
	private float y;
	private float z;
	 
	[System.NonSerialized]
	public static bool rnd;

	void Start () 
	{
		// Integer Range(0, 2) gives 0 or 1, so the spin is +1 or -1 times 200 to 399 degrees per
		// second.
		int turn = Random.Range(0, 2);
		if (turn == 0) z = 1;
		else if (turn == 1) z = -1;
		y = MikuScript.bulletSpeed;
		z *= Random.Range(200, 400);
	}

	void Update () 
	{
		transform.position = new Vector3(transform.position.x, transform.position.y - y * Time.deltaTime, transform.position.z);
		transform.Rotate(0, 0, z * Time.deltaTime);
		if (transform.position.y < 0) Destroy (gameObject);
	}
	
	void OnCollisionEnter(Collision collision) 
	{
		if (collision.gameObject.tag == "Player") 
		{
			Instantiate(explosionFX, new Vector3(transform.position.x, transform.position.y, -2), Quaternion.Euler(0, 0, 0));
			// Touching the player always destroys the bullet; score is added only in superMan
			// mode.
			if (PlayerControl.superMan)
				Controller.score += 20;
			Destroy (gameObject);
		}
	}
}
