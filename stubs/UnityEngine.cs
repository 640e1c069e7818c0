// Stand-in for the Unity engine's API: only the UnityEngine members that src/ calls. It renders nothing: each draw is recorded as a line of text for the player's "show".
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public class Object
	{
		public string name;
	}

	public class MonoBehaviour : Object
	{
	}

	public class Texture2D : Object
	{
	}

	public class Font : Object
	{
	}

	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float fX, float fY)
		{
			x = fX;
			y = fY;
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float fX, float fY, float fZ)
		{
			x = fX;
			y = fY;
			z = fZ;
		}
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float fX, float fY, float fWidth, float fHeight)
		{
			x = fX;
			y = fY;
			width = fWidth;
			height = fHeight;
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float fR, float fG, float fB, float fA)
		{
			r = fR;
			g = fG;
			b = fB;
			a = fA;
		}
	}

	public static class Mathf
	{
		public static float Min(float fA, float fB)
		{
			return fA < fB ? fA : fB;
		}

		public static float Max(float fA, float fB)
		{
			return fA > fB ? fA : fB;
		}
	}

	public static class Random
	{
		static System.Random s_pRandom = new System.Random();

		public static float Range(float fMin, float fMax)
		{
			return fMin + (float)s_pRandom.NextDouble() * (fMax - fMin);
		}

		// The maximum is excluded.
		public static int Range(int iMin, int iMax)
		{
			return s_pRandom.Next(iMin, iMax);
		}
	}

	public static class Screen
	{
		public const int width = 1280;
		public const int height = 720;
	}

	public static class Time
	{
		// Game time in seconds; the player sets it each frame.
		public static float time;
	}

	public static class Input
	{
		// In pixels from the bottom-left of the screen.
		public static Vector3 mousePosition;
		// Set by the player for the one frame in which button 0 went down, or up.
		public static bool bButtonDown;
		public static bool bButtonUp;

		public static bool GetMouseButtonDown(int iButton)
		{
			return iButton == 0 && bButtonDown;
		}

		public static bool GetMouseButtonUp(int iButton)
		{
			return iButton == 0 && bButtonUp;
		}
	}

	public static class Application
	{
		// The player's level count, and the level that LoadLevel asked for (-1 for none).
		public static int iLevelCount;
		public static int iLevelToLoad = -1;

		public static void LoadLevel(int iLevel)
		{
			iLevelToLoad = iLevel;
		}

		public static bool CanStreamedLevelBeLoaded(int iLevel)
		{
			return iLevel >= 0 && iLevel < iLevelCount;
		}
	}

	public static class Resources
	{
		public static T GetBuiltinResource<T>(string sPath) where T : Object, new()
		{
			T pResource = new T();
			pResource.name = sPath;
			return pResource;
		}
	}

	public enum EventType
	{
		Repaint
	}

	public class Event
	{
		public EventType type;
		// The player only runs repaints.
		public static Event current = new Event();
	}

	public enum TextAnchor
	{
		MiddleCenter
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public Font font;
		public int fontSize;
		public TextAnchor alignment;
		public GUIStyleState normal = new GUIStyleState();
	}

	public static class GUIUtility
	{
		// The sum of the rotations in force, in degrees.
		public static float fRotation;

		public static void RotateAroundPivot(float fAngle, Vector2 cPivot)
		{
			fRotation += fAngle;
		}
	}

	public static class GUI
	{
		public static Color color = new Color(1f, 1f, 1f, 1f);
		// What was drawn since the player last cleared it, a line a draw.
		public static List<string> pDrawn = new List<string>();

		public static void DrawTextureWithTexCoords(Rect cPosition, Texture2D pImage, Rect cTexCoords)
		{
			string sPart = cTexCoords.x == 0f && cTexCoords.y == 0f && cTexCoords.width == 1f && cTexCoords.height == 1f ? "" : " part" + Numbers(cTexCoords.x, cTexCoords.y, cTexCoords.width, cTexCoords.height);
			Record(pImage.name, cPosition, sPart);
		}

		public static void Label(Rect cPosition, string sText, GUIStyle pStyle)
		{
			Color cText = pStyle.normal.textColor;
			Record("\"" + sText + "\"", cPosition, " color" + Numbers(cText.r, cText.g, cText.b, cText.a));
		}

		static void Record(string sWhat, Rect cPosition, string sDetail)
		{
			string sLine = sWhat + Numbers(cPosition.x, cPosition.y, cPosition.width, cPosition.height) + sDetail;
			if(GUIUtility.fRotation != 0f)
			{
				sLine += " rot" + Numbers(GUIUtility.fRotation);
			}
			if(color.a != 1f)
			{
				sLine += " alpha" + Numbers(color.a);
			}
			pDrawn.Add(sLine);
		}

		static string Numbers(params float[] rValues)
		{
			string sNumbers = "";
			foreach(float fValue in rValues)
			{
				sNumbers += " " + fValue.ToString("0.##", CultureInfo.InvariantCulture);
			}
			return sNumbers;
		}
	}
}
