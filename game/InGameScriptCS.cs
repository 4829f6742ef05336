using UnityEngine;

/// <summary>
/// The run's shared state that the HUD and the track patches read.
/// </summary>
public class InGameScriptCS : MonoBehaviour
{
	public static bool bGamePaused;
	public static bool gameOverSudden;
	public static bool insideSettings;
	public static int iLevelScore;
}
