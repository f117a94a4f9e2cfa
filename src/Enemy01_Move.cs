/*
 * Moves an enemy down with the scroll at a fraction of Controller.dy that grows with mikuNum: 0.6,
 * 0.6, 0.7, then 0.8. It is removed below y -1. A bullet, a rocket or the player in superMan state
 * marks it dead, and the next Update spawns an explosion, adds 200 score and drops a reward.
 */
using UnityEngine;

public class Enemy01_Move : MonoBehaviour
{
	public GameObject explosion;
	public GameObject bonus;
	public GameObject money02;
	public GameObject money03;
	float speed;
	bool dead;
	Transform t;

	void Awake() => t = transform;

	void Start()
	{
		switch(Controller.mikuNum)
		{
			case 0:
				speed = 0.6f;
				break;
			case 1:
				speed = 0.6f;
				break;
			case 2:
				speed = 0.7f;
				break;
			case 3:
				speed = 0.8f;
				break;
			default:
				speed = 0.8f;
				break;
		}
	}

	void Update()
	{
		t.position = new Vector3(t.position.x, t.position.y - Controller.dy * speed , t.position.z);
		
		if(t.position.y < -1) Destroy(gameObject);

		if(dead)
		{
			Instantiate(explosion, new Vector3(t.position.x, t.position.y, -1.5f), t.rotation);
			Controller.enemyBonusNum++;
			BonusGen();
			Controller.score += 200;
			Destroy(gameObject);
		}
	}

	void OnCollisionEnter(Collision collision)
	{
		if(collision.gameObject.tag == "Bullet" || 
			collision.gameObject.tag == "Rocket" ||
			(collision.gameObject.tag == "Player" && PlayerControl.superMan)
		  )
		{
			dead = true;
		}
	}

	/// <summary>
	/// A bonus needs three kills since the last bonus plus a one-in-three roll. Failing that,
	/// money03 needs five money02 drops since the last one plus a one-in-ten roll. Any other kill
	/// drops money02 and counts toward money03.
	/// </summary>
	public void BonusGen()
	{
		if(Random.Range(0, 3) == 1 && Controller.enemyBonusNum >= 3)
		{
			Instantiate(bonus, new Vector3(t.position.x, t.position.y, -1.5f), t.rotation);
			Controller.enemyBonusNum = 0;
		}
		else if(Random.Range(0, 10) < 1 && Controller.enemyCoinNum >= 5)
		{
			Instantiate(money03, new Vector3(t.position.x, t.position.y, -0.5f), t.rotation);
			Controller.enemyCoinNum = 0;
		}
		else
		{
			Instantiate(money02, new Vector3(t.position.x, t.position.y, -0.5f), t.rotation);
			Controller.enemyCoinNum++;
		}
	}
}
