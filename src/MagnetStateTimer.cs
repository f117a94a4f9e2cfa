/*
 * Counts a shared static time down from InitateData.magnetTimeMax. When time drops below zero it
 * clears PlayerControl.magnet and destroys its own GameObject. OnGUI draws the icon below the
 * invisibility icon, with the same blinking in the last three seconds.
 */
using UnityEngine;

[System.Serializable]
public class MagnetStateTimer : MonoBehaviour
{
    public Texture icon;
    [System.NonSerialized]
    public static float time;

    public void Start ()
    {
        time = InitateData.magnetTimeMax;
    }
    
    public void Update () 
    {
        time -= Time.deltaTime;
        if(time < 0)
        {
            PlayerControl.magnet = false;
            Destroy(gameObject);
        }
        
    }
    
    public void OnGUI()
    {
        // Scales all GUI drawing by Controller.guiScale, so the 40x40 rect and its position are
        // given before that scaling.
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, Controller.guiScale);
        // Above 3 seconds the icon is always drawn; below that it shows only on even values of
        // round(time*4).
        if(time > 3 )
            GUI.DrawTexture(new Rect(Controller.xFull*0.028f,Controller.yFull*0.158f, 40, 40), icon, ScaleMode.ScaleToFit, true, 0);
        else if(Mathf.Round(time * 4) % 2 == 0)
            GUI.DrawTexture(new Rect(Controller.xFull*0.028f,Controller.yFull*0.158f, 40, 40), icon, ScaleMode.ScaleToFit, true, 0);
    }
}
