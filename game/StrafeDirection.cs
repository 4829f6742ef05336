/*
 * Two sideways directions; Strafe_Left is zero, so it is the default value.
 */
using UnityEngine;

[System.Serializable]
public enum StrafeDirection
{
	Strafe_Left,
	Strafe_Right
}
