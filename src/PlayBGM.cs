/*
 * Picks background music from the "BGM" preference: 0 is a random one of the two clips, 1 is
 * bgmLuka and 2 is bgmMiku. Any other value keeps the current clip and turns off playOnAwake. The
 * track loops, and deadSound plays once when the game is over.
 */
using UnityEngine;

public class PlayBGM : MonoBehaviour {

	public AudioClip deadSound;

	public AudioClip bgmLuka;
	public AudioClip bgmMiku;
	
	bool isPlayed = true;
	int index;
	
	public void Awake(){
	
		index = PlayerPrefs.GetInt("BGM",0);
		
		if(index == 0){
			
			var i = Random.Range(0,2);
			if(i==0) audio.clip = bgmLuka;
			else if(i==1) audio.clip = bgmMiku;
			else audio.clip = bgmLuka;
		}
		else if(index == 1){
		
			audio.clip = bgmLuka;
		}
		else if(index == 2){
		
			audio.clip = bgmMiku;
		}
		else audio.playOnAwake = false;
		
		audio.loop = true;
		audio.Play();
	}

	public void LateUpdate () {
	
		if(Controller.gameOver && isPlayed){
		
			audio.PlayOneShot(deadSound);
			// isPlayed keeps deadSound from replaying on later frames while gameOver stays true.
			isPlayed = false;
		}
	}
}
