/*
 * Shows a floating bonus label that rises 3 units per second. It plays the clip picked by
 * voiceIndex on start, fades its _Opacity in, holds, then fades out and destroys itself.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(AudioSource))]
public class BonusText : MonoBehaviour {

	public AudioClip[] voice;
	public int voiceIndex;
	
	float shining;
	bool fadeIn;
	bool fadeOut;
	
	
	public void Start(){
	
		shining = 0;
		fadeIn = true;
		fadeOut = false;
		renderer.material.SetFloat ("_Opacity", 0);
		audio.clip=voice[voiceIndex];
		audio.PlayOneShot (audio.clip, 1);
	}
	
	public void Update(){
		
		Vector3 position = transform.position;
		position.y += 3*Time.deltaTime;
		transform.position = position;
		
		// A new Fade coroutine starts every frame and runs one step at once. Only the call that
		// reaches full opacity waits 0.5 s and then turns on fade-out.
		StartCoroutine(Fade());
	}
	
	public IEnumerator Fade(){
	
		if(fadeIn == true){
			// At 10 per second, fading in or out takes about 0.1 s.
			shining += 10*Time.deltaTime;
			shining = Mathf.Clamp(shining,0,1);
			
			if(shining == 1){
				fadeIn = false;
				yield return new WaitForSeconds(0.5f);
				fadeOut = true;
			}
			
			renderer.material.SetFloat ("_Opacity", shining);
		}
		
		if(fadeOut == true){
			
			shining -= 10*Time.deltaTime;
			shining = Mathf.Clamp(shining,0,1);
			
			if(shining == 0){
				
				fadeOut = false;
				Destroy(gameObject);
			}
			
			renderer.material.SetFloat ("_Opacity", shining);
		}
	}
	
	public void PlayerVoice(int num){
	
		audio.PlayOneShot (voice[num], 1);
	}
}
