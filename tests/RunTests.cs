/*
 * Drives the run scene through the shared test base and checks what it draws, saves and logs. It
 * covers level banner timing and placement, GUI scaling to another screen size, the game-over
 * payout and leaderboard posting, obstacle and power-up placement, carts, the anchored viewport
 * camera and the pulsing buttons. GameOver writes the static score, coin and pause fields before
 * Scenes.Run, so the scene starts with them in place.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RunTests : GameTest
{
	static readonly string[] powerUps = { "Shield", "Magnet", "Rocket" };

	/// <summary>
	/// Finds the level banner among the recorded GUI calls by its quoted label; returns null when
	/// it was not drawn.
	/// </summary>
	static string Banner()
	{
		return GUI.drawn.FirstOrDefault(d => d.StartsWith("\"Level"));
	}

	/// <summary>
	/// The statics are set before Scenes.Run so the first frame already sees a finished, paused run
	/// with these totals.
	/// </summary>
	static void GameOver(int score, int coins)
	{
		InGameScriptCS.iLevelScore = score;
		PowerupsMainControllerCS.iCurrencyUnits = coins;
		InGameScriptCS.gameOverSudden = true;
		InGameScriptCS.bGamePaused = true;
		Scenes.Run();
		Frames(1);
	}

	[Fact]
	public void RunnerWearsTheEquippedOutfit()
	{
		PlayerPrefs.SetString("JanBlue", "Select");
		PlayerPrefs.SetString("MurdRed", "Selected");
		Scenes.Run();
		Frames(1);
		Assert.Equal("MurdRed", Get("Player").GetComponent<SkinnedMeshRenderer>().material.mainTexture.name);
	}

	[Fact]
	public void LevelBannerSlidesInAndOut()
	{
		Scenes.Run();
		Frames(1);
		Assert.Null(Banner());
		Frames(1);
		// The banner first appears above the top edge, at y = -10.
		Assert.StartsWith("\"Level 1\" Rect { x = 120, y = -10,", Banner());
		Assert.Contains(GUI.drawn, d => d.StartsWith("levelBack Rect { x = 120, y = -10,"));
	}

	[Fact]
	public void LevelBannerTimesItsSlidesByCalls()
	{
		// Counted in frames after Scenes.Run: y reaches 10 by frame 42 and holds through 54,
		// starts back at 55 (y = 9.5), is last drawn at 103, and the next level's banner appears
		// at 605, so the timing follows frames, not elapsed time.
		Scenes.Run();
		Frames(42);
		Assert.StartsWith("\"Level 1\" Rect { x = 120, y = 10,", Banner());
		Frames(12);
		Assert.StartsWith("\"Level 1\" Rect { x = 120, y = 10,", Banner());
		Frames(1);
		Assert.StartsWith("\"Level 1\" Rect { x = 120, y = 9.5,", Banner());
		Frames(48);
		Assert.NotNull(Banner());
		Frames(1);
		Assert.Null(Banner());
		Frames(500);
		Assert.Null(Banner());
		Frames(1);
		Assert.StartsWith("\"Level 2\" Rect { x = 120, y = -10,", Banner());
	}

	[Fact]
	public void GuiFollowsAnotherScreenSize()
	{
		Screen.width = 1080;
		Screen.height = 1920;
		// At 1080 by 1920, x values scale by 2.25 and y values by 2.4, so the banner's -10 becomes
		// -24.
		Assert.Equal(new Rect(540f, 480f, 270f, 960f), recAdjust.ResizeGUI(new Rect(240f, 200f, 120f, 400f)));
		Scenes.Run();
		Frames(2);
		Assert.StartsWith("\"Level 1\" Rect { x = 270, y = -24,", Banner());
		Assert.EndsWith("font 54", Banner());
	}

	[Fact]
	public void GameOverAddsTheCoinsOnceAndPostsTheScore()
	{
		PlayerPrefs.SetFloat(Constants.currencyKey, 30f);
		GameOver(900, 120);
		// Two more frames still leave 30 + 120 = 150 saved, so the run's coins are added once.
		Frames(2);
		Assert.Equal(150f, PlayerPrefs.GetFloat(Constants.currencyKey));
		Assert.Equal(900, PlayerPrefs.GetInt("topScore"));
		Assert.Equal(900, PlayerPrefs.GetInt("scoreToPost"));
		Assert.Contains("Connected!", log.ToString());
		Assert.Contains("Leaderboard leaderboard_best_scores: best score 900", log.ToString());
		// Keeps the quoted labels, cut before their rectangles, in drawing order.
		string[] texts = GUI.drawn.Where(d => d.StartsWith("\"")).Select(d => d.Substring(0, d.IndexOf(" Rect"))).ToArray();
		Assert.Equal(new[] { "\"150\"", "\"Score\"", "\"900\"", "\"Coins\"", "\"120\"" }, texts);
	}

	[Fact]
	public void NoGameOverPanelInsideSettings()
	{
		InGameScriptCS.insideSettings = true;
		GameOver(900, 120);
		// With the settings flag set, no coins are added and nothing is drawn.
		Assert.Equal(0f, PlayerPrefs.GetFloat(Constants.currencyKey));
		Assert.Empty(GUI.drawn);
	}

	[Fact]
	public void ScoreIsPostedAboveTheLastRunsAndTopScoreKeepsTheBest()
	{
		PlayerPrefs.SetInt("scoreToPost", 1000);
		PlayerPrefs.SetInt("topScore", 2000);
		// 900 is below the stored 1000 and is not submitted, yet it replaces scoreToPost; 950 then
		// beats 900 and is submitted, while topScore keeps 2000.
		GameOver(900, 0);
		Assert.Equal(900, PlayerPrefs.GetInt("scoreToPost"));
		Assert.DoesNotContain("submitted", log.ToString());

		GameOver(950, 0);
		Assert.Equal(950, PlayerPrefs.GetInt("scoreToPost"));
		Assert.Equal(2000, PlayerPrefs.GetInt("topScore"));
		Assert.Contains("score 950 submitted to leaderboard_best_scores", log.ToString());
	}

	[Fact]
	public void SignedInPlayerPostsWithoutConnecting()
	{
		// Already connected, so the game-over path logs no Connected! line.
		GooglePlayConnection.Instance.Connect();
		GameOver(900, 0);
		Assert.DoesNotContain("Connected!", log.ToString());
		Assert.Contains("Leaderboard leaderboard_best_scores: best score 900", log.ToString());
	}

	[Fact]
	public void PatchShowsOneObstacleAndHidesItsPowerUps()
	{
		Scenes.Run();
		Frames(1);
		// Exactly one of the three obstacle kinds is visible and the counter moved from 0 to 1.
		Assert.Single(new[] { "Barrier", "Train", "Sign" }, Shown);
		Assert.DoesNotContain(powerUps, Shown);
		Assert.Equal(1, recAdjust.currentTim);
		Assert.Contains("1 cc", log.ToString());
	}

	[Fact]
	public void PowerUpIsPlacedOnlyPastTheLimitAndWhenNoneIsActive()
	{
		// The run leaves the counter at 5000 with nothing placed; at 5001 an active power-up only
		// advances it to 5002; once IsPowerUp is false the next call places one and resets it to
		// 0; while paused the call leaves it alone.
		recAdjust.currentTim = 4999;
		Scenes.Run();
		Frames(1);
		pacthAllPowerUps patch = Get("Patch").GetComponent<pacthAllPowerUps>();
		patch.powerUpGenerate();
		Assert.Equal(5000, recAdjust.currentTim);
		Assert.DoesNotContain(powerUps, Shown);

		recAdjust.currentTim = 5001;
		PowerupScriptCS.IsPowerUp = true;
		patch.powerUpGenerate();
		Assert.Equal(5002, recAdjust.currentTim);
		Assert.DoesNotContain(powerUps, Shown);

		PowerupScriptCS.IsPowerUp = false;
		patch.powerUpGenerate();
		Assert.Equal(0, recAdjust.currentTim);
		Assert.Single(powerUps, Shown);

		InGameScriptCS.bGamePaused = true;
		recAdjust.currentTim = 5001;
		patch.powerUpGenerate();
		Assert.Equal(5001, recAdjust.currentTim);
	}

	[Fact]
	public void PlacedPowerUpStartsWithItsScriptAndMeshesOff()
	{
		// Starting at the 5000 limit, the first frame places a power-up whose script and both
		// child meshes start disabled.
		recAdjust.currentTim = 5000;
		Scenes.Run();
		Frames(1);
		GameObject placed = Get(powerUps.Single(Shown));
		Assert.False(placed.GetComponent<PowerupScriptCS>().enabled);
		Assert.False(placed.transform.GetChild(0).GetComponent<MeshRenderer>().enabled);
		Assert.False(placed.transform.GetChild(1).GetComponent<MeshRenderer>().enabled);
		Assert.Contains(placed.name, log.ToString());
	}

	[Fact]
	public void CartsRiseAheadOfTheRunnerAndDropOncePassed()
	{
		Scenes.Run();
		Frames(1);
		Assert.True(Get("Kart5").GetComponent<Animator>().GetBool("isUp"));
		Assert.False(Get("Kart20").GetComponent<Animator>().GetBool("isUp"));
		// At x = 12 the passed Kart5 drops, Kart20 rises and Kart40 stays down.
		Get("Player").transform.position = new Vector3(12f, 0f, 0f);
		Frames(1);
		Assert.False(Get("Kart5").GetComponent<Animator>().GetBool("isUp"));
		Assert.True(Get("Kart20").GetComponent<Animator>().GetBool("isUp"));
		Assert.False(Get("Kart40").GetComponent<Animator>().GetBool("isUp"));
	}

	[Fact]
	public void ViewportCameraFollowsItsAnchors()
	{
		Scenes.Run();
		Frames(1);
		Camera viewport = Get("ViewportCamera").GetComponent<Camera>();
		Assert.Equal(new Rect(0.25f, 0.25f, 0.5f, 0.5f), viewport.rect);
		Assert.Equal(0.5f, viewport.orthographicSize);
		// Moving the top-left anchor widens the rect to 0.75 by 0.75, and the orthographic size
		// follows from 0.5 to 0.75.
		Get("TopLeft").transform.position = new Vector3(-3f, 5f, 0f);
		Frames(1);
		Assert.Equal(new Rect(0f, 0.25f, 0.75f, 0.75f), viewport.rect);
		Assert.Equal(0.75f, viewport.orthographicSize);
	}

	[Fact]
	public void ButtonsPulseAndStayStillWhilePaused()
	{
		Scenes.Run();
		Frames(37);
		// The pause button shrinks to 0.94 by frame 37 and is back at 1 by frame 73; at timeScale
		// 0 it keeps pulsing, so its tween ignores the time scale.
		Assert.Equal(0.94f, Scale("PauseButton"), 4);
		Frames(36);
		Assert.Equal(1f, Scale("PauseButton"), 4);

		Time.timeScale = 0f;
		Frames(18);
		float scale = Scale("PauseButton");
		Assert.Equal(0.97f, scale, 4);
		// A paused tween holds the scale exactly; after resume the shrink continues.
		LeanTween.pause(Get("PauseButton"));
		Frames(10);
		Assert.Equal(scale, Scale("PauseButton"));
		LeanTween.resume(Get("PauseButton"));
		Frames(10);
		Assert.True(Scale("PauseButton") < scale);

		// Other buttons keep to the time scale.
		Scenes.Shop();
		Frames(1);
		Scenes.Click("mainShopButton");
		Frames(20);
		Assert.Equal(1f, Scale("backButton1"));
	}

	[Fact]
	public void GemGroupStartResetsTheSpecialGems()
	{
		// A run start clears any gem count left in the static field.
		PowerupScriptCS.SpecialGems = 3;
		Scenes.Run();
		Frames(1);
		Assert.Equal(0, PowerupScriptCS.SpecialGems);
	}
}
