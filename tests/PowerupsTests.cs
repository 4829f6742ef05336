/*
 * Checks that powerInit turns saved per-slot levels and max flags into durations, and that
 * upgradePowerup adds its amount to one slot.
 */
using UnityEngine;
using Xunit;

public class PowerupsTests : GameTest
{
	[Fact]
	public void DurationsFollowTheSavedLevelsAndMaxFlag()
	{
		PlayerPrefs.SetInt("powerLevel1", 2);
		PlayerPrefs.SetInt("powerLevel3", 3);
		PlayerPrefs.SetInt("powerLevelMax3", 1);
		PowerupsMainControllerCS powerUps = new PowerupsMainControllerCS();
		powerUps.powerInit();
		Assert.Equal(new float[] { 10f, 20f, 10f, 30f }, powerUps.powerupDurations);
	}

	[Fact]
	public void UpgradeLengthensOnlyThatPowerUp()
	{
		PowerupsMainControllerCS powerUps = new PowerupsMainControllerCS();
		powerUps.powerInit();
		// Fly is slot 3 here, so only the last duration moves, from 10 to 15.
		powerUps.upgradePowerup(PowerupsMainControllerCS.PowerUps.Fly, 5);
		Assert.Equal(new float[] { 10f, 10f, 10f, 15f }, powerUps.powerupDurations);
	}
}
