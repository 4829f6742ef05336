using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts as a first run: no saved prefs, no run state, not signed in, and the
/// Debug.Log lines collected in log.
/// </summary>
public abstract class GameTest
{
	protected readonly StringWriter log = new StringWriter();

	protected GameTest()
	{
		Console.SetOut(log);
		PlayerLoop.UnloadScene();
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1f;
		Screen.width = 480;
		Screen.height = 800;
		LeanTween.LISTENERS_MAX = 0;
		LeanTween.EVENTS_MAX = 0;
		Constants.isOnlinePurchaseEnable = false;
		InGameScriptCS.bGamePaused = false;
		InGameScriptCS.gameOverSudden = false;
		InGameScriptCS.insideSettings = false;
		InGameScriptCS.iLevelScore = 0;
		PowerupsMainControllerCS.iCurrencyUnits = 0;
		PowerupScriptCS.IsPowerUp = false;
		recAdjust.currentTim = 0;
		GooglePlayConnection.instance = new GooglePlayConnection();
		GooglePlayManager.Instance = new GooglePlayManager();
	}

	protected static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
		{
			PlayerLoop.Frame();
		}
	}

	protected static GameObject Get(string name)
	{
		return PlayerLoop.sceneObjects.First(o => o.name == name);
	}

	protected static bool Shown(string name)
	{
		return Get(name).activeInHierarchy;
	}

	protected static float Scale(string name)
	{
		return Get(name).transform.localScale.x;
	}

	protected static bool Interactable(string name)
	{
		return Get(name).GetComponent<Button>().interactable;
	}

	protected static string Text(string name)
	{
		return Get(name).GetComponent<Text>().text;
	}
}
