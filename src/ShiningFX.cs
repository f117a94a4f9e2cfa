/*
 * Moves shining back and forth between 0 and 1 at speed per second and writes 0.2 times it to
 * _Shining, so the glow swings between 0 and 0.2.
 */
using UnityEngine;

public class ShiningFX : MonoBehaviour {
	

	public float speed=1;
	float shining;
	float shiningTurn=1;
	
	public void Update () {
	
		shining += shiningTurn*speed*Time.deltaTime;
		shining = Mathf.Clamp(shining,0,1);
		
		if(shining==0) shiningTurn=1;
		else if(shining==1) shiningTurn=-1;
		
		renderer.material.SetFloat ("_Shining", 0.2f*shining);
	}
}
