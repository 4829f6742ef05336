/*
 * Event identifiers valued 0 to 2; LENGTH's value equals the count of members before it.
 */
using UnityEngine;

[System.Serializable]
public enum MyEvents
{
	CHANGE_COLOR,
	JUMP,
	LENGTH,
}
