using UnityEngine;

/// <summary>
/// A power-up pickup; the counts it keeps are shared by the whole run.
/// </summary>
public class PowerupScriptCS : MonoBehaviour
{
	public static int SpecialGems;
	public static bool IsPowerUp;
}
