/*
 * Runs one scrolling run, turning a scroll speed into distance, score, spawns and difficulty, and
 * publishing shared state through static fields that other scripts read, such as dy, mikuNum,
 * player and gameOver. Update turns BG_speed into a per-frame scroll step dy and adds it to
 * distance and to the enemy phase clock. Each whole unit of distance spawns blocks and enemies
 * through DistanceScore. Each 100 units spawns a distance marker and raises speed and caps through
 * DistanceText. Enemy spawning alternates between active and quiet phases measured in scrolled
 * distance. Once game over hides the player mesh, OnGUI shows a result panel whose buttons write
 * records to PlayerPrefs and load another scene.
 */
using UnityEngine;

public class Controller : MonoBehaviour
{
	public GameObject BG;

	public GameObject block01;
	public GameObject block02;
	public GameObject block03;

	public GameObject enemy01;
	public GameObject enemy02;
	public GameObject enemy03;

	public GameObject textMesh;
	public GameObject miku;

	/// <summary>
	/// Scroll speed in units per second; ChangeSpeed ramps it toward BG_speed_max and drops it
	/// after a hit.
	/// </summary>
	public  float BG_speed;
	[System.NonSerializedAttribute]
	static public int BG_Index;
	[System.NonSerializedAttribute]
	static public int blockingLevel;
	[System.NonSerializedAttribute]
	static public float BG_speed_max;

	[System.NonSerializedAttribute]
	static public float playerHeight;
	[System.NonSerializedAttribute]
	static public GameObject player;
	/// <summary>
	/// Distance scrolled this frame; Enemy01_Move and Enemy03_Move move down by it times their own
	/// speed factor.
	/// </summary>
	[System.NonSerializedAttribute]
	static public float dy;
	[System.NonSerializedAttribute]
	static public float playerSpeed;

	[System.NonSerializedAttribute]
	static public int coin;
	[System.NonSerializedAttribute]
	static public int coinLine;
	[System.NonSerializedAttribute]
	static public int money;
	[System.NonSerializedAttribute]
	static public int energy;
	[System.NonSerializedAttribute]
	static public int energyMax;
	[System.NonSerializedAttribute]
	static public bool gameOver;

	[System.NonSerializedAttribute]
	static public int enemyBonusNum;
	[System.NonSerializedAttribute]
	static public int enemyCoinNum;

	[System.NonSerializedAttribute]
	static public bool mikuGen;
	[System.NonSerializedAttribute]
	static public int mikuNum;

	[System.NonSerializedAttribute]
	static public int score;

	[System.NonSerializedAttribute]
	static public bool bomb;
	/// <summary>
	/// Start overwrites this with 8.
	/// </summary>
	[System.NonSerializedAttribute]
	static public int bombNumMax = 1;
	[System.NonSerializedAttribute]
	static public int bombNum;


	[System.NonSerializedAttribute]
	static public Vector3 guiScale;
	[System.NonSerializedAttribute]
	static public float xFull;	
	[System.NonSerializedAttribute]
	static public float yFull;


	/// <summary>
	/// Centre of the virtual GUI screen, set by ScaleGUI and used to centre the game over panel.
	/// </summary>
	float xScreen;
	float yScreen;


	/// <summary>
	/// Set by MikuGen when playerHeight is lowered; while the player is still above the new height
	/// ChangeSpeed moves it down at -2, and the flag clears once it reaches that height.
	/// </summary>
	bool playerHeightChanged;
	float distance;
	/// <summary>
	/// Next 100-unit mark that DistanceText waits for; distanceScoreStep is the next whole unit
	/// DistanceScore waits for.
	/// </summary>
	int distanceStep = 1;
	int distanceScoreStep = 1;
	float textMeshXPos;

	/// <summary>
	/// Last x used for a block and an enemy; BlockingObject skips a spawn whose new x equals the
	/// previous one exactly.
	/// </summary>
	float block01Position;
	float enemy01Position;

	/// <summary>
	/// Raised when a quiet phase starts; while set, BlockingLevel adds one to blockingLevel per
	/// distance unit for 20 units.
	/// </summary>
	bool blockingBurst;
	int blockingBurstTime;


	/// <summary>
	/// enemyNum counts enemies spawned this active phase and is reset in DeactiveEnemyGen;
	/// enemyStep counts distance units since the last spawn and enemyStepMax is the gap required.
	/// </summary>
	int enemyNum;
	int enemyNumMax = 5;
	int enemyStep;
	int enemyStepMax;
	/// <summary>
	/// Distance scrolled since the last phase change; enemyTime is how long the current phase
	/// lasts.
	/// </summary>
	float enemyCycle;
	float enemyTime;
	/// <summary>
	/// True while waiting for an active phase to begin, false while waiting for it to end.
	/// </summary>
	bool enemySwitch = true;
	bool enemyGen;
	bool enemyBurst;
	int enemyBurstStep;
	int enemyLevel;

	/// <summary>
	/// Allows a single enemy03 at the player's x once a normal active phase reaches its cap;
	/// ActiveEnemyGen re-arms it.
	/// </summary>
	bool tunaGen = true;
	bool tunaBurst;
	int tunaBurstStep;
	/// <summary>
	/// tunaBurstStep must exceed this for an enemy burst to become an enemy03 burst.
	/// </summary>
	int tunaBurstLevel = 3;

	/// <summary>
	/// Counts 100-unit marks toward the next miku spawn.
	/// </summary>
	int mikuGenTime;

	PlayerControl playerCtrl;
	PlayerAnimation playerAnim;

	public GUISkin guiSkin;
	public Texture recordIcon;

	void Awake()
	{
		Application.targetFrameRate = 60;
		// Puts distance markers at an x that depends on the camera aspect; an aspect of 0.5625
		// gives 4.8 - 4.05 = 0.75.
		textMeshXPos = 4.8f - 7.2f * Camera.main.aspect;
		// ScaleGUI also sets xFull, yFull, xScreen and yScreen, which OnGUI needs.
		guiScale = ScaleGUI();
	}

	void Start()
	{
		coin = 0;
		coinLine = 0;
		mikuNum = 0;

		enemyNum = 0;
		enemyNumMax = 5;
		enemyStep = 0;
		enemyStepMax = 0;

		enemyCycle = 0;
		// The first active phase starts after 10 units of scroll.
		enemyTime = 10.0f;
		// Random.Range(10, 10) yields 10, so the first normal spawn waits 10 distance units.
		enemyStepMax = Random.Range(10, 10);

		enemyBurst = false;
		enemyBurstStep = 0;
		enemyLevel = 0;

		tunaBurst = false;
		tunaBurstStep = 0;

		mikuGen = true;
		mikuGenTime = 0;

		gameOver = false;

		energyMax = InitateData.energy;
		energy = energyMax;

		bomb = false;
		bombNumMax = 8 ;
		bombNum = InitateData.bomb;

		BG_speed = 0;
		BG_speed_max = 7;

		playerSpeed = 0;
		playerHeight = 7;

		playerHeightChanged = false;
		distance = 0;
		distanceStep = 1;
		distanceScoreStep = 1;

		blockingLevel = 0;
		blockingBurst = false;
		blockingBurstTime = 0;
		// The int overload gives a whole number from 1 to 9.
		block01Position = Random.Range(1, 10);

		money = 0;
		score = 0;

		// Needs a scene object named Player with PlayerControl and a child Player_mesh carrying
		// PlayerAnimation.
		player = GameObject.Find("Player");
		playerCtrl = (PlayerControl)player.GetComponent("PlayerControl");
		playerAnim = (PlayerAnimation)player.transform.Find("Player_mesh").GetComponent("PlayerAnimation");

		if (InitateData.bg == 0)
			BG_Index = Random.Range(0,5);
		else
			BG_Index = InitateData.bg - 1;

		BackGround();
	}

	void Update()	
	{
		// dy is computed before distance and the phase clock advance; ChangeSpeed runs last, so a
		// speed change shows up in the next frame's dy.
		dy = BG_speed * Time.deltaTime;
		distance += dy;
		enemyCycle += dy;

		if(enemySwitch) ActiveEnemyGen();
		else DeactiveEnemyGen();

		DistanceScore();
		DistanceText();
		Energy();

		ChangeSpeed();
	}
	
	public void ChangeSpeed()
	{
		if(!gameOver)
		{
			if(!PlayerControl.hit)
			{
				// Player above its target height: if the target was just lowered it is pushed down
				// at -2; otherwise the scroll ramps up at 10 per second and playerSpeed decays at
				// twice the maximum per second, snapping to 0 below 0.1 (with maximum 7 it falls
				// 14 per second).
				if(player.transform.position.y > playerHeight)
				{
					if(playerHeightChanged)
					{
						playerSpeed = -2;
					}
					else
					{
						if(BG_speed < BG_speed_max)
							BG_speed += 10 * Time.deltaTime;
						else
							BG_speed = BG_speed_max;

						if(playerSpeed < 0.1f) 
							playerSpeed = 0;
						else
							playerSpeed -= BG_speed_max * 2 * Time.deltaTime;
					}
				}
				else
				{
					// At or below the target height the scroll ramps at 5 per second, and
					// playerSpeed climbs at 3 times the maximum per second to a cap of 3; from a
					// maximum of 8 upward it is set to 3 at once.
					if(playerHeightChanged) playerHeightChanged = false;

					if(BG_speed < BG_speed_max)
						BG_speed += 5 * Time.deltaTime;
					else
						BG_speed = BG_speed_max;

					if(BG_speed_max < 8)
					{
						if(playerSpeed < 3) 
							playerSpeed += BG_speed_max * 3 * Time.deltaTime;	
						else
						{
							playerSpeed = 3;
						}
					}
					else
					{
						playerSpeed = 3;
					}
				}
			}
			else
			{
				// While hit, the scroll eases toward 1: above 2 it slows at 5 per second, below 1
				// it speeds up, and between 1 and 2 it snaps to 1; playerSpeed mirrors it with a
				// negative sign.
				if(BG_speed > 2)
					BG_speed -= 5 * Time.deltaTime;
				else
				{
					if(BG_speed < 1)	
						BG_speed += 5 * Time.deltaTime;
					else
						BG_speed = 1;
				}
				playerSpeed = -BG_speed;
			}
		}
		else
		{
			// Runs every frame after game over, stopping the scroll and clearing tagged objects;
			// OnGUI shows the panel once the player mesh object is inactive.
			BG_speed = 0;
			playerSpeed = 0;

			DestroyWithTag("Bullet");
			DestroyWithTag("Bonus");
			DestroyWithTag("Other");

			if(playerAnim.gameObject.activeSelf)
				StartCoroutine(playerAnim.GameOver());
		}
	}



	
	public void BackGround()
	{
		// Three copies stacked 10 units apart on y, turned 180 degrees about y.
		Instantiate(BG, new Vector3(0, -2,  0), Quaternion.Euler(0, 180, 0));
		Instantiate(BG, new Vector3(0,  8,  0), Quaternion.Euler(0, 180, 0));
		Instantiate(BG, new Vector3(0, 18,  0), Quaternion.Euler(0, 180, 0));
	}

	Vector3 ScaleGUI()
	{
		float _scale;
		Vector3 _scaleVector;
		// Height over width: above 1.5 the virtual width is fixed at 640, otherwise the virtual
		// height is 960. For 1080x1920, the ratio is 1.778, the scale is 1.6875 and the centre is
		// (320, 568.9). For 768x1024, the ratio is 1.333, the scale is 1.067 and xScreen is 360.
		float _ratio = (float)Screen.height/Screen.width;

		if(_ratio > 1.5f)
		{
			_scale = (float)Screen.width/640.0f;
			_scaleVector = new Vector3(_scale, _scale, 1.0f);

			xFull = 640;
			yFull = 640 * _ratio;

			xScreen = 320;
			yScreen = 320 * _ratio;
		}
		else
		{
			_scale = (float)Screen.height/960.0f;
			_scaleVector = new Vector3(_scale, _scale, 1.0f);

			xFull = 960 / _ratio;
			yFull = 960;

			xScreen = 480 / _ratio;
			yScreen = 480;
		}

		return _scaleVector;
	}

	void OnGUI()
	{
		GUI.skin = guiSkin;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, guiScale );

		if(!playerAnim.gameObject.activeSelf)
		{
			// A 480x420 panel centred on the virtual screen.
			GUI.BeginGroup(new Rect(xScreen - 240, yScreen - 210,  480,  420)); 
			GUI.Box(new Rect(0,0, 480, 420), "Game Over");
			GUI.Label(new Rect(40, 80, 400, 60), "Score: " + score);
			GUI.Label(new Rect(40, 150, 400, 60), "Distance: " + Mathf.Round(distance) + "m");
			GUI.Label(new Rect(40, 220, 400, 60), "Coins: " + money);

			// Record icons compare against the values loaded into InitateData, before SaveData
			// writes anything.
			if(score > InitateData.score)
				GUI.Label(new Rect(0, 60, 100, 100), recordIcon);
			if(Mathf.Round(distance) > InitateData.distance)
				GUI.Label(new Rect(0, 130, 100, 100), recordIcon);
			if(money > InitateData.mostMoney)
				GUI.Label(new Rect(0, 200, 100, 100), recordIcon);
				
			// Both buttons save before loading a scene, so the run's totals are added once per
			// button press.
			if(GUI.Button(new Rect(30, 300, 200, 100), "Quit"))
			{
				SaveData();
				Application.LoadLevel("xy_00");
			}

			if(GUI.Button(new Rect(250, 300, 200, 100), "Restart"))
			{
				SaveData();
				Application.LoadLevel("xy_01");
			}

			GUI.EndGroup();
		}
	}

	public void SaveData()
	{
		// Best score, most money and best distance are written only when beaten; the totals add
		// this run to the stored totals, with distance rounded to whole units.
		if(score > InitateData.score)
			PlayerPrefs.SetInt("Score", score);
		PlayerPrefs.SetInt("TotalMoney", money + InitateData.totalMoney);

		if(money > InitateData.mostMoney)
			PlayerPrefs.SetInt("MostMoney", money);
		if(Mathf.Round(distance) > InitateData.distance)
			PlayerPrefs.SetInt("Distance", (int)Mathf.Round(distance));

		PlayerPrefs.SetInt("TotalDistance", (int)(Mathf.Round(distance) + InitateData.totalDistance));
		PlayerPrefs.SetInt("TotalGetMoney", money + InitateData.totalGetMoney);
		PlayerPrefs.SetInt("TotalGames", 1 + InitateData.totalGames);
	}

	public void BlockingObject()
	{
		// _position01 is any float from 1 to 10; _position02 is a whole number from 10 to 90 times
		// 0.1, so 1.0 to 9.0 in steps of 0.1.
		float _position01 = Random.Range(1.0f, 10.0f);
		float _position02 = Random.Range(10, 91) * 0.1f;
		bool genEnemy = true;

		// A block spawned this unit sets genEnemy to false, so no enemy spawns in the same unit.
		if(blockingLevel > Random.Range(0, 9) && _position01 != block01Position)
		{
			int _t = Random.Range(0, 3);
			
			if(_t == 0)
					Instantiate(block01, new Vector3(_position01,  20, -1), Quaternion.Euler(0, 180, 0));
			else if(_t == 1)
					Instantiate(block02, new Vector3(_position01,  20, -1), Quaternion.Euler(0, 180, 0));
			else if(_t == 2)
					Instantiate(block03, new Vector3(_position01,  20, -1), Quaternion.Euler(0, 180, 0));
			else
					Instantiate(block01, new Vector3(_position01,  20, -1), Quaternion.Euler(0, 180, 0));

			genEnemy = false;
		}



		if(enemyBurst)
		{
			// Enemy03 burst: one enemy03 every 3 units until enemyNum reaches enemyNumMax, which
			// ends the burst and resets tunaBurstStep.
			if(tunaBurst)
			{
				if(enemyNum >= enemyNumMax)
				{
					tunaBurstStep = 0;
					tunaBurst = false;
					genEnemy = false;
				}

				if(enemyGen)
				{
					enemyStep++;
					// enemyStep keeps counting while a spawn is blocked, so the next free unit
					// past the gap spawns at once.
					if(enemyStep >= enemyStepMax && _position02 != enemy01Position)
					{
						if(genEnemy)
						{
							Instantiate(enemy03, new Vector3(_position02,  16.4f, -1.2f), Quaternion.Euler(0, 180, 0));
							enemyStepMax = 3;
							enemyStep = 0;
							enemyNum++;
						}
					}
				}
			}
			else
			{
				// Normal burst: up to three times enemyNumMax enemies, one every 2 units; reaching
				// the cap ends the burst and counts one step toward an enemy03 burst.
				if(enemyNum >= enemyNumMax * 3)
				{
					enemyBurstStep = 0;
					enemyBurst = false;
					tunaBurstStep ++;
					genEnemy = false;
				}

				if(enemyGen)
				{
					enemyStep++;
					if(enemyStep >= enemyStepMax && _position02 != enemy01Position)
					{
						if(genEnemy)
						{
							// Enemy02 appears when a roll of 0 to 9 is at most enemyLevel, so
							// enemyLevel 3 gives it 4 times in 10.
							if(Random.Range(0, 10) > enemyLevel)
								Instantiate(enemy01, new Vector3(_position02, 20, -1.2f), Quaternion.Euler(0, 180, 0));
							else
								Instantiate(enemy02, new Vector3(_position02, 20, -1.2f), Quaternion.Euler(0, 180, 0));
							enemyStepMax = 2;
							enemyStep = 0;
							enemyNum++;
						}
					}
				}
			}

		}
		else
		{
			// Normal phase: a cap of enemyNumMax, with a gap of 3 to 5 units between spawns and
			// enemy02 on 2 rolls in 10; at the cap a single enemy03 may be dropped at the player's
			// x after the fifth 100-unit mark.
			if(enemyNum >= enemyNumMax)
			{
				genEnemy = false;
				if(tunaGen && mikuGen && distanceStep > 5)
				{
					Instantiate(enemy03, new Vector3(player.transform.position.x,  16.4f, -1.2f), Quaternion.Euler(0, 180, 0));
					tunaGen = false;
				}
			}
			
			if(enemyGen)
			{
				enemyStep++;
				if(enemyStep >= enemyStepMax && _position02 != enemy01Position)
				{
					if(genEnemy)
					{
						if(Random.Range(0, 10) > 1)
							Instantiate(enemy01, new Vector3(_position02, 20, -1.2f), Quaternion.Euler(0, 180, 0));
						else
							Instantiate(enemy02, new Vector3(_position02, 20, -1.2f), Quaternion.Euler(0, 180, 0));
						enemyStepMax = Random.Range(3, 6);
						enemyStep = 0;
						enemyNum++;
					}
				}
			}
		}

		// Stored for the repeat-position check in the next call.
		block01Position = _position01;
		enemy01Position = _position02;
	}

	public void Energy()
	{
		// Holds energy within 0 to energyMax every frame after other scripts change it.
		if(energy < 0)
			energy = 0;
		else if(energy > energyMax)
			energy = energyMax;
	}

		
	public void DistanceScore()
	{
		// Handles at most one unit per frame, so a frame that scrolls past several units catches
		// up over the next frames.
		if(Mathf.FloorToInt(distance) >= distanceScoreStep)
		{
			// BlockingLevel runs first so the new level applies to this unit's spawn roll.
			BlockingLevel();
			BlockingObject();

			distanceScoreStep ++;
			score += 20;
		}
	}

	public void DistanceText()
	{
		if(Mathf.FloorToInt(distance * 0.01f) >= distanceStep)
		{
			// The text is set on the referenced object before Instantiate, so the new marker copy
			// shows it.
			TextMesh _text = (TextMesh)(textMesh.GetComponent(typeof(TextMesh)));
			_text.text = Mathf.Round(distance) + "m";

			Instantiate(textMesh, new Vector3(textMeshXPos,  20, -2), Quaternion.Euler(0, 0 , 0));


			distanceStep ++;

			// The enemy cap grows with mikuNum: 5, 5, 6, 7, then 8.
			switch(mikuNum)
			{
				case 0:
					enemyNumMax = 5;
					break;
				case 1:
					enemyNumMax = 5;
					break;
				case 2:
					enemyNumMax = 6;
					break;
				case 3:
					enemyNumMax = 7;
					break;
				case 4:
					enemyNumMax = 8;
					break;
				default:
					enemyNumMax = 8;
					break;
			}

			SpeedLevel();
			MikuGen();
		}

	}

	public void SpeedLevel()
	{
		// Adds 1 to the maximum scroll speed per 100-unit mark, up to 15 under superMan and 10
		// otherwise; from the starting 7, 10 is reached after three marks.
		if(PlayerControl.superMan)
		{
			if(BG_speed_max < 15)
				BG_speed_max += 1;
		}
		else
		{
			if(BG_speed_max < 10)
				BG_speed_max += 1;
		}
	}

	public void BlockingLevel()
	{
		// For the first 500 units (distanceStep 1 to 5) blocking goes 0, 1, 2, 2, 2 with no
		// enemy02 and a high enemy03 burst threshold; after that the tables key on mikuNum.
		if(distanceStep < 6)
		{
			switch(distanceStep)
			{
				case 1:
					blockingLevel = 0;
					break;
				case 2:
					blockingLevel = 1;
					break;
				case 3:
					blockingLevel = 2;
					break;
				default:
					blockingLevel = 2;
					break;
			}
			tunaBurstLevel = 3;
			enemyLevel = 0;
		}
		else
		{
			switch(mikuNum)
			{
				case 0:
					tunaBurstLevel = 2;
					enemyLevel = 0;
					break;
				case 1:
					tunaBurstLevel = 1;
					enemyLevel = 1;
					break;
				case 2:
					tunaBurstLevel = 1;
					enemyLevel = 2;
					break;
				case 3:
					tunaBurstLevel = 0;
					enemyLevel = 3;
					break;
				default:
					tunaBurstLevel = 0;
					enemyLevel = 3;
					break;
			}
			
			// While a miku spawn is pending the base level is higher. During a blocking burst the
			// level climbs one per unit, to at most 10, for 20 units and then returns to the
			// table.
			if(mikuGen)
			{
				if(!blockingBurst)
				{
					switch(mikuNum)
					{
						case 0:
							blockingLevel = 2;
							break;
						case 1:
							blockingLevel = 2;
							break;
						case 2:
							blockingLevel = 3;
							break;
						case 3:
							blockingLevel = 4;
							break;
						default:
							blockingLevel = 4;
							break;
					}
				}
				else
				{
					if(blockingBurstTime < 20)
					{
						if(blockingLevel < 10)
							blockingLevel ++;
						blockingBurstTime++;
					}
					else
					{
						blockingBurstTime = 0;
						blockingBurst = false;
					}
				}
			}
			else
			{
				switch(mikuNum)
				{
					case 0:
						blockingLevel = 1;
						break;
					case 1:
						blockingLevel = 2;
						break;
					case 2:
						blockingLevel = 2;
						break;
					case 3:
						blockingLevel = 3;
						break;
					default:
						blockingLevel = 3;
						break;
				}
			}
		}
	}

	public void ActiveEnemyGen()
	{
		// Starts an active phase once the quiet phase has scrolled past enemyTime. It sets the
		// active length to 50 to 100 units, and from the third activation on, makes it an enemy
		// burst, or an enemy03 burst when enough bursts have passed.
		if(enemyCycle > enemyTime)
		{
			enemyCycle = 0;
			enemyGen = true;
			tunaGen = true;
			enemyTime = Random.Range(50, 101);

			enemyBurstStep ++;

			if(enemyBurstStep > 2)
			{
				enemyBurst = true;
				tunaGen = false;

				if(tunaBurstStep > tunaBurstLevel)
					tunaBurst = true;
			}

			enemySwitch = !enemySwitch;
		}
	}

	public void DeactiveEnemyGen()
	{
		// Ends the active phase after its length: spawning stops, the count resets, the quiet
		// length is set to 30 to 60 units and a blocking burst begins.
		if(enemyCycle > enemyTime)
		{
			enemyCycle = 0;
			enemyGen = false;
			enemyNum = 0;
			enemyTime = Random.Range(30, 61);

			blockingBurst = true;

			enemySwitch = !enemySwitch;
		}
	}

	public void DestroyWithTag(string tag)
	{
		GameObject[] _objGO = GameObject.FindGameObjectsWithTag(tag);
	  	foreach(GameObject gm in _objGO)
	   		Destroy(gm);
	}
		
	public void MikuGen()
	{
		if(mikuGen)
		{
			// Spawns on the seventh 100-unit mark after being armed, so the first miku appears at
			// 700 units. It increments mikuNum for the difficulty tables, lowers the player's
			// target height to 4 and disarms further spawns.
			if(mikuGenTime < 6)
			{
				mikuGenTime ++;
			}
			else
			{
				mikuNum ++;
				Instantiate(miku, new Vector3(7,  16.5f, -1.4f), Quaternion.Euler(0, 180, 0));
				mikuGenTime = 0;

				playerHeight = 4.0f;
				playerHeightChanged = true;
				playerSpeed = -2.0f;
				mikuGen = false;
			}
		}
	}

}
