/*
 * Shows the average frame rate in its GUIText, refreshed every updateInterval seconds.
 */
using UnityEngine;

[RequireComponent(typeof(GUIText))]
public class FPS : MonoBehaviour {

	public float updateInterval = 0.5f;
	
	private float accum = 0;
	private int frames = 0;
	private float timeleft;
	
	void Start (){
		if( !guiText ){
			print ("FramesPerSecond needs a GUIText component!");
			enabled = false;
			return;
		}
		timeleft = updateInterval;
	}
	
	void Update (){
		// Paused frames (timeScale 0, so deltaTime 0) are left out of the average.
		if( Time.timeScale == 0 ) return;
		timeleft -= Time.deltaTime;
		// Adds each frame's own rate, so the shown value is the mean of per-frame rates; a 0.02 s
		// frame at timeScale 1 adds 50.
		accum += Time.timeScale/Time.deltaTime;
		++frames;
		
		if( timeleft <= 0.0 ){

			guiText.text = "" + (accum/frames).ToString("f2");
			timeleft = updateInterval;
			accum = 0.0f;
			frames = 0;
		}
	}
}
