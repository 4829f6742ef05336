/*
 * Shared game settings: enums for character states, purchasable boosters and character types,
 * starting coins, the storage key for the currency total, and per-level upgrade values for the
 * three boosters.
 */
using UnityEngine;

public static class Constants {
    public enum CharTypeState { Buy, Select, Selected };
    public enum PurchaseItem { BoosterShield, BoosterMagnet, BoosterRocket, NULL };
    public enum CharacterType { JanBlue, JanGreen, MurdBlue, MurdRed };
    public const int STARTING_COINS = 200;
    /// <summary>
    /// Each member's integer value is that character's price, so (int)Price.MurdRed gives 2500 and
    /// JanBlue costs 0.
    /// </summary>
    public enum Price { JanBlue=0, JanGreen=1500, MurdBlue=2000, MurdRed=2500}

    public static bool isOnlinePurchaseEnable=false;

    public const int LISTENERS_MAX = 42;
    public const int EVENTS_MAX = 6;

    public static string currencyKey = "totalCurrency";
    
    public static float[] timeUpgradePowerUpShield = new float[] { 500, 700, 1000, 1400 };
    public static float[] timeUpgradePowerUpMagnet = new float[]{ 600, 800, 1100, 1500 };
    public static float[] timeUpgradePowerUpRocket = new float[] { 650, 850, 1150, 1550 };

}
