using UnityEngine;

/// <summary>
/// Keeps how long each power-up lasts; the shop's booster upgrades lengthen it.
/// </summary>
public class PowerupsMainControllerCS
{
	// The (int) values are the suffixes of the "powerLevel" and "powerLevelMax" keys.
	public enum PowerUps
	{
		Magnetism,
		Ghost,
		Currency,
		Fly
	}

	public static int iCurrencyUnits;

	// Seconds each power-up lasts, indexed by PowerUps.
	public float[] powerupDurations = new float[4];

	/// <summary>
	/// Reads the saved levels: 10 + 5 × level seconds, and 5 more once the level is maxed, as the
	/// shop shows them.
	/// </summary>
	public void powerInit()
	{
		for (int i = 0; i < powerupDurations.Length; i++)
		{
			powerupDurations[i] = 10 + 5 * PlayerPrefs.GetInt("powerLevel" + i, 0);
			if (PlayerPrefs.GetInt("powerLevelMax" + i, 0) != 0)
			{
				powerupDurations[i] += 5;
			}
		}
	}

	public void upgradePowerup(PowerUps powerType, int seconds)
	{
		powerupDurations[(int)powerType] += seconds;
	}
}
