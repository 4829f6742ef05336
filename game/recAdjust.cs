/*
 * Scales GUI rectangles from a 480x800 reference layout to the screen, holds the shared power-up
 * counter, and logs that counter each frame.
 */
using UnityEngine;

public class recAdjust : MonoBehaviour
{
	public static float native_width = 480f;

	public static float native_height = 800f;

	public static int currentTim;

	public static Rect ResizeGUI(Rect _rect)
	{
		// On a 1080x1920 screen, x 240 becomes 540 and y 120 becomes 288.
		return new Rect(_rect.x / recAdjust.native_width * Screen.width, _rect.y / recAdjust.native_height * Screen.height,
			_rect.width / recAdjust.native_width * Screen.width, _rect.height / recAdjust.native_height * Screen.height);
	}

	private void Update()
	{
		Debug.Log(recAdjust.currentTim + " cc");
	}
}
