/*
 * Loads saved values from PlayerPrefs into static fields when Start runs, so other scripts can
 * read them through the class without holding an instance. The counters (bg, bgm, score, distance
 * and the totals) are copied as stored, defaulting to 0 when a key is missing. The other nine
 * settings are saved as an index and turned into a real value by a matching lookup method. Each
 * lookup maps 0 to 4 onto its own table, and any other index gives the same value as 0.
 * InvisibleStateTimer and MagnetStateTimer copy invisibleTimeMax and magnetTimeMax in their own
 * Start, so this Start must run before theirs or they copy 0.
 */
using UnityEngine;

[System.Serializable]
public class InitateData : MonoBehaviour
{
    /// <summary>
    /// These statics are shared by every script in the process and stay 0 (0f for the floats) until
    /// Start has run; a later Start call overwrites them all from PlayerPrefs.
    /// </summary>
    [System.NonSerialized]
    public static int bg;
    [System.NonSerialized]
    public static int bgm;
    [System.NonSerialized]
    public static int score;
    [System.NonSerialized]
    public static int distance;
    [System.NonSerialized]
    public static int mostMoney;
    [System.NonSerialized]
    public static int totalGames;
    [System.NonSerialized]
    public static int totalDistance;
    [System.NonSerialized]
    public static int totalGetMoney;
    [System.NonSerialized]
    public static int totalMoney;
    [System.NonSerialized]
    public static int energy;
    [System.NonSerialized]
    public static int bomb;
    [System.NonSerialized]
    public static float playerSpeed;
    [System.NonSerialized]
    public static float superTimeMax;
    [System.NonSerialized]
    public static float magnetTimeMax;
    [System.NonSerialized]
    public static float invisibleTimeMax;
    [System.NonSerialized]
    public static int trumpetBullet;
    [System.NonSerialized]
    public static int rocketBullet;
    [System.NonSerialized]
    public static int bubbleBullet;
    
	public void Start () {
        // GetInt returns the given default 0 when the key was never saved, so a first launch
        // starts every counter at 0.
        bg = PlayerPrefs.GetInt("BG", 0);
        bgm = PlayerPrefs.GetInt("BGM", 0);
        score = PlayerPrefs.GetInt("Score", 0);
        distance = PlayerPrefs.GetInt("Distance", 0);
        mostMoney = PlayerPrefs.GetInt("MostMoney", 0);
        totalGames = PlayerPrefs.GetInt("TotalGames",0);
        totalDistance = PlayerPrefs.GetInt("TotalDistance", 0);
        totalGetMoney = PlayerPrefs.GetInt("TotalGetMoney", 0);
        totalMoney = PlayerPrefs.GetInt("TotalMoney", 0);
        // From here on the stored ints are indexes, not final values: a saved Energy of 2 becomes
        // energy 110 through the lookup, and a missing key reads as index 0, giving 60.
        energy = Energy(PlayerPrefs.GetInt("Energy", 0));
        bomb = Bomb(PlayerPrefs.GetInt("Bomb", 0));
        playerSpeed = PlayerSpeed(PlayerPrefs.GetInt("PlayerSpeed",0));
        superTimeMax = SuperTime(PlayerPrefs.GetInt("SuperTime",0));
        magnetTimeMax = MagnetTime(PlayerPrefs.GetInt("MagnetTime",0));
        invisibleTimeMax = InvisibleTime(PlayerPrefs.GetInt("InvisibleTime",0));
        trumpetBullet = TrumpetBullet(PlayerPrefs.GetInt("TrumpetBullet",0));
        rocketBullet = RocketBullet(PlayerPrefs.GetInt("RocketBullet",0));
        bubbleBullet = BubbleBullet(PlayerPrefs.GetInt("BubbleBullet",0));
    }

    /// <summary>
    /// Maps index 0 to 4 onto 60, 80, 110, 150, 200.
    /// </summary>
    public int Energy(int num)
    {
        int i;
        switch(num)
        {
            case 0:
            i=60;
            break;
            
            case 1:
            i=80;
            break;
            
            case 2:
            i=110;
            break;
            
            case 3:
            i=150;
            break;
            
            case 4:
            i=200;
            break;
            
            // Any index outside 0 to 4, such as -1 or 7, falls back to 60, the same as index 0.
            default:
            i=60;
            break;
        }
        return i;
    }
    /// <summary>
    /// Maps index 0 to 4 onto 1 to 5, so the result is the index plus one; any out-of-range index
    /// gives 1.
    /// </summary>
    public int Bomb(int num)
    {
        int i;
        switch(num)
        {
            case 0:
            i=1;
            break;
            
            case 1:
            i=2;
            break;
            
            case 2:
            i=3;
            break;
           
            case 3:
            i=4;
            break;
            
            case 4:
            i=5;
            break;
            
            default:
            i=1;
            break;
        }
        return i;
    }
    
    /// <summary>
    /// Maps index 0 to 4 onto 30 to 50 in steps of 5 and returns a float; any other index gives 30.
    /// </summary>
    public float PlayerSpeed(int num)
    {
        float i;
        switch(num)
        {
            case 0:
            i=30;
            break;
            
            case 1:
            i=35;
            break;
            
            case 2:
            i=40;
            break;
            
            case 3:
            i=45;
            break;
            
            case 4:
            i=50;
            break;
            
            default:
            i=30;
            break;
        }
        return i;
    }
    
    /// <summary>
    /// Maps index 0 to 4 onto 8, 10, 12, 15 and 20; any other index gives 8.
    /// </summary>
    public float SuperTime(int num)
    {
        float i;
        switch(num)
        {
            case 0:
            i=8;
            break;
            
            case 1:
            i=10;
            break;
            
            case 2:
            i=12;
            break;
            
            case 3:
            i=15;
            break;
            
            case 4:
            i=20;
            break;
            
            default:
            i=8;
            break;
        }
        return i;
    }
    
    /// <summary>
    /// Maps index 0 to 4 onto 10, 12, 15, 19 and 25; any other index gives 10. InvisibleTime uses
    /// the same table, so changing one does not change the other.
    /// </summary>
    public float MagnetTime(int num)
    {
        float i;
        switch(num)
        {
            case 0:
            i=10;
            break;
            
            case 1:
            i=12;
            break;
            
            case 2:
            i=15;
            break;
            
            case 3:
            i=19;
            break;
            
            case 4:
            i=25;
            break;
            
            default:
            i=10;
            break;
        }
        return i;
    }
    
    /// <summary>
    /// Copied into invisibleTimeMax, which InvisibleStateTimer counts down from; index 3 gives a
    /// 19-second countdown.
    /// </summary>
    public float InvisibleTime(int num)
    {
        float i;
        switch(num)
        {
            case 0:
            i=10;
            break;
            
            case 1:
            i=12;
            break;
            
            case 2:
            i=15;
            break;
            
            case 3:
            i=19;
            break;
            
            case 4:
            i=25;
            break;
            
            default:
            i=10;
            break;
        }
        return i;
    }
    
    /// <summary>
    /// Maps index 0 to 4 onto 5, 6, 7, 8 and 10, so the last step jumps by 2; any other index gives
    /// 5. RocketBullet uses the same numbers in a separate switch.
    /// </summary>
    public int TrumpetBullet(int num)
    {
        int i;
        switch(num)
        {
            case 0:
            i=5;
            break;
            
            case 1:
            i=6;
            break;
            
            case 2:
            i=7;
            break;
            
            case 3:
            i=8;
            break;
            
            case 4:
            i=10;
            break;
            
            default:
            i=5;
            break;
        }
        return i;
    }
    
    /// <summary>
    /// Same table as TrumpetBullet: 5, 6, 7, 8, 10, with 5 for any out-of-range index.
    /// </summary>
    public int RocketBullet(int num)
    {
        int i;
        switch(num)
        {
            case 0:
            i=5;
            break;
            
            case 1:
            i=6;
            break;
            
            case 2:
            i=7;
            break;
            
            case 3:
            i=8;
            break;
            
            case 4:
            i=10;
            break;
            
            default:
            i=5;
            break;
        }
        return i;
    }
    
    /// <summary>
    /// Maps index 0 to 4 onto 20, 25, 30, 40 and 50; any other index gives 20.
    /// </summary>
    public int BubbleBullet(int num)
    {
        int i;
        switch(num)
        {
            case 0:
            i=20;
            break;
            
            case 1:
            i=25;
            break;
            
            case 2:
            i=30;
            break;
            
            case 3:
            i=40;
            break;
            
            case 4:
            i=50;
            break;
            
            default:
            i=20;
            break;
        }
        return i;
    }
}
