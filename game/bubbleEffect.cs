/*
 * Pulses the object forever: two 0.6-second eased scale tweens start each other on completion.
 */
using UnityEngine;

public class bubbleEffect : MonoBehaviour {

	// Use this for initialization
	void Start () {
		bubbleEffect1();
	}
	
	void bubbleEffect1 () {
		LeanTween.scale(gameObject, gameObject.GetComponent<RectTransform>().localScale*0.94f, 0.6f).setEase(LeanTweenType.easeInOutSine).setOnComplete(bubbleEffect2);
	}	
	void bubbleEffect2 () {
		// 1.0638298 is about 1/0.94, so this undoes the 94% shrink.
		LeanTween.scale(gameObject, gameObject.GetComponent<RectTransform>().localScale*1.0638298f, 0.6f).setEase(LeanTweenType.easeInOutSine).setOnComplete(bubbleEffect1);
	}	
}
