/*
 * Fades a button in at 2 opacity per second, so it fully appears in half a second. _Shining is set
 * to 1 when a Fire1 press ray hits its collider and back to 0 on any release.
 */
using UnityEngine;

public class ButtonShining : MonoBehaviour {

	float fadeIn;

	
	public void Start(){
	
		fadeIn = 0;
		renderer.material.SetFloat ("_Opacity", fadeIn);
	}
	
	public void Update(){
	
		if (Input.GetButtonDown("Fire1")){
			
			var ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
			if (collider.Raycast (ray, out hit, 100.0f)) renderer.material.SetFloat ("_Shining", 1);
		}
	}
	
	public void LateUpdate(){
	
		if(Input.GetButtonUp("Fire1")) renderer.material.SetFloat ("_Shining", 0);
	
		if(fadeIn < 1){
			
			fadeIn += 2*Time.deltaTime;
			fadeIn = Mathf.Clamp(fadeIn,0,1);
			renderer.material.SetFloat ("_Opacity", fadeIn);
		}
	
	}
	
	/// <summary>
	/// Resetting fadeIn means the fade replays the next time the button is enabled.
	/// </summary>
	public void OnDisable () {
	
		fadeIn = 0;
	}
}
