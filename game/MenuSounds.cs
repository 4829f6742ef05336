/*
 * Identifies menu sounds; ButtonTap is the only member, with value zero.
 */
using UnityEngine;

[System.Serializable]
public enum MenuSounds
{
	ButtonTap
}
