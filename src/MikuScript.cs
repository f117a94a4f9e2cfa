/*
 * Runs a boss that wanders the top of the playfield, alternates rest and attack phases, and dies
 * in a flashing burst of explosions and coins. The phase timers flip bulletGen, and Movement sets
 * turn at a wall or while closing on the player; only when both hold does Update pick a normal,
 * burst or final attack. Player shots lower hp and raise MikuEyes.hit. At hp 0, Discard plays the
 * death sequence and updates Controller.
 */
using System.Collections;
using UnityEngine;

public class MikuScript : MonoBehaviour
{
	public GameObject player;
	public GameObject mikuBullet;
	public GameObject explosionFX;
	public GameObject money02;
	public GameObject bonusText;
	
	public Texture[] textures;
	public float frameTime = 0.1f;
	public float speed = 5;
	
	public float[] xPosition;
	public float[] yPosition;
	
	public int shiningIterationMax = 1;
	public float shiningSpeed = 10;
	public bool shiningOpacity;
	
	public AudioClip hitSound;
	public AudioClip bulletSound;
	
	[System.NonSerialized] public static bool dead;
	[System.NonSerialized] public static bool shiningStart;
	
	[System.NonSerialized] public static float bulletSpeed;
	[System.NonSerialized] public static float bulletPosRange;
	
	private int hp;
	private int hpmin;
	private bool finalSwitch = true;
	
	private float shining;
	private float shiningTurn;
	private int shiningIteration;
	
	private float x;
	private float y;
	
	private int frameCount;
	private float frameTimeStep;
	
	private bool finalAttack;
	private Vector2 movePosition;
	private int attackIteration;
	private int attackIterationMax = 2;
	private int iteration;
	private float bulletStep;
	
	private bool turn;
	private bool getPlayerPosition = true;
	private float attackPosition;
	private float moveStep;
	private float bulletCycle;
	private float bulletTime;
	private bool bulletSwitch = true;
	
	private bool bulletGen;
	[System.NonSerialized] public static int level = 1;
	private float bulletTimeN;
	private float bulletTimeB;
	private float bulletTimeF;
	
	void Start ()
	{
		// Maps Controller.mikuNum to difficulty: 0 and 1 give level 1, 2 gives 2, and 3 or any
		// other value gives 3.
		if (Controller.mikuNum == 0) level = 1;
		else if (Controller.mikuNum == 1) level = 1;
		else if (Controller.mikuNum == 2) level = 2;
		else if (Controller.mikuNum == 3) level = 3;
		else level = 3;
		
		switch (level)
		{
			case 1:
				bulletSpeed = 7;
				bulletPosRange = 3;
				bulletTimeN = 0.8f;
				bulletTimeB = 0.16f;
				bulletTimeF = 0.8f;
				attackIterationMax = 2;
			break;
			case 2:
				bulletSpeed = 8;
				bulletPosRange = 4;
				bulletTimeN = 0.6f;
				bulletTimeB = 0.13f;
				bulletTimeF = 0.5f;
				attackIterationMax = 3;
			break;
			case 3:
				bulletSpeed = 10;
				bulletPosRange = 5;
				bulletTimeN = 0.5f;
				bulletTimeB = 0.1f;
				bulletTimeF = 0.4f;
				attackIterationMax = 2;
			break;
			default: return;
		}
	
		// With 40 hp and the final attack starting at 10, thirty bullet hits or fifteen rocket
		// hits bring on the final attack.
		hp = 40;
		hpmin = 10;
		player = GameObject.Find("Player");
		dead = false;
		finalSwitch = true;
		shining = 0;
		shiningTurn = 1;
		shiningIteration = 0;
		finalAttack = false;
		attackIteration = 0;
		iteration = 0;
		bulletStep = 0;
		moveStep = 1;
		bulletCycle = 0;
		bulletTime = 0;
		// bulletSwitch false with bulletTime 0 makes the first Update run DeactiveBulletGen, which
		// starts a 5 to 9 second rest before the first attack phase.
		bulletSwitch = false;
		bulletGen = false;
		frameTimeStep = 0;
		frameCount = 0;
		x = -1;
		y = -1;
	}

	void Update ()
	{	
		if (!dead)
		{
			bulletCycle += Time.deltaTime;
			if (bulletSwitch) ActiveBulletGen ();	
			else DeactiveBulletGen ();
		}
		// Only Movement sets turn, so an attack begins on a frame where Movement flagged a bounce
		// or a chase; while attacking, Movement is skipped and turn stays true.
		if (bulletGen && turn && !dead)
		{
			// At level 1 (max 2), phase 1 is normal and phase 2 is burst, then the rest resets the
			// count. Once hp reaches hpmin, every phase is the final sweep.
			if (hp > hpmin)
				if (attackIteration < attackIterationMax) NormalAttack (); else BurstAttack (); 
			else FinalAttack (); 
		}	else Movement ();
		
		MikuAnimation ();
		ShiningFX();
		// Once hp is 0, this starts a new Discard every frame, so Discard's code before its yield
		// acts as a per-frame step.
		if (hp <= 0) StartCoroutine(Discard());
	}
	
	void Movement()
	{
		if (transform.position.x <= 1.5f) 
		{
			x = 1;
			iteration = 0;
			turn = true;
		}
		else if (transform.position.x >= 8.5f) 
		{
			x = -1;
			iteration = 0;
			turn = true;
		}
		else if (transform.position.y <= 9) 
		{
			y = 0.3f;
			turn = false;
		}
		else if (transform.position.y >= 14) 
		{
			y = -0.3f;
			turn = false;
		}
		else if (player.transform.position.x < 5 && transform.position.x < player.transform.position.x + 0.5f && iteration < 2) 
		{
			x = 1;
			iteration += 1;
			turn = true;
		}
		else if (player.transform.position.x > 5 && transform.position.x > player.transform.position.x - 0.5f && iteration < 2) 
		{
			x = -1;
			iteration += 1;
			turn = true;
		}
		else turn = false;
		
		transform.position = new Vector3(transform.position.x + x * speed * Time.deltaTime, transform.position.y, transform.position.z);
		transform.position = new Vector3(transform.position.x, transform.position.y + y * speed * Time.deltaTime, transform.position.z);
	}
	
	void BulletGen(float max, bool rnd)
	{
		if (bulletStep >= max)
		{
			if (rnd)
			{
				// Spread is half of bulletPosRange either side; for example, level 1 range 3 gives
				// an x offset of -1.5 to 1.5.
				float posMod = Random.Range(-bulletPosRange, bulletPosRange) * 0.5f;
				Instantiate(mikuBullet, new Vector3(transform.position.x + posMod, transform.position.y, -1.25f), Quaternion.Euler(0, 180, 0));
			}
			else Instantiate(mikuBullet, new Vector3(transform.position.x, transform.position.y, -1.25f), Quaternion.Euler(0, 180, 0));
			audio.PlayOneShot(bulletSound);
			bulletStep = 0;
		}
		else bulletStep += Time.deltaTime;
	}

	void NormalAttack()
	{
		if (moveStep >= 0.3f) 
		{
			if (getPlayerPosition)
				{
					attackPosition = Mathf.Clamp(player.transform.position.x, 1.5f, 8.5f);
					getPlayerPosition = false;
				}
			// The boss steps 5*dt per frame, so any overshoot falls within the 2.5*dt tolerance
			// and the boss snaps to the target instead of oscillating.
			if (Mathf.Abs(transform.position.x - attackPosition) > Mathf.Max(0.05f, 2.5f * Time.deltaTime))
			{
				if (transform.position.x > attackPosition) transform.position = new Vector3(transform.position.x - 5 * Time.deltaTime, transform.position.y, transform.position.z);
				else transform.position = new Vector3(transform.position.x + 5 * Time.deltaTime, transform.position.y, transform.position.z);	
			}	else 
			{ 
				transform.position = new Vector3(attackPosition, transform.position.y, transform.position.z);
				moveStep = 0;
			}
		} else 
		{
			moveStep += Time.deltaTime;
			getPlayerPosition = true;
		}
		BulletGen(bulletTimeN, false);
	}
	
	void BurstAttack()
	{
		if (moveStep >= 0.8f) 
		{
			if (getPlayerPosition)
			{
				// Redraws until the index differs from attackPosition, which holds the previous
				// burst slot, so consecutive burst moves use different slots.
				int setPosition = Random.Range(0, xPosition.Length);
				while (setPosition == attackPosition) setPosition = Random.Range(0, xPosition.Length);
				movePosition.x = xPosition[setPosition] + Random.Range(0, 6) * 0.1f;
				movePosition.y = yPosition[Random.Range(0, yPosition.Length)] + Random.Range(0, 6) * 0.1f;
				attackPosition = setPosition;
				getPlayerPosition = false;
				finalAttack = false;
			}
			Vector2 result = movePosition - new Vector2(transform.position.x, transform.position.y);
			// Each frame covers 5*dt of the remaining distance, so the move slows near the target
			// and snaps once within 0.05.
			if (Mathf.Abs(result.magnitude) > 0.05f) transform.Translate(new Vector3(result.x, result.y, 0) * 5 * Time.deltaTime, Space.World);
			else 
			{
				transform.position = new Vector3(movePosition.x, transform.position.y, transform.position.z);
				transform.position = new Vector3(transform.position.x, movePosition.y, transform.position.z);
				moveStep = 0;
			}
		} else
		{
			moveStep += Time.deltaTime;
			getPlayerPosition = true;
			// finalAttack true during this 0.8 second firing pause keeps DeactiveBulletGen from
			// ending the phase until the boss moves again.
			finalAttack = true;
			BulletGen(bulletTimeB, true);
		}
	}

	void FinalAttack()
	{
		// Sweeps at 10 units per second between the walls, keeping the direction last stored in x.
		if (transform.position.x <= 1.5f) x = 1;
		else if (transform.position.x >= 8.5f) x = -1;
		
		transform.position = new Vector3(transform.position.x + x * 10 * Time.deltaTime, transform.position.y, transform.position.z);
		BulletGen(bulletTimeF, false);
	}
	
	void MikuAnimation()
	{
		if (frameTimeStep >= frameTime)
		{
			frameTimeStep = 0;
			frameCount++;
			if (frameCount > 3) frameCount = 0;
			renderer.material.mainTexture = textures[frameCount];
		}
		else frameTimeStep += Time.deltaTime;
	}

	void ActiveBulletGen()
	{
		// The attack phase lasts 6 to 10 whole seconds, and the phase counter advances.
		if (bulletCycle > bulletTime)
		{
			bulletCycle = 0;
			bulletGen = true;
			bulletTime = Random.Range(6, 11);
			attackIteration += 1;
			bulletSwitch = !bulletSwitch;
		}
	}
	
	void DeactiveBulletGen()
	{
		// The rest lasts 5 to 9 seconds; the counter wraps after the burst phase, so the pattern
		// repeats.
		if (bulletCycle > bulletTime && !finalAttack)
		{
			bulletCycle = 0;
			bulletGen = false;
			bulletTime = Random.Range(5, 10);
			if (attackIteration >= attackIterationMax) attackIteration = 0;
			bulletSwitch = !bulletSwitch;
		}
	}
	
	void ShiningFX()
	{
		// One iteration is a rise from 0 to 1 and back at shiningSpeed per second; at 12, about
		// 0.17 seconds.
		if (shiningStart && shiningIteration < shiningIterationMax)
		{
			shining += shiningTurn * shiningSpeed * Time.deltaTime;
			shining = Mathf.Clamp(shining, 0, 1);	
			if (shining == 0) {
				shiningTurn = 1;
				shiningIteration += 1;
			}
			else if (shining == 1) shiningTurn = -1;	
			if (shiningOpacity) renderer.material.SetFloat("_Opacity", 1 - shining);
			else renderer.material.SetFloat("_Shining", shining);
		}
		if (shiningIteration >= shiningIterationMax) 
		{
			shiningIteration = 0;
			shiningStart = false;
		}
	}

	void ShiningStart(float speed, int max, bool state)	
	{
		shiningSpeed = speed;
		shiningIterationMax = max;
		shiningOpacity = state;
		shiningStart = true;		
	}
	
	void OnCollisionEnter(Collision collision) 
	{
		if (!dead)
		{
			if (collision.gameObject.tag == "Bullet") 
			{
				audio.PlayOneShot(hitSound);
				if (!shiningStart) ShiningStart(12, 1, false);
				Controller.score += 200;
				hp--;
				MikuEyes.hit = true;
			}
			else if (collision.gameObject.tag == "Rocket") 
			{
				audio.PlayOneShot(hitSound);
				if (!shiningStart) ShiningStart(12, 1, false);
				Controller.score += 500;
				hp-=2;
				MikuEyes.hit = true;
			}
		}
	}		
	
	IEnumerator Discard()
	{		
		// Runs once: marks the boss and eyes dead, which blocks further hits, and starts 16
		// opacity flashes at speed 12, about 2.7 seconds.
		if (finalSwitch) 
		{
			dead = true;
			MikuEyes.dead = true;
			shining = 0;
			// Presetting bulletStep to 1 makes the first explosion appear at once; after that, one
			// explosion and one coin spawn every 0.3 seconds.
			bulletStep = 1;
			renderer.material.SetFloat("_Shining", shining);
			ShiningStart(12, 16, true);		
			finalSwitch = false;
		}
		if (bulletStep >= 0.3f) {
			Vector3 pos = transform.position + new Vector3 (Random.Range(-6, 6) * 0.1f, Random.Range(-6, 6) * 0.1f, 0);
			GameObject fx = Instantiate(explosionFX, pos + new Vector3(0, 0, -0.2f), Quaternion.Euler(0, 0, 0)) as GameObject;
			Instantiate(money02, pos + new Vector3(0, 0, -0.2f), Quaternion.Euler(0, 180, 0));
			if (shiningStart) fx.transform.parent = transform;
			bulletStep = 0;
		}
		else bulletStep += Time.deltaTime;
		// When the flashes end, the boss is hidden and stopped; one second later Controller is
		// updated, the bonus awarded and the boss destroyed.
		if (!shiningStart)
		{
			renderer.material.SetFloat("_Opacity", 0);
			speed = 0;
			MikuEyes.discard = true;
			yield return new WaitForSeconds(1);		
			Controller.mikuGen = true;
			Controller.playerHeight = 7.0f;
			Controller.blockingLevel = 5;
			Controller.score += 10000;
			bonusText.GetComponent<TextMesh>().text = "+10000";
			bonusText.GetComponent<TextMesh>().characterSize = 0.5f;
			Instantiate(bonusText, new Vector3(Mathf.Clamp(transform.position.x, 1, 9), transform.position.y, -1.8f), Quaternion.Euler(0, 0, 0));
			Destroy (gameObject);
		}
	}
}
