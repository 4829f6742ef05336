using UnityEngine;

public class recAdjust : MonoBehaviour
{
	public static float native_width = 480f;

	public static float native_height = 800f;

	public static int currentTim;

	/// <summary>
	/// Maps a rect from 480x800 design coordinates to screen pixels. For example, x 240 on a
	/// 1080-pixel-wide screen becomes 540.
	/// </summary>
	public static Rect ResizeGUI(Rect _rect)
	{
		float width = _rect.width / recAdjust.native_width;
		float num = width * (float)Screen.width;
		float width2 = _rect.height / recAdjust.native_height;
		float num2 = width2 * (float)Screen.height;
		float num3 = _rect.x / recAdjust.native_width * (float)Screen.width;
		float num4 = _rect.y / recAdjust.native_height * (float)Screen.height;
		return new Rect(num3, num4, num, num2);
	}

	private void Update()
	{
		Debug.Log(recAdjust.currentTim + " cc");
	}
}
