/*
 * Activates one random obstacle, hides every power-up, and from time to time activates one random
 * power-up using the shared counter recAdjust.currentTim. The IEnumerator methods contain no
 * yield, so each body runs once, immediately, when it is started.
 */
using System;
using System.Collections;
using UnityEngine;

public class pacthAllPowerUps : MonoBehaviour
{
	public GameObject[] powerUps;

	public GameObject[] randonObs;

	private bool isPowerSet;

	private int timeLimit = 5000;

	private void Start()
	{
		base.StartCoroutine("enableOnStart");
		base.StartCoroutine("disableOnStart");
		base.StartCoroutine("setPowerUps");
	}

	private IEnumerator enableOnStart()
	{
		try
		{
			// Any failure is caught and ignored; for example, with an empty array Range(0, 0)
			// gives index 0 and the indexing throws.
			int index = UnityEngine.Random.Range(0, this.randonObs.Length);
			this.randonObs[index].SetActive(true);
		}
		catch
		{
		}
		return null;
	}

	private IEnumerator disableOnStart()
	{
		foreach (GameObject powerUp in this.powerUps)
		{
			powerUp.SetActive(false);
		}
		return null;
	}

	private void Update()
	{
	}

	public void powerUpGenerate()
	{
		if (recAdjust.currentTim > this.timeLimit)
		{
			this.isPowerSet = false;
			base.StartCoroutine("setPowerUps");
		}
	}

	private IEnumerator setPowerUps()
	{
		if (InGameScriptCS.bGamePaused || InGameScriptCS.gameOverSudden)
		{
			return null;
		}
		recAdjust.currentTim++;
		// A power-up appears only after the counter passes 5000 while none is active; the counter
		// then resets to 0.
		if (recAdjust.currentTim > this.timeLimit && !PowerupScriptCS.IsPowerUp && !this.isPowerSet)
		{
			int index = UnityEngine.Random.Range(0, this.powerUps.Length);
			this.powerUps[index].SetActive(true);
			this.isPowerSet = true;
			recAdjust.currentTim = 0;
		}
		return null;
	}
}
