/*
 * Swaps the boss's eye sprite between normal, hit and dead looks, driven by static flags that
 * MikuScript sets. The bool switches apply each look once per change rather than every frame.
 * Start resets the statics because they outlive any one instance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MikuEyes : MonoBehaviour
{	
	[System.NonSerialized] public static bool hit;
	[System.NonSerialized] public static bool dead;
	[System.NonSerialized] public static bool discard;
	
	private bool normalSwitch;
	private bool deadSwitch;
	private bool hitSwitch;
	
	void Start ()
	{
		hit = false;
		dead = false;
		discard = false;
		normalSwitch = true;
		deadSwitch = true;
		hitSwitch = true;
	}

	void Update () 
	{
		if (!dead)
		{
			// While hit stays true, one Hit coroutine runs, and it clears hit when it ends.
			if (hit) { if (hitSwitch) StartCoroutine(Hit()); }
			else if (normalSwitch) 
			{
				Normal();
				normalSwitch = false;
			}
		}
		else
		{
			if (deadSwitch)
			{
				Dead();
				deadSwitch = false;
			}
			// MikuScript raises discard once its death flashes finish.
			if (discard) Destroy(gameObject);
		}		
	}
	
	void Normal()
	{
		transform.localPosition = new Vector3(0, 0, 0.1f);
		renderer.material.SetTextureOffset("_MainTex", new Vector2(0, 0));
	}
	
	IEnumerator Hit()
	{
		hitSwitch = false;
		transform.localPosition = new Vector3(-0.04f, 0, 0.1f);
		renderer.material.SetTextureOffset("_MainTex", new Vector2(0, 0.645f));
		// After 0.5 seconds the hit look ends: hit is cleared and normalSwitch is rearmed, so the
		// next Update restores the normal look.
		yield return new WaitForSeconds(0.5f);
		hit = false;
		normalSwitch = true;
		hitSwitch = true;
	}
	  
	void Dead()
	{
		transform.localPosition = new Vector3(-0.06f, 0.02f, 0.1f);
		renderer.material.SetTextureOffset("_MainTex", new Vector2(0, 0.346f));
	}
}
