/*
 * Runs the title screen. Awake hides the four menu buttons and fits the camera and GUI scale to
 * the screen. Start loads the saved music and background choices and lets the buttons appear two
 * seconds later. Update turns a click on a button's layer into a scene load or opens one of three
 * panels, which OnGUI then draws. The static main flag and the store, stats and options flags are
 * the shared state: opening a panel clears main, which hides the buttons, and each panel's Back
 * button sets main again, while coins, upgrade levels and settings are read from PlayerPrefs on
 * each GUI pass.
 */
using UnityEngine;

using System;

using System.Collections;

[Serializable]
public class MainTitle : MonoBehaviour {
	public GUISkin guiSkin;
	public GameObject button01;
	public GameObject button02;
	public GameObject button03;
	public GameObject button04;
	public Texture coinTexture;
	/// <summary>
	/// itemTexture and itemTexture02 are indexed by itemID, which runs 0 to 8, so each needs at
	/// least nine entries.
	/// </summary>
	public Texture[] itemTexture;
	public Texture[] itemTexture02;
	/// <summary>
	/// levelTexture[0] draws a reached upgrade pip and levelTexture[1] one not yet reached.
	/// </summary>
	public Texture[] levelTexture;
	public AudioClip[] buttonSound;
	/// <summary>
	/// Indexed by BG_Index only when it is 1 to 5, so it needs at least six entries.
	/// </summary>
	public Texture[] BG_Texture;
	[NonSerialized]
	public static bool main;
	InitateData getData;
	/// <summary>
	/// Half the width and height of the scaled GUI reference space, set by ScaleGUI, so x, y is the
	/// screen centre that each panel group is placed around.
	/// </summary>
	float x;
	float y;
	/// <summary>
	/// Each flag makes OnGUI draw its panel, and that panel's Back button clears it.
	/// </summary>
	bool store;
	bool stats;
	bool options;
	string soundText;
	int bgmIndex;
	string BG_Text;
	int BG_Index;
	int itemID;
	string itemName;
	string itemString;
	/// <summary>
	/// Saved upgrade level of the item on show, expected from 0 to 4.
	/// </summary>
	int levelID;
	int levelCost;
	string levelString;
	Vector3 guiScale;

	public virtual void Awake() {
		Application.targetFrameRate = 60;
		button01.SetActive(false);
		button02.SetActive(false);
		button03.SetActive(false);
		button04.SetActive(false);
		// The size shrinks as the aspect widens, with 7.8 as the floor; aspect 0.5625 gives 15.48
		// - 6.48 = 9.0, while aspect 0.75 gives 6.84, which is raised to 7.8.
		Camera.main.orthographicSize = Mathf.Max((15.48f - (11.52f * Camera.main.aspect)), 7.8f);
		// The GUI scale is computed only once, here, and then applied to every OnGUI pass.
		guiScale = ScaleGUI();
	}

	/// <summary>
	/// Runs as a coroutine, so the settings are loaded before the wait and main turns true only
	/// after it.
	/// </summary>
	public virtual IEnumerator Start() {
		itemID = 0;
		levelID = 0;
		bgmIndex = PlayerPrefs.GetInt("BGM", 0);
		soundText = BGM_Style(bgmIndex);
		BG_Index = PlayerPrefs.GetInt("BG", 0);
		BG_Text = BG_Style(BG_Index);
		// The string lookup needs InitateData on this same GameObject; the store text calls
		// getData, so a missing component throws when the store opens.
		getData = GetComponent("InitateData") as InitateData;
		yield return new WaitForSeconds(2);
		main = true;
	}

	public virtual void Update() {
		if (Input.GetButtonDown("Fire1")) {
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit = new RaycastHit();
			// Casts from the camera through the pointer, up to 100 units, so only a hit object's
			// layer decides the action.
			if (Physics.Raycast(ray, out hit, 100f)) {
				int layer = hit.collider.gameObject.layer;
				// Layer 9 leaves for another scene; layers 10, 11 and 12 open the stats, store and
				// options panels.
				if (layer == 9) {
					main = false;
					audio.PlayOneShot(buttonSound[0]);
					Application.LoadLevel("xy_01");
				}
				else if (layer == 10) {
					stats = true;
					main = false;
					audio.PlayOneShot(buttonSound[0]);
				}
				else if (layer == 11) {
					store = true;
					main = false;
					audio.PlayOneShot(buttonSound[0]);
				}
				else if (layer == 12) {
					options = true;
					main = false;
					audio.PlayOneShot(buttonSound[0]);
				}
				else return;
			}
		}
		// Syncing on every frame is what lets the Back buttons in OnGUI, which only set main,
		// bring the buttons back.
		if (main) {
			button01.SetActive(true);
			button02.SetActive(true);
			button03.SetActive(true);
			button04.SetActive(true);
		}
		else {
			button01.SetActive(false);
			button02.SetActive(false);
			button03.SetActive(false);
			button04.SetActive(false);
		}
	}

	public virtual Vector3 ScaleGUI() {
		float scale;
		Vector3 scaleVector;
		// For 640x960, ratio is 1.5, so the first branch gives scale 1, x = 320 and y = 480; for
		// 640x1136, ratio is 1.775, so the second gives scale 1, x = 320 and y = 568.
		float ratio = (float)Screen.height / Screen.width;
		if (ratio <= 1.5f) {
			scale = (float)Screen.height / 960;
			scaleVector = new Vector3(scale,scale,1);
			// The reference height is fixed at 960, so the visible reference width is 960 / ratio,
			// and x is half of that.
			x = 480 / ratio;
			y = 480;
		}
		else {
			scale = (float)Screen.width / 640;
			scaleVector = new Vector3(scale,scale,1);
			x = 320;
			y = 320 * ratio;
		}
		return scaleVector;
	}

	public virtual void OnGUI() {
		GUI.skin = guiSkin;
		// With this matrix, every rect below is in reference units and is scaled to the real
		// screen.
		GUI.matrix = Matrix4x4.TRS(Vector3.zero,Quaternion.identity,guiScale);
		if (store) {
			// Read on every pass, so a purchase shows its new balance at once.
			int getTotalMoney = PlayerPrefs.GetInt("TotalMoney", 0);
			GUI.BeginGroup(new Rect(x - 300, y - 400, 600, 800));
				GUI.Box(new Rect(0, 0, 600, 800), "Store");
				GUI.Label(new Rect(96, 58, 384, 86), new GUIContent(getTotalMoney.ToString(), coinTexture), "label01");
				// The arrows wrap itemID around 0 to 8, so "<<" from 0 goes to 8 and ">>" from 8
				// goes to 0.
				if (GUI.Button(new Rect(10, 240, 88, 240),"<<")) {
					audio.PlayOneShot(buttonSound[0]);
					if (itemID > 0) itemID--;
					else itemID = 8;
				}
				if (GUI.Button(new Rect(502, 240, 88, 240),">>")) {
					audio.PlayOneShot(buttonSound[0]);
					if (itemID < 8) itemID++;
					else itemID = 0;
				}
				// Each case reads the item's saved level and, below level 4, shows the current and
				// next values from getData.
				switch (itemID) {
					case 0:
						itemName = "Player Speed";
						levelID = PlayerPrefs.GetInt("PlayerSpeed",0);
						if (levelID < 4) itemString = "Increase Player Moving Speed ( " + getData.PlayerSpeed(levelID).ToString() + " to " + getData.PlayerSpeed(levelID + 1).ToString() + " )";
						else itemString = "Maximum Speed";
					break;
					case 1:
						itemName = "Player Energy";
						levelID = PlayerPrefs.GetInt("Energy",0);
						if (levelID < 4) itemString = "Increase Player Max Energy ( " + getData.Energy(levelID).ToString() + " to " + getData.Energy(levelID + 1).ToString() + " )";
						else itemString = "Maximum Energy";
					break;
					case 2:
						itemName = "Boost";
						levelID = PlayerPrefs.GetInt("SuperTime",0);
						if (levelID < 4) itemString = "Make Boost Time last longer ( " + getData.SuperTime(levelID).ToString() + "s to " + getData.SuperTime(levelID + 1).ToString() + "s )";
						else itemString = "Maximum Boost Time";
					break;
					case 3:
						itemName = "Star Magnet";
						levelID = PlayerPrefs.GetInt("MagnetTime",0);
						if (levelID < 4) itemString = "Make Star Magnet last longer ( " + getData.MagnetTime(levelID).ToString() + "s to " + getData.MagnetTime(levelID + 1).ToString() + "s )";
						else itemString = "Maximum Magnet Time";
					break;
					case 4:
						itemName = "Player Invisible";
						levelID = PlayerPrefs.GetInt("InvisibleTime",0);
						if (levelID < 4) itemString = "Make Invisiblility last longer ( " + getData.InvisibleTime(levelID).ToString() + "s to " + getData.InvisibleTime(levelID + 1).ToString() + "s )";
						else itemString = "Maximum Invisiblility Time";
					break;
					case 5:
						itemName = "Trumpet Weapon";
						levelID = PlayerPrefs.GetInt("TrumpetBullet",0);
						if (levelID < 4) itemString = "Increase the number of bullets ( " + getData.TrumpetBullet(levelID).ToString() + " to " + getData.TrumpetBullet(levelID + 1).ToString() + " )";
						else itemString = "Maximum bullets";
					break;
					case 6:
						itemName = "Rocket Weapon";
						levelID = PlayerPrefs.GetInt("RocketBullet",0);
						if (levelID < 4) itemString = "Increase the number of bullets ( " + getData.RocketBullet(levelID).ToString() + " to " + getData.RocketBullet(levelID + 1).ToString() + " )";
						else itemString = "Maximum bullets";
					break;
					case 7:
						itemName = "Bubble Weapon";
						levelID = PlayerPrefs.GetInt("BubbleBullet",0);
						if (levelID < 4) itemString = "Increase the number of bullets ( " + getData.BubbleBullet(levelID).ToString() + " to " + getData.BubbleBullet(levelID + 1).ToString() + " )";
						else itemString = "Maximum bullets";
					break;
					case 8:
						itemName = "Bomb";
						levelID = PlayerPrefs.GetInt("Bomb",0);
						if (levelID < 4) itemString = "Increase the number of bombs ( " + getData.Bomb(levelID).ToString() + " to " + getData.Bomb(levelID + 1).ToString() + " )";
						else itemString = "Maximum bombs";
					break;
					default:
					return;
				}
				// The cost is 100 times the next level; level 4 sets -1 so that the check below
				// passes for any non-negative balance and "Upgrade Complete" shows instead of "No
				// Enough Coins".
				switch (levelID) {
					case 0:
						levelCost = 100;
						levelString = "Cost for 100";
					break;
					case 1:
						levelCost = 200;
						levelString = "Cost for 200";
					break;
					case 2:
						levelCost = 300;
						levelString = "Cost for 300";
					break;
					case 3:
						levelCost = 400;
						levelString = "Cost for 400";
					break;
					case 4:
						levelCost = -1;
						levelString = "Cost for 505";
					break;
					default:
					return;
				}
				GUI.Box(new Rect(100, 140, 400, 440), itemName, "Box01");
				GUI.DrawTexture(new Rect(180, 200, 120, 140), itemTexture[itemID], ScaleMode.ScaleToFit, true, 0);
				GUI.DrawTexture(new Rect(308, 200, 120, 140), itemTexture02[itemID], ScaleMode.ScaleToFit, true, 0);
				// Five pips, with pip i filled when levelID >= i; at levelID 2, pips 0 to 2 are
				// filled and pips 3 and 4 are empty.
				for (int i = 0; i <= 4; i++) {
					if (levelID >= i) {
						GUI.DrawTexture(new Rect(138 + i * 64, 340, 70, 70), levelTexture[0], ScaleMode.ScaleToFit, true, 0);
					}
					else {
						GUI.DrawTexture(new Rect(138 + i * 64, 340, 70, 70), levelTexture[1], ScaleMode.ScaleToFit, true, 0);
					}
				}
				GUI.Label(new Rect(120, 394, 360, 120), itemString);
				if (levelID < 4) GUI.Label(new Rect(110, 500, 360, 50), new GUIContent(levelString, coinTexture));
				if (levelCost <= getTotalMoney) {
					if (levelID < 4) {
						if (GUI.Button(new Rect(100, 600, 400, 80), "Upgrade")) {
							// The new level and the reduced balance are both written to
							// PlayerPrefs, and the next pass reads them back.
							levelID++;
							getTotalMoney -= levelCost;
							PlayerPrefs.SetInt("TotalMoney", getTotalMoney);
							switch (itemID) {
								case 0:
									PlayerPrefs.SetInt("PlayerSpeed", levelID);
								break;
								case 1:
									PlayerPrefs.SetInt("Energy", levelID);
								break;
								case 2:
									PlayerPrefs.SetInt("SuperTime", levelID);
								break;
								case 3:
									PlayerPrefs.SetInt("MagnetTime", levelID);
								break;
								case 4:
									PlayerPrefs.SetInt("InvisibleTime", levelID);
								break;
								case 5:
									PlayerPrefs.SetInt("TrumpetBullet", levelID);
								break;
								case 6:
									PlayerPrefs.SetInt("RocketBullet", levelID);
								break;
								case 7:
									PlayerPrefs.SetInt("BubbleBullet", levelID);
								break;
								case 8:
									PlayerPrefs.SetInt("Bomb", levelID);
								break;
								default:
								return;
							}
							audio.PlayOneShot(buttonSound[2]);
						}
					}
					else GUI.Box(new Rect(100, 600, 400, 80), "Upgrade Complete", "Box02");
				}
				else GUI.Box(new Rect(100, 600, 400, 80), "No Enough Coins", "Box02");
				if (GUI.Button(new Rect(20, 700, 200, 80), "Back")) {
					audio.PlayOneShot(buttonSound[1]);
					store = false;
					main = true;
				}
				if (GUI.Button(new Rect(240, 700, 340, 80), "Get More Coins")) {
					audio.PlayOneShot(buttonSound[0]);
				}
			GUI.EndGroup();
		}
		if (stats) {
			GUI.BeginGroup(new Rect(x - 250,y - 360,500,720));
				GUI.Box(new Rect(0,0,500,720),"Stats");
				GUI.Label(new Rect(40,55,400,70),new GUIContent(PlayerPrefs.GetInt("TotalMoney",0).ToString(),coinTexture),"label01");
				GUI.Box(new Rect(20,130,460,220),"Single fly","Box01");
				GUI.Label(new Rect(40,205,400,40),"Highest Score: " + PlayerPrefs.GetInt("Score",0));
				GUI.Label(new Rect(40,245,400,40),"Longest Fly: " + PlayerPrefs.GetInt("Distance",0) + "m");
				GUI.Label(new Rect(40,285,400,40),"Most Coins: " + PlayerPrefs.GetInt("MostMoney",0));
				GUI.Box(new Rect(20,360,460,220),"Life time","Box01");
				GUI.Label(new Rect(40,435,400,40),"Totel Games: " + PlayerPrefs.GetInt("TotalGames",0));
				GUI.Label(new Rect(40,475,400,40),"Totel Distance: " + PlayerPrefs.GetInt("TotalDistance",0) + "m");
				GUI.Label(new Rect(40,515,400,40),"Total Coins: " + PlayerPrefs.GetInt("TotalGetMoney",0));
				if (GUI.Button(new Rect(130,590,240,100),"Back")) {
					audio.PlayOneShot(buttonSound[1]);
					stats = false;
					main = true;
				}
			GUI.EndGroup();
		}
		if (options) {
			GUI.BeginGroup(new Rect(x - 200,y - 300,400,600));
				GUI.Box(new Rect(0,0,400,600),"Options");
				// Cycles bgmIndex through 0, 1, 2, 3 and back to 0, saving each choice; BGM_Style
				// shows 3 as music off.
				if (GUI.Button(new Rect(50,120,300,120),soundText)) {
					bgmIndex = PlayerPrefs.GetInt("BGM",0);
					if (bgmIndex < 3) bgmIndex++;
					else bgmIndex = 0;
					soundText = BGM_Style(bgmIndex);
					PlayerPrefs.SetInt("BGM",bgmIndex);
				}
				if (GUI.Button(new Rect(50,260,300,120),BG_Text)) {
					// Cycles 0 to 5 from the saved value, where 0 is a random background and 1 to
					// 5 show the chosen background's thumbnail below.
					BG_Index = PlayerPrefs.GetInt("BG",0);
					if (BG_Index < 5) {
						BG_Index++;
						BG_Text = "Select BG:      0";
					}
					else {
						BG_Index = 0;
						BG_Text = "Random BG";
					}
					PlayerPrefs.SetInt("BG",BG_Index);
				}
				if (BG_Index > 0) GUI.Label(new Rect(250,280,80,80),BG_Texture[BG_Index]);
				if (GUI.Button(new Rect(50,400,300,120),"Back")) {
					audio.PlayOneShot(buttonSound[1]);
					options = false;
					main = true;
				}
			GUI.EndGroup();
		}
	}

	/// <summary>
	/// Returns the random-background label only for 0 and the select label for any other index.
	/// </summary>
	public virtual string BG_Style(int index) {
		string text;
		if (index == 0) text = "Random BG";
		else text = "Select BG:      0";
		return text;
	}

	/// <summary>
	/// Indexes 0, 1 and 2 get their own labels; 3 and any other value read as music off.
	/// </summary>
	public virtual string BGM_Style(int index) {
		string text;
		if (index == 0) text = "Random Music";
		else if (index == 1) text = "BG Music: Luka";
		else if (index == 2) text = "BG Music: Miku";
		else text = "BG Music Off";
		return text;
	}
}
