/*
 * Pulses the object with two chained scale tweens, shrinking to 94% and growing by about 1/0.94
 * back again.
 */
using UnityEngine;

public class bubbleEffectMenu : MonoBehaviour {
	// Use this for initialization
	void Start () {
		bubbleEffect1();
	}
	
	void bubbleEffect1 () {
		// Ignoring time scale keeps the pulse running while Time.timeScale is 0.
		LeanTween.scale(gameObject, gameObject.GetComponent<Transform>().localScale*0.94f, 0.6f).setEase(LeanTweenType.easeInOutSine).setOnComplete(bubbleEffect2).setIgnoreTimeScale(true);
	}	
	void bubbleEffect2 () {
		LeanTween.scale(gameObject, gameObject.GetComponent<Transform>().localScale*1.0638298f, 0.6f).setEase(LeanTweenType.easeInOutSine).setOnComplete(bubbleEffect1).setIgnoreTimeScale(true);
	}	
}
