/*
 * Drives an enemy that fades in, tracks the player's x, and after 1.8 seconds plays its sound once
 * and dives. The dive runs at the scroll step times a factor set by mikuNum: 1.2, 1.2, 1.5, then
 * 1.7. A shader shine pulses while it tracks, and the enemy is destroyed below y -1.
 */
using UnityEngine;

public class Enemy03_Move : MonoBehaviour
{
	public GameObject player;

	float time;
	bool start = true;
	bool attack;
	bool getPlayerPosition = true;
	float attackPosition;
	float moveStep;
	
	float fadeIn;
	float shining;
	float shiningTurn = 1;

	float speed;
	Transform t;
	bool play = true;

	void Awake() => t = transform;

	void Start()
	{
		switch(Controller.mikuNum)
		{
			case 0:
				speed = 1.2f;
				break;
			case 1:
				speed = 1.2f;
				break;
			case 2:
				speed = 1.5f;
				break;
			case 3:
				speed = 1.7f;
				break;
			default:
				speed = 1.7f;
				break;
		}

		player = GameObject.Find("Player");
		renderer.material.SetFloat("_Opacity", fadeIn);
	}


	void Update()
	{
		// The timer runs regardless of position, so an enemy still entering also switches to the
		// dive at 1.8 seconds.
		if(time < 1.8f) time += Time.deltaTime;
		else
		{
			if(play)
			{
				audio.Play();
				play = false;
			}
			attack = true;
		}

		if(!attack)
		{
			if(start)
			{
				// It enters with the scroll until y 15.5, then tracks the player's x. It re-reads
				// the target every 0.1 s, moves at 5 units/s, and snaps once within 0.05 or half a step.
				t.position = new Vector3(t.position.x,  t.position.y - Controller.dy , t.position.z);
				if(t.position.y < 15.5f)
					start = false;
			}
			else
			{
				if(moveStep < 0.1f)
				{
					moveStep += Time.deltaTime;
					getPlayerPosition = true;
				}
				else
				{
					if(getPlayerPosition)
					{
						attackPosition = player.transform.position.x;
						getPlayerPosition = false;
					}

					if(Mathf.Abs(t.position.x - attackPosition) > Mathf.Max(0.05f, 2.5f * Time.deltaTime))
					{
						if(t.position.x > attackPosition)
							t.position = new Vector3(t.position.x - 5 * Time.deltaTime,  t.position.y,  t.position.z);
						else
							t.position = new Vector3(t.position.x + 5 * Time.deltaTime,  t.position.y,  t.position.z);
					}
					else
					{
						t.position = new Vector3(attackPosition,  t.position.y,  t.position.z);
						moveStep = 0;
					}
				}
			}
		}
		else
		{
			t.position = new Vector3(t.position.x,  t.position.y - Controller.dy * speed , t.position.z);
		}

		FadeIn();
		ShiningFX();

		if(t.position.y < -1) Destroy(gameObject);
	}



	/// <summary>
	/// Pulses _Shining between 0 and 0.4 at 5 per second each way; once the dive starts, the pulse
	/// runs to its next zero and then stops.
	/// </summary>
	public void ShiningFX()
	{
		if(attack && shining == 0)
			return;

		shining += shiningTurn * 5 * Time.deltaTime;
		shining = Mathf.Clamp(shining, 0, 1);
		

		if(shining == 0)
			shiningTurn = 1;
		else if(shining == 1)
			shiningTurn = -1;
			
		renderer.material.SetFloat("_Shining", 0.4f * shining);
		
	}

	/// <summary>
	/// Raises _Opacity from 0 to 1 over 0.2 seconds.
	/// </summary>
	public void FadeIn()
	{
		if(fadeIn < 1)
		{
			fadeIn += 5 * Time.deltaTime;
			fadeIn = Mathf.Clamp(fadeIn, 0, 1);
			renderer.material.SetFloat("_Opacity", fadeIn);
		}
	}
}
