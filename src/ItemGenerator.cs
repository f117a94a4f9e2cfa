/*
 * Switches between a wait phase and a coin-laying phase, moving cycle forward by Controller.dy
 * each frame instead of by seconds. When the wait ends, ActiveCoinGen picks a start column and a
 * coin count and turns on gen. CoinGen then drops a coin each time step passes 2, moving it
 * sideways at random. DeactiveCoinGen turns gen off once the count is reached and sets the next
 * wait to 26.
 */
using UnityEngine;

[System.Serializable]
public class ItemGenerator : MonoBehaviour
{
    public GameObject coin;
    
    private float time;
    private bool timeSwitch = true ;
    private float cycle;
    [System.NonSerialized]
    public static int coinNumMax;
    private float step;
    private bool gen = false;
    private float coinPos ;
    private int coinNum = 0 ;
    
    public void Start () 
    {
        // Both bounds are 10, so the first wait is always 10.
        time = Random.Range(10f,10f);
    }
    
    public void Update () 
    {
        cycle += Controller.dy;
        if(timeSwitch) ActiveCoinGen();
        else DeactiveCoinGen();
        CoinGen();
    }
    
    public void ActiveCoinGen() 
    {
        if(cycle > time)
        {
            cycle = 0;
            gen = true;
            coinPos = Random.Range(1.5f,9f);
            Controller.coin = 0;
            // Random.Range(1,10) gives an int from 1 to 9, so the count is from 5 to 9: 1 gives
            // 5.05, rounded to 5; 6 gives 36*0.05+5 = 6.8, rounded to 7; 9 gives 9.05, rounded to
            // 9.
            coinNumMax = (int)Mathf.Round(Mathf.Pow(Random.Range(1,10),2) * 0.05f + 5);
            // Each coin uses 2 units of step, so the laying phase lasts at least as long as laying
            // coinNumMax coins.
            time = coinNumMax*2;
            timeSwitch = !timeSwitch;
        }
    }
    public void DeactiveCoinGen() 
    {
        // Both checks must pass: enough cycle has gone by and exactly coinNumMax coins have been
        // made.
        if(cycle > time && coinNum == coinNumMax)
        {
            cycle = 0;
            gen = false;
            coinNum = 0;
            time = 26;
            timeSwitch = !timeSwitch;
        }
    }
    
    public void CoinGen()
    {
        if(gen)
        {
            step += Controller.dy;
            if(step >= 2)
            {
                Instantiate(coin, new Vector3(coinPos,16,-0.5f), Quaternion.Euler(0,180,0));
                coinNum++;
                // Random.Range(0,3) gives 0, 1 or 2, so the next coin moves one unit right, one
                // unit left, or stays in line, each about a third of the time.
                int rand = Random.Range(0,3);
                if( rand == 0) coinPos += 1;
                else if( rand == 1) coinPos -= 1;
                
                // Undoes a move that went past 9 or below 1.5, which keeps the column within
                // range: 8.7+1 = 9.7 goes back to 8.7.
                if(coinPos > 9) coinPos -= 1;
                else if( coinPos < 1.5f) coinPos +=1;
                step = 0;
            }
        }
        
    }
}
