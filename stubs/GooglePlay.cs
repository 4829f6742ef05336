// Stand-in for the Google Play Games sign-in and leaderboard service, which is not rebuilt:
// Connect signs in at once, and each leaderboard keeps the best score submitted to it.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GooglePlayConnectionResult
{
	public bool IsSuccess;
	public int code;
}

public class GooglePlayConnection
{
	public static GooglePlayConnection instance = new GooglePlayConnection();
	public static event Action<GooglePlayConnectionResult> ActionConnectionResultReceived;

	public static GooglePlayConnection Instance { get { return instance; } }
	public bool IsConnected { get; private set; }

	public void Connect()
	{
		IsConnected = true;
		ActionConnectionResultReceived?.Invoke(new GooglePlayConnectionResult { IsSuccess = true });
	}
}

public class GP_LeaderboardResult
{
	public string Message;
}

public class GooglePlayManager
{
	public static GooglePlayManager Instance = new GooglePlayManager();
	public static event Action<GP_LeaderboardResult> ActionScoreSubmited;

	readonly Dictionary<string, long> bestScores = new Dictionary<string, long>();

	public void SubmitScore(string leaderboardId, long score)
	{
		bestScores[leaderboardId] = Math.Max(score, bestScores.GetValueOrDefault(leaderboardId));
		ActionScoreSubmited?.Invoke(new GP_LeaderboardResult { Message = "score " + score + " submitted to " + leaderboardId });
	}

	public void ShowLeaderBoard(string leaderboardId)
	{
		Debug.Log("Leaderboard " + leaderboardId + ": best score " + bestScores.GetValueOrDefault(leaderboardId));
	}
}
