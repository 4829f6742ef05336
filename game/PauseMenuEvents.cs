/*
 * Pause menu choices: Resume has the implicit value 0 and MainMenu has 1.
 */
using UnityEngine;

[System.Serializable]
public enum PauseMenuEvents
{
	Resume,
	MainMenu	
}
