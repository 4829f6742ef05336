/*
 * Swipe results; Null is zero, so a default-initialized field holds Null.
 */
using UnityEngine;

[System.Serializable]
public enum SwipeDirection
{
	Null,
	Duck,
	Jump,
	Right,
	Left
}
