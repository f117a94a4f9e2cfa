/*
 * Names the five kinds of bonus a value of this type can take.
 */
using UnityEngine;

public enum BonusType {
	DOUBLE_BULLET,
	SUPER,
	MAGNET,
	INVISIBLE,
	BOMB
}
