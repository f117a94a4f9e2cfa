/*
 * Three player states; a headphone pickup sets PlayerControl.playerState to HEADPHONE.
 */
using UnityEngine;

public enum PlayerState {
	NORMAL,
	POWERUP,
	HEADPHONE
}
