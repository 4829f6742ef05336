/*
 * Draws either a timed "Level N" banner during play or, once the run has ended and the game is
 * paused outside settings, a score panel. The banner's timing comes from counters advanced on each
 * OnGUI call, not from seconds. The first game-over draw saves the run's coins and any new best
 * score, and submits that score to a Google Play leaderboard, connecting first if needed. The
 * callbacks then open the leaderboard.
 */
using UnityEngine;

public class levelBar : MonoBehaviour
{
	private bool isLBShow;

	public Texture levelBack;

	public Texture scoreBg;

	public GUIStyle style;

	public GUIStyle style2;

	public float fontSize;

	public int levelScreenTime = 100;

	private bool isNewLevel;

	private float levelScreenPos = -10f;

	public float levelScreenAnimationTime = 0.5f;

	private int currentScreenTime;

	private bool isAniBack;

	private int currentLevel;

	public float levelBackAnimationTime = 50f;

	private int currentLevelTime;

	public int newLevelTime = 500;

	/// <summary>
	/// Static, so other scripts can set it to stop this GUI from drawing at all; Start clears it.
	/// </summary>
	public static bool isBack;

	private bool isScoreSet;

	private void Start()
	{
		this.isNewLevel = false;
		this.currentLevelTime = this.newLevelTime;
		levelBar.isBack = false;
	}

	private void OnGUI()
	{
		if (levelBar.isBack)
		{
			return;
		}
		if (InGameScriptCS.bGamePaused || InGameScriptCS.gameOverSudden)
		{
			if (InGameScriptCS.bGamePaused && InGameScriptCS.gameOverSudden && !InGameScriptCS.insideSettings)
			{
				// isScoreSet makes saving and submitting run once, while the panel keeps redrawing
				// on every call.
				if (!this.isScoreSet)
				{
					float totalCoins = PlayerPrefs.GetFloat(Constants.currencyKey, 0f);
					totalCoins += PowerupsMainControllerCS.iCurrencyUnits;
					Debug.Log("*** Total Coins " + totalCoins);
					PlayerPrefs.SetFloat(Constants.currencyKey, totalCoins);
					PlayerPrefs.Save();
					// Only a score above the stored one is submitted; otherwise scoreToPost is
					// still overwritten with this run's score.
					if (PlayerPrefs.GetInt("scoreToPost", 0) < InGameScriptCS.iLevelScore)
					{
						PlayerPrefs.SetInt("scoreToPost", InGameScriptCS.iLevelScore);
						if (PlayerPrefs.GetInt("topScore", 0) < InGameScriptCS.iLevelScore)
						{
							PlayerPrefs.SetInt("topScore", InGameScriptCS.iLevelScore);
						}
						if (GooglePlayConnection.instance.IsConnected)
						{
							this.isLBShow = true;
							GooglePlayManager.ActionScoreSubmited += this.OnScoreSubmited;
							GooglePlayManager.Instance.SubmitScore("leaderboard_best_scores", PlayerPrefs.GetInt("scoreToPost", 0));
						}
						else
						{
							// isLBShow is set before connecting so that the connection callback
							// knows to submit the score.
							this.isLBShow = true;
							GooglePlayConnection.ActionConnectionResultReceived += this.ActionConnectionResultReceived;
							GooglePlayConnection.Instance.Connect();
						}
					}
					else
					{
						PlayerPrefs.SetInt("scoreToPost", InGameScriptCS.iLevelScore);
					}
					this.isScoreSet = true;
				}
				// Rects are in the 480x800 reference layout; x 240-230 with width 460 spans 10 to
				// 470, which centers the panel.
				Rect panelRect = recAdjust.ResizeGUI(new Rect(recAdjust.native_width / 2f - 230f, 120f, 460f, 406f));
				Rect totalCoinsRect = recAdjust.ResizeGUI(new Rect(recAdjust.native_width / 2f - 86f, 198f, 400f, 250f));
				Rect scoreLabelRect = recAdjust.ResizeGUI(new Rect(recAdjust.native_width / 2f - 200f - 70f, 288f, 400f, 250f));
				Rect scoreRect = recAdjust.ResizeGUI(new Rect(recAdjust.native_width / 2f - 200f + 50f, 288f, 400f, 250f));
				Rect coinsLabelRect = recAdjust.ResizeGUI(new Rect(recAdjust.native_width / 2f - 200f - 70f, 326f, 400f, 250f));
				Rect coinsRect = recAdjust.ResizeGUI(new Rect(recAdjust.native_width / 2f - 200f + 50f, 326f, 400f, 250f));
				GUI.DrawTexture(panelRect, this.scoreBg, ScaleMode.StretchToFill, true);
				// Font size scales with screen width: with fontSize 0.05 on a 1080-pixel-wide
				// screen, style gets 54 and style2 gets 37.
				this.style.fontSize = (int)(this.fontSize * Screen.width);
				this.style.fontStyle = FontStyle.Normal;
				this.style2.fontStyle = FontStyle.Normal;
				this.style2.fontSize = (int)(this.fontSize * Screen.width * 0.7f);
				GUI.Button(totalCoinsRect, string.Empty + (int)PlayerPrefs.GetFloat(Constants.currencyKey, 0f), this.style2);
				GUI.Button(scoreLabelRect, "Score", this.style);
				GUI.Button(scoreRect, string.Empty + InGameScriptCS.iLevelScore, this.style);
				GUI.Button(coinsLabelRect, "Coins", this.style);
				GUI.Button(coinsRect, string.Empty + PowerupsMainControllerCS.iCurrencyUnits, this.style);
			}
			return;
		}
		// Start sets currentLevelTime to newLevelTime, so the increment below pushes it past the
		// limit and level 1 begins on the second OnGUI call.
		if (this.currentLevelTime > this.newLevelTime && !this.isNewLevel)
		{
			this.currentLevel++;
			this.isNewLevel = true;
			this.currentScreenTime = 0;
			this.levelScreenPos = -10f;
			this.isAniBack = false;
			this.currentLevelTime = 0;
		}
		this.currentLevelTime++;
		if (this.isNewLevel)
		{
			Rect position = recAdjust.ResizeGUI(new Rect(recAdjust.native_width / 2f - 120f, this.levelScreenPos, 200f, 60f));
			GUI.DrawTexture(position, this.levelBack, ScaleMode.StretchToFill, true);
			this.style.fontSize = (int)(this.fontSize * Screen.width);
			GUI.Button(position, "Level " + this.currentLevel, this.style);
			// levelScreenPos starts at -10 and, at 0.5 per call, takes 40 calls to slide down to
			// 10, where it stops.
			if (this.isAniBack)
			{
				this.levelScreenPos -= this.levelScreenAnimationTime;
			}
			else if (this.levelScreenPos < 10f)
			{
				this.levelScreenPos += this.levelScreenAnimationTime;
			}
		}
		// After more than levelBackAnimationTime banner calls, the banner slides back up until it
		// is hidden.
		if (this.currentScreenTime > this.levelBackAnimationTime)
		{
			this.isAniBack = true;
		}
		// After levelScreenTime calls the banner ends and currentLevelTime restarts, so the next
		// level needs more than newLevelTime further calls.
		if (this.currentScreenTime > this.levelScreenTime && this.isNewLevel)
		{
			this.isNewLevel = false;
			this.currentLevelTime = 0;
			this.currentScreenTime = 0;
		}
		if (this.isNewLevel)
		{
			this.currentScreenTime++;
		}
	}

	private void ActionConnectionResultReceived(GooglePlayConnectionResult result)
	{
		GooglePlayConnection.ActionConnectionResultReceived -= this.ActionConnectionResultReceived;
		if (result.IsSuccess)
		{
			Debug.Log("Connected!");
			if (this.isLBShow)
			{
				GooglePlayManager.ActionScoreSubmited += this.OnScoreSubmited;
				GooglePlayManager.Instance.SubmitScore("leaderboard_best_scores", PlayerPrefs.GetInt("scoreToPost", 0));
			}
		}
		else
		{
			Debug.Log("Cnnection failed with code: " + result.code);
		}
	}

	private void OnScoreSubmited(GP_LeaderboardResult result)
	{
		GooglePlayManager.ActionScoreSubmited -= this.OnScoreSubmited;
		Debug.Log("Score Submit Result for leaderboard  :" + result.Message);
		// Opens the leaderboard whether or not the submission succeeded, and only once, because
		// isLBShow is cleared here.
		if (this.isLBShow)
		{
			this.isLBShow = false;
			GooglePlayManager.Instance.ShowLeaderBoard("leaderboard_best_scores");
		}
	}
}
