/*
 * Counts a shared static time down from InitateData.invisibleTimeMax. About once a second it
 * starts the player's shining animation if it is not already running. Once time drops below zero
 * it clears PlayerControl.invisible and destroys its own GameObject. OnGUI draws the icon,
 * blinking during the last three seconds.
 */
using UnityEngine;

[System.Serializable]
public class InvisibleStateTimer : MonoBehaviour
{
    public Texture icon;
    [System.NonSerialized]
    public static float time;
    private float shiningStep;

    public void Start ()
    {
        time = InitateData.invisibleTimeMax;
        shiningStep = 0;
    }
    
    public void Update () 
    {
        time -= Time.deltaTime;
        // shiningStep adds up seconds, so the shine is asked for again each time it passes 1.
        if(shiningStep < 1)
        {
            shiningStep += Time.deltaTime;
        }
        else
        {
            if(!PlayerAnimation.shiningStart)
            PlayerControl.playerAnim.ShiningStart(4, 1, true);
            shiningStep = 0;
        }
        if(time < 0)
        {
            PlayerControl.invisible = false;
            Destroy(gameObject);
        }
    }
    
    public void OnGUI()
    {
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, Controller.guiScale);
        // When time is 3 or less, the icon shows only when round(time*4) is even, so it toggles
        // every quarter second: at 2.9, 11.6 rounds to 12 and it is drawn; at 2.7, 10.8 rounds to
        // 11 and it is hidden.
        if(time > 3 )
            GUI.DrawTexture(new Rect(Controller.xFull*0.028f,Controller.yFull*0.108f, 40, 40), icon, ScaleMode.ScaleToFit, true, 0);
        else if(Mathf.Round(time * 4) % 2 == 0)
            GUI.DrawTexture(new Rect(Controller.xFull*0.028f,Controller.yFull*0.108f, 40, 40), icon, ScaleMode.ScaleToFit, true, 0);
    }
}
