/*
 * Special weapons tracked in PlayerControl.specialWeaponType; NONE means no weapon held.
 */
using UnityEngine;

public enum WeaponState {
	NONE,
	TRUMPET,
	ROCKET,
	BUBBLE
}
