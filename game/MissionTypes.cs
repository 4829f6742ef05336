using UnityEngine;

/// <summary>
/// Types of missions.
/// </summary>
[System.Serializable]
public enum MissionTypes
{
	/// <summary>
	/// Serialized as integers, so reordering changes missions already saved in assets.
	/// </summary>
	Score,
	Distance,
	Powerups,
	Jump,
	Duck,
	Currency,
	StartGame,
}
