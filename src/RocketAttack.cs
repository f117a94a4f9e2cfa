/*
 * Fires one rocket volley. Start launches two rocket bullets 0.9 units to either side and starts
 * the Rocket flash. The object removes itself and clears rocketLaunch once both bullets are gone.
 */
using UnityEngine;

public class RocketAttack : MonoBehaviour {

	public GameObject rocketBullet;
	/// <summary>
	/// Each RocketBullet decrements this when destroyed; Update ends the volley at zero.
	/// </summary>
	public static int rocketNum = 2;

	// Use this for initialization
	public void Start () {
		rocketNum = 2;

		PlayerControl.rocketLaunch = true;
		Rocket.shiningStart = true;

		Instantiate(rocketBullet, new Vector3(transform.position.x + 0.9f, transform.position.y + 0.1f, -1.25f), Quaternion.Euler(0, 180, 0));
		Instantiate(rocketBullet, new Vector3(transform.position.x - 0.9f, transform.position.y + 0.1f, -1.25f), Quaternion.Euler(0, 180, 0));
	}
	
	// Update is called once per frame
	public void Update () {
		if (rocketNum == 0) {
			PlayerControl.rocketLaunch = false;

			Destroy(gameObject);
		}
	}
}
