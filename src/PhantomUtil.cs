using UnityEngine;

public class PhantomUtil
{
	// The engine counts the mouse in pixels from the bottom-left; this is a fraction from the top-left.
	public static PhantomPoint GetCurrentMouseCoord()
	{
		return new PhantomPoint(Input.mousePosition.x / Screen.width, 1f - Input.mousePosition.y / Screen.height);
	}

	// The engine's game time in ms.
	public static float PhantomGetTimeMS()
	{
		return Time.time * 1000f;
	}

	public static PhantomRect CreateRectFromCenterCoord(float fX, float fY, float fWidth, float fHeight)
	{
		return new PhantomRect(fX - fWidth / 2f, fY - fHeight / 2f, fWidth, fHeight);
	}
}
