/*
 * Draws the in-game pause menu and the always-visible HUD with Unity's immediate-mode GUI, and
 * runs the bomb sequence. Awake calls ScaleGUI once to fix a scale matrix and a virtual canvas
 * size (x, y and their halves), and every OnGUI rectangle is laid out against that canvas. OnGUI
 * moves among three pages through the main, quit and restart flags, pauses by setting
 * Time.timeScale to zero, and turns the PlayerControl component on the same object off and on. The
 * HUD reads energy, money, score, bombs and the special weapon from static fields on Controller
 * and PlayerControl.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class PauseMenu : MonoBehaviour
{
    public GUISkin guiSkin;

    public Texture moneyIcon;

    public Texture pauseIcon;

    public Texture[] weaponIcon;

    public Texture bombIcon;

    public GameObject bomb;

    public AudioClip bombSound;

    public bool isPaused;

    /// <summary>
    /// Page flags: main shows the pause list, and when main is false, quit or restart picks which
    /// confirmation page shows. Start sets main so the first pause opens the list.
    /// </summary>
    private bool main;

    private bool quit;

    private bool restart;

    /// <summary>
    /// Uniform scale used as GUI.matrix; z stays 1.
    /// </summary>
    private Vector3 guiScale;

    /// <summary>
    /// Virtual canvas width in unscaled GUI units; y is its height, and xHalf and yHalf give the
    /// centre used to place dialogs.
    /// </summary>
    private float x;

    private float y;

    private float xHalf;

    private float yHalf;

    public virtual void Awake()
    {
        // Computed once, so a later change of screen size or orientation is not picked up.
        guiScale = ScaleGUI();
    }

    public virtual void Start()
    {
        main = true;
        quit = false;
        restart = false;
    }

    public virtual Vector3 ScaleGUI()
    {
        float scale;
        Vector3 scaleVector;
        // Tall screens (height more than 1.5 times width) fix the virtual width at 640; other
        // screens fix the height at 960, and the other side follows the aspect ratio. For
        // 640x1136, a ratio of 1.775 gives scale 1, a 640x1136 canvas and centre (320, 568). For
        // 768x1024, a ratio of about 1.333 gives scale 1024/960 ≈ 1.067, a 720x960 canvas and
        // centre (360, 480).
        float screenRatio = (float) Screen.height / Screen.width;
        if (screenRatio > 1.5f)
        {
            scale = (float) Screen.width / 640;
            scaleVector = new Vector3(scale, scale, 1f);
            x = 640;
            y = 640 * screenRatio;
            xHalf = 320;
            yHalf = 320 * screenRatio;
        }
        else
        {
            scale = (float) Screen.height / 960;
            scaleVector = new Vector3(scale, scale, 1f);
            x = 960 / screenRatio;
            y = 960;
            xHalf = 480 / screenRatio;
            yHalf = 480;
        }
        return scaleVector;
    }

    public virtual void OnGUI()
    {
        GUI.skin = guiSkin;
        // Every rectangle below is in virtual units, and this matrix maps them to pixels.
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, guiScale);
        if (isPaused)
        {
            if (main)
            {
                // The 300x400 box is centred on the canvas, since the group starts 150 left and
                // 200 above the centre.
                GUI.BeginGroup(new Rect(xHalf - 150, yHalf - 200, 300, 600));
                GUI.Box(new Rect(0, 0, 300, 400), "Paused");
                // Runs on every OnGUI call while the list is open, so player input stays off; only
                // Resume turns it back on.
                GetComponent<PlayerControl>().enabled = false;
                if (GUI.Button(new Rect(20, 80, 260, 90), "Quit"))
                {
                    main = false;
                    quit = true;
                }
                if (GUI.Button(new Rect(20, 185, 260, 90), "Restart"))
                {
                    main = false;
                    restart = true;
                }
                if (GUI.Button(new Rect(20, 290, 260, 90), "Resume"))
                {
                    // Restores normal time; Pause set it to zero, which also freezes
                    // deltaTime-driven movement and WaitForSeconds coroutines.
                    Time.timeScale = 1f;
                    isPaused = false;
                    GetComponent<PlayerControl>().enabled = true;
                }
                GUI.EndGroup();
            }
            else
            {
                GUI.BeginGroup(new Rect(xHalf - 250, yHalf - 150, 500, 300));
                if (quit)
                {
                    GUI.Box(new Rect(0, 0, 500, 300), "Exit Game");
                    GUI.Label(new Rect(25, 50, 450, 150), "Your progress will be lost!\nAre you sure you want to exit?");
                    if (GUI.Button(new Rect(35, 200, 200, 80), "No"))
                    {
                        main = true;
                        quit = false;
                    }
                    if (GUI.Button(new Rect(265, 200, 200, 80), "Yes"))
                    {
                        // Time.timeScale persists across scene loads, so it is reset before
                        // leaving.
                        Time.timeScale = 1f;
                        Application.LoadLevel("xy_00");
                    }
                }
                else
                {
                    if (restart)
                    {
                        GUI.Box(new Rect(0, 0, 500, 300), "New Game");
                        GUI.Label(new Rect(25, 50, 450, 150), "Your progress will be lost!\nAre you sure you want to start a new game?");
                        if (GUI.Button(new Rect(35, 200, 200, 80), "No"))
                        {
                            main = true;
                            restart = false;
                        }
                        if (GUI.Button(new Rect(265, 200, 200, 80), "Yes"))
                        {
                            Application.LoadLevel("xy_01");
                            Time.timeScale = 1f;
                            isPaused = false;
                        }
                    }
                }
                GUI.EndGroup();
            }
        }
        else
        {
            // Places the pause button at 88% and 92% of the canvas, near the bottom-right; on a
            // 640x1136 canvas that is (563.2, 1045.1).
            if (GUI.Button(new Rect(x * 0.88f, y * 0.92f, 64, 64), pauseIcon, "Pause"))
            {
                Time.timeScale = 0;
                isPaused = true;
            }
        }
        // The HUD below is drawn whether or not the game is paused.
        float energy = Controller.energy;
        float energyMax = Controller.energyMax;
        GUI.Box(new Rect(x * 0.031f, y * 0.081f, 198, 28), GUIContent.none, "ProBar01B");
        // The fill width is the energy fraction of 186 units, clamped to 12..186 so an empty bar
        // still shows a sliver; energy 50 of 100 gives 93, and energy 0 gives 12.
        GUI.Box(new Rect(x * 0.031f + 6, y * 0.081f + 6, Mathf.Clamp(energy / energyMax * 186, 12, 186), 16), GUIContent.none, "ProBar01");
        GUI.Label(new Rect(x * 0.016f, y * 0.11f, 60, 60), moneyIcon);
        GUI.Label(new Rect(x * 0.1f, y * 0.11f, 200, 60), Controller.money.ToString(), "Text01");
        GUI.Label(new Rect(x * 0.641f, y * 0.07f, 200, 60), Controller.score.ToString(), "Text02");
        // Each special weapon shows its icon and remaining shots; NONE shows neither.
        WeaponState weaponType = PlayerControl.specialWeaponType;
        if (weaponType == WeaponState.TRUMPET)
        {
            GUI.Label(new Rect(x * 0.016f, y * 0.932f, 60, 60), weaponIcon[0]);
            GUI.Label(new Rect(x * 0.109f, y * 0.932f, 60, 60), PlayerControl.bulletNum.ToString(), "Text01");
        }
        else if (weaponType == WeaponState.ROCKET)
        {
            GUI.Label(new Rect(x * 0.016f, y * 0.929f, 60, 60), weaponIcon[1]);
            GUI.Label(new Rect(x * 0.109f, y * 0.932f, 60, 60), PlayerControl.bulletNum.ToString(), "Text01");
        }
        else if (weaponType == WeaponState.BUBBLE)
        {
            GUI.Label(new Rect(x * 0.016f, y * 0.922f, 60, 60), weaponIcon[2]);
            GUI.Label(new Rect(x * 0.109f, y * 0.932f, 60, 60), PlayerControl.bulletNum.ToString(), "Text01");
        }
        else if (weaponType != WeaponState.NONE)
        {
            return;
        }
        if (Controller.bombNum > 0)
        {
            if (!isPaused)
            {
                // Shown only while bombs remain and the game is not paused; the label reads, for
                // example, X3.
                if (GUI.Button(new Rect(xHalf - 70, y * 0.91f, 140, 70), new GUIContent("X" + Controller.bombNum, bombIcon), "Bomb"))
                {
                    // Setting Controller.bomb here blocks further presses while it stays true, and
                    // the count and sound are spent only when a bomb actually starts.
                    if (!Controller.bomb)
                    {
                        Controller.bomb = true;
                        Controller.bombNum--;
                        audio.PlayOneShot(bombSound);
                        StartCoroutine(Bomb());
                    }
                }
            }
        }
    }

    /// <summary>
    /// Spawns five bomb prefabs in three waves 0.2 s apart, working outward from x = 5 (then 3 and
    /// 6, then 1 and 9), all turned 180° about Y. WaitForSeconds follows scaled time, so pausing
    /// mid-sequence delays the later waves.
    /// </summary>
    public virtual IEnumerator Bomb()
    {
        Instantiate(bomb, new Vector3(5, -1, -1.8f), Quaternion.Euler(0, 180, 0));
        yield return new WaitForSeconds(0.2f);
        Instantiate(bomb, new Vector3(3, -1, -1.8f), Quaternion.Euler(0, 180, 0));
        Instantiate(bomb, new Vector3(6, -1, -1.8f), Quaternion.Euler(0, 180, 0));
        yield return new WaitForSeconds(0.2f);
        Instantiate(bomb, new Vector3(1, -1, -1.8f), Quaternion.Euler(0, 180, 0));
        Instantiate(bomb, new Vector3(9, -1, -1.8f), Quaternion.Euler(0, 180, 0));
    }
}
