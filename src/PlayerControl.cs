/*
 * Drives the player: vertical drift, tilt steering, firing the current weapon, pickups and taking
 * hits. Most state lives in static fields that PauseMenu and PlayerAnimation read, and Start
 * resets most of them because statics persist across scene loads. Update moves the player, then
 * calls PlayerMove02 and Fire each frame. Enemy contact goes through EnemyAttack, which steps the
 * player down from a special weapon through the HEADPHONE, POWERUP and NORMAL states, and through
 * EnemyHit, which ignores repeat hits for one second. Flash effects are played through the
 * PlayerAnimation found on the Player_mesh child.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class PlayerControl : MonoBehaviour
{
    public GameObject bullet;

    public GameObject bullet02;

    public GameObject trumpetAttack;

    public GameObject rocketAttack;

    public GameObject bubbleBullet;

    public float playerMoveSpeed;

    public GameObject invisibleStateTimer;

    public GameObject magnetStateTimer;

    public GameObject superStateTimer;

    public AudioClip coinSound;

    public AudioClip bonusSound;

    public AudioClip moneySound;

    public AudioClip heartSound;

    public AudioClip specialSound;

    public AudioClip bulletSound;

    public AudioClip trumpetSound;

    public AudioClip rocketSound;

    public AudioClip[] bubbleSound;

    public AudioClip hitSound;

    public AudioClip injuredVoice;

    public AudioClip enemyDeadSound;

    /// <summary>
    /// Shots left for the special weapon; when Fire brings it to zero, the weapon returns to NONE.
    /// </summary>
    [NonSerialized]
    public static int bulletNum;

    /// <summary>
    /// Set on touching a Cloud while not invisible, and cleared on leaving one.
    /// </summary>
    [NonSerialized]
    public static bool hit;

    /// <summary>
    /// True for one second after an enemy hit; further enemy contacts are ignored during that time.
    /// </summary>
    [NonSerialized]
    public static bool enemyHit;

    [NonSerialized]
    public static bool turnLeft;

    [NonSerialized]
    public static WeaponState specialWeaponType = WeaponState.NONE;

    [NonSerialized]
    public static int weaponLevel;

    [NonSerialized]
    public static bool superMan;

    /// <summary>
    /// While true, steering and new trumpet shots are blocked; this class only reads it after
    /// Start.
    /// </summary>
    [NonSerialized]
    public static bool trumpetLaunch;

    [NonSerialized]
    public static bool rocketLaunch;

    [NonSerialized]
    public static bool magnet;

    [NonSerialized]
    public static bool invisible;

    [NonSerialized]
    public static PlayerState playerState = PlayerState.NORMAL;

    /// <summary>
    /// Found under the child named Player_mesh in Start and used for the flash effects.
    /// </summary>
    [NonSerialized]
    public static PlayerAnimation playerAnim;

    private float fireStep;

    public virtual void Start()
    {
        PlayerControl.hit = false;
        PlayerControl.enemyHit = false;
        PlayerControl.turnLeft = false;
        PlayerControl.playerState = PlayerState.NORMAL;
        PlayerControl.specialWeaponType = WeaponState.NONE;
        PlayerControl.weaponLevel = 0;
        PlayerControl.superMan = false;
        PlayerControl.trumpetLaunch = false;
        PlayerControl.rocketLaunch = false;
        PlayerControl.magnet = false;
        PlayerControl.invisible = false;
        // InitateData.playerSpeed supplies the sideways speed used by the move methods.
        playerMoveSpeed = InitateData.playerSpeed;
        PlayerControl.playerAnim = transform.FindChild("Player_mesh").GetComponent("PlayerAnimation") as PlayerAnimation;
    }

    public virtual void Update()
    {
        Vector3 position = transform.position;
        // Controller.playerSpeed moves the player vertically each frame, and dropping below y = -1
        // ends the game.
        position.y += Controller.playerSpeed * Time.deltaTime;
        transform.position = position;
        if (transform.position.y < -1)
        {
            Controller.gameOver = true;
        }
        PlayerMove02();
        Fire();
    }

    /// <summary>
    /// Keyboard steering at 0.3 of playerMoveSpeed. Each step checks the 0..10 bound before moving,
    /// so one step may go slightly past the edge.
    /// </summary>
    public virtual void PlayerMove01()
    {
        if (Input.GetKey("left") && !PlayerControl.trumpetLaunch)
        {
            if (transform.position.x > 0)
            {
                Vector3 position = transform.position;
                position.x -= playerMoveSpeed * 0.3f * Time.deltaTime;
                transform.position = position;
                PlayerControl.turnLeft = true;
            }
        }
        if (Input.GetKey("right") && !PlayerControl.trumpetLaunch)
        {
            if (transform.position.x < 10)
            {
                Vector3 position = transform.position;
                position.x += playerMoveSpeed * 0.3f * Time.deltaTime;
                transform.position = position;
                PlayerControl.turnLeft = false;
            }
        }
    }

    public virtual void PlayerMove02()
    {
        // Tilt steering, where speed grows with how far the device leans. For example, an
        // acceleration.x of -0.5 at a deltaTime of 0.02 gives -0.01, and with playerMoveSpeed 20
        // the player moves 0.2 left. Facing still updates at the edge, because the 0..10 check
        // comes before the step.
        float acceleration = Input.acceleration.x * Time.deltaTime;
        if (acceleration < 0 && !PlayerControl.trumpetLaunch)
        {
            PlayerControl.turnLeft = true;
            if (transform.position.x > 0)
            {
                Vector3 position = transform.position;
                position.x += playerMoveSpeed * acceleration;
                transform.position = position;
            }
        }
        if (acceleration > 0 && !PlayerControl.trumpetLaunch)
        {
            PlayerControl.turnLeft = false;
            if (transform.position.x < 10)
            {
                Vector3 position = transform.position;
                position.x += playerMoveSpeed * acceleration;
                transform.position = position;
            }
        }
    }

    public virtual void Fire()
    {
        WeaponState weaponType = PlayerControl.specialWeaponType;
        // Basic gun: each press spawns the current WeaponLevel pattern.
        if (weaponType == WeaponState.NONE)
        {
            if (Controller.energy > 0)
            {
                // && binds tighter than ||, so this fires on the A key or when the first touch
                // begins.
                if (Input.GetKeyDown("a") || Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began)
                {
                    audio.PlayOneShot(bulletSound);
                    WeaponLevel();
                    // Firing needs energy above zero, and the 10-point cost is taken only when it
                    // can be paid in full, so energy never goes negative here.
                    if (Controller.energy >= 10)
                    {
                        Controller.energy -= 10;
                    }
                }
            }
        }
        else if (weaponType == WeaponState.TRUMPET)
        {
            if (Input.GetKeyDown("a") || Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began)
            {
                // A new trumpet shot cannot start while trumpetLaunch is set. Each shot uses one
                // of bulletNum.
                if (!PlayerControl.trumpetLaunch)
                {
                    audio.PlayOneShot(trumpetSound);
                    TrumpetAttack();
                    PlayerControl.bulletNum--;
                    if (PlayerControl.bulletNum <= 0)
                    {
                        PlayerControl.specialWeaponType = WeaponState.NONE;
                    }
                }
            }
        }
        else if (weaponType == WeaponState.ROCKET)
        {
            if (Input.GetKeyDown("a") || Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began)
            {
                if (!PlayerControl.rocketLaunch)
                {
                    audio.PlayOneShot(rocketSound);
                    RocketAttack();
                    PlayerControl.bulletNum--;
                    if (PlayerControl.bulletNum <= 0)
                    {
                        PlayerControl.specialWeaponType = WeaponState.NONE;
                    }
                }
            }
        }
        else if (weaponType == WeaponState.BUBBLE)
        {
            // The bubble gun fires while held: a held key or a stationary first touch builds up
            // time and emits one bubble per 0.2 s, about five a second. A moving finger adds no
            // time.
            if (Input.GetKey("a") || Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Stationary)
            {
                fireStep += Time.deltaTime;
                if (fireStep > 0.2f)
                {
                    fireStep = 0;
                    float offset;
                    // Spawns the bubble on the side the player faces.
                    if (PlayerControl.turnLeft)
                    {
                        offset = -1.15f;
                    }
                    else
                    {
                        offset = 1.15f;
                    }
                    // Random.Range with int bounds excludes the upper bound, so this picks index 0
                    // or 1, and bubbleSound needs at least two clips.
                    audio.PlayOneShot(bubbleSound[UnityEngine.Random.Range(0, 2)]);
                    Instantiate(bubbleBullet, new Vector3(transform.position.x + offset, transform.position.y + 0.35f, -1.25f), Quaternion.Euler(0, 180, 0));
                    PlayerControl.bulletNum--;
                    if (PlayerControl.bulletNum <= 0)
                    {
                        PlayerControl.specialWeaponType = WeaponState.NONE;
                    }
                }
            }
            if (Input.GetKeyUp("a") || Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                // Releasing resets the timer, so each new hold waits a full 0.2 s before its first
                // bubble.
                fireStep = 0;
            }
        }
    }

    /// <summary>
    /// Spawns the trumpet effect 1.3 units out on the facing side and 0.3 below the player.
    /// </summary>
    public virtual void TrumpetAttack()
    {
        float offset;
        if (PlayerControl.turnLeft)
        {
            offset = -1.3f;
        }
        else
        {
            offset = 1.3f;
        }
        Instantiate(trumpetAttack, new Vector3(transform.position.x + offset, transform.position.y - 0.3f, -1.8f), Quaternion.Euler(0, 0, 0));
    }

    public virtual void RocketAttack()
    {
        Instantiate(rocketAttack, new Vector3(transform.position.x, transform.position.y, -1.25f), Quaternion.Euler(0, 0, 0));
    }

    /// <summary>
    /// Bullet patterns by level: 0 fires one shot; 1 fires two staggered shots; 2 fires two side
    /// shots with a bullet02 in the middle; 3 fires a triangle of three. Any other level spawns
    /// nothing.
    /// </summary>
    public virtual void WeaponLevel()
    {
        int level = PlayerControl.weaponLevel;
        if (level == 0)
        {
            Instantiate(bullet, new Vector3(transform.position.x, transform.position.y, -1.25f), Quaternion.Euler(0, 180, 0));
        }
        else
        {
            if (level == 1)
            {
                Instantiate(bullet, new Vector3(transform.position.x - 0.2f, transform.position.y - 0.4f, -1.25f), Quaternion.Euler(0, 180, 0));
                Instantiate(bullet, new Vector3(transform.position.x + 0.2f, transform.position.y + 0.4f, -1.25f), Quaternion.Euler(0, 180, 0));
            }
            else
            {
                if (level == 2)
                {
                    Instantiate(bullet, new Vector3(transform.position.x - 0.2f, transform.position.y, -1.25f), Quaternion.Euler(0, 180, 0));
                    Instantiate(bullet, new Vector3(transform.position.x + 0.2f, transform.position.y, -1.25f), Quaternion.Euler(0, 180, 0));
                    Instantiate(bullet02, new Vector3(transform.position.x, transform.position.y, -1.25f), Quaternion.Euler(0, 180, 0));
                }
                else
                {
                    if (level == 3)
                    {
                        Instantiate(bullet, new Vector3(transform.position.x, transform.position.y + 0.4f, -1.25f), Quaternion.Euler(0, 180, 0));
                        Instantiate(bullet, new Vector3(transform.position.x - 0.4f, transform.position.y - 0.4f, -1.25f), Quaternion.Euler(0, 180, 0));
                        Instantiate(bullet, new Vector3(transform.position.x + 0.4f, transform.position.y - 0.4f, -1.25f), Quaternion.Euler(0, 180, 0));
                    }
                }
            }
        }
    }

    public virtual void OnCollisionEnter(Collision collision)
    {
        // Invisibility only blocks cloud hits; enemy contact below still counts.
        if (!PlayerControl.invisible)
        {
            if (collision.gameObject.tag == "Cloud")
            {
                audio.PlayOneShot(hitSound);
                PlayerControl.hit = true;
            }
        }
        if (collision.gameObject.tag == "Enemy" || collision.gameObject.tag == "MikuBullet")
        {
            // EnemyAttack runs before EnemyHit starts, so EnemyHit already sees any gameOver that
            // this hit set.
            if (!PlayerControl.enemyHit)
            {
                EnemyAttack();
                StartCoroutine(EnemyHit());
            }
        }
    }

    /// <summary>
    /// Leaving a cloud clears hit, invisible or not, so a hit taken before invisibility does not stay.
    /// </summary>
    public virtual void OnCollisionExit(Collision collision)
    {
        if (collision.gameObject.tag == "Cloud")
        {
            PlayerControl.hit = false;
        }
    }

    public virtual void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.layer == 8)
        {
            audio.PlayOneShot(coinSound);
        }
        if (collision.gameObject.tag == "Bonus")
        {
            audio.PlayOneShot(bonusSound);
            // Each pickup plays its sound and one quick flash, unless a flash is already running.
            if (!PlayerAnimation.shiningStart)
            {
                playerAnim.ShiningStart(10, 1, false);
            }
        }
        if (collision.gameObject.tag == "Money")
        {
            audio.PlayOneShot(moneySound);
            if (!PlayerAnimation.shiningStart)
            {
                playerAnim.ShiningStart(10, 1, false);
            }
        }
        if (collision.gameObject.tag == "Heart")
        {
            audio.PlayOneShot(heartSound);
            if (!PlayerAnimation.shiningStart)
            {
                playerAnim.ShiningStart(10, 1, false);
            }
        }
        if (collision.gameObject.tag == "Special")
        {
            audio.PlayOneShot(specialSound);
            if (!PlayerAnimation.shiningStart)
            {
                playerAnim.ShiningStart(10, 1, false);
            }
        }
    }

    /// <summary>
    /// Damage steps down once per hit. A special weapon is lost first. Otherwise HEADPHONE drops to
    /// POWERUP, or to NORMAL at weaponLevel 0; POWERUP drops to NORMAL and resets weaponLevel; and
    /// NORMAL ends the game. superMan takes no damage and only flashes twice.
    /// </summary>
    public virtual void EnemyAttack()
    {
        if (!PlayerControl.superMan)
        {
            PlayerState state = PlayerControl.playerState;
            if (state == PlayerState.NORMAL)
            {
                if (PlayerControl.specialWeaponType == WeaponState.NONE)
                {
                    if (!PlayerAnimation.shiningStart)
                    {
                        playerAnim.ShiningStart(10, 1, false);
                    }
                    Controller.gameOver = true;
                }
                else
                {
                    if (!PlayerAnimation.shiningStart)
                    {
                        // An opacity blink of 8 fast cycles at speed 20 marks the loss.
                        playerAnim.ShiningStart(20, 8, true);
                    }
                    PlayerControl.specialWeaponType = WeaponState.NONE;
                }
            }
            else if (state == PlayerState.POWERUP)
            {
                if (PlayerControl.specialWeaponType == WeaponState.NONE)
                {
                    PlayerControl.playerState = PlayerState.NORMAL;
                    PlayerControl.weaponLevel = 0;
                }
                else
                {
                    PlayerControl.specialWeaponType = WeaponState.NONE;
                }
                if (!PlayerAnimation.shiningStart)
                {
                    playerAnim.ShiningStart(20, 8, true);
                }
            }
            else if (state == PlayerState.HEADPHONE)
            {
                if (PlayerControl.specialWeaponType == WeaponState.NONE)
                {
                    if (PlayerControl.weaponLevel == 0)
                    {
                        PlayerControl.playerState = PlayerState.NORMAL;
                    }
                    else
                    {
                        PlayerControl.playerState = PlayerState.POWERUP;
                    }
                }
                else
                {
                    PlayerControl.specialWeaponType = WeaponState.NONE;
                }
                if (!PlayerAnimation.shiningStart)
                {
                    playerAnim.ShiningStart(20, 8, true);
                }
            }
        }
        else
        {
            if (!PlayerAnimation.shiningStart)
            {
                playerAnim.ShiningStart(10, 2, false);
            }
        }
    }

    public virtual IEnumerator EnemyHit()
    {
        PlayerControl.enemyHit = true;
        // A hit that set gameOver, or one landing during superMan, plays the enemy-dead sound
        // instead of the injured voice.
        if (!PlayerControl.superMan && !Controller.gameOver)
        {
            audio.PlayOneShot(injuredVoice);
        }
        else
        {
            audio.PlayOneShot(enemyDeadSound);
        }
        // WaitForSeconds uses scaled time, so the one-second window stops while the game is
        // paused.
        yield return new WaitForSeconds(1);
        PlayerControl.enemyHit = false;
    }

    public virtual void PlayerStateSuperStart()
    {
        PlayerControl.superMan = true;
        // Raises Controller.BG_speed_max by 5 and spawns superStateTimer at the origin. This
        // method does not end the state itself.
        Controller.BG_speed_max += 5;
        Instantiate(superStateTimer, Vector3.zero, Quaternion.Euler(0, 0, 0));
    }

    /// <summary>
    /// Sets magnet and spawns magnetStateTimer at the origin; within this class only Start clears
    /// the flag.
    /// </summary>
    public virtual void PlayerStateMagnet()
    {
        PlayerControl.magnet = true;
        Instantiate(magnetStateTimer, Vector3.zero, Quaternion.Euler(0, 0, 0));
    }

    /// <summary>
    /// Sets invisible, which stops cloud hits in OnCollisionEnter, and spawns invisibleStateTimer
    /// at the origin.
    /// </summary>
    public virtual void InvisibleStart()
    {
        PlayerControl.invisible = true;
        Instantiate(invisibleStateTimer, Vector3.zero, Quaternion.Euler(0, 0, 0));
    }
}
