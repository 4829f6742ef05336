/*
 * Pulses the object with two scale tweens that start each other, but only while its Button is
 * interactable; once it isn't, the loop ends and this script does not restart it.
 */
using UnityEngine;
using UnityEngine.UI;
public class bubbleEffectForBoosterBuy : MonoBehaviour {

	// Use this for initialization
	void Start () {
		bubbleEffect1();
	}
	
	void bubbleEffect1 () 
	{
		if(GetComponent<Button>().IsInteractable())
		{
		LeanTween.scale(gameObject, gameObject.GetComponent<RectTransform>().localScale*0.94f, 0.6f).setEase(LeanTweenType.easeInOutSine).setOnComplete(bubbleEffect2);
		}
	}	
	void bubbleEffect2 () 
	{
		// Stopping here, after the shrink, leaves the object at 94% scale.
		if(GetComponent<Button>().IsInteractable())
		{
		LeanTween.scale(gameObject, gameObject.GetComponent<RectTransform>().localScale*1.0638298f, 0.6f).setEase(LeanTweenType.easeInOutSine).setOnComplete(bubbleEffect1);
		}
	}	
}
