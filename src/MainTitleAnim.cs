/*
 * Plays the title's "start" animation clip, waits its full length, then plays "idle".
 */
using UnityEngine;
using System.Collections;

public class MainTitleAnim : MonoBehaviour {

	public IEnumerator Start () {
	
		yield return new WaitForSeconds(animation["start"].length);
		animation.Play("idle");
	}
}
