// Stand-in for the Unity engine's player: loads the levels named on the command line, gives them blank placeholder images, runs 20 ms frames of game time and feeds them the mouse from a script on standard input.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Script commands, a line each: "move X Y" (pixels from the top-left), "click" (a frame with
/// button 0 down, then a frame with it up), "wait MS" and "show" (what the last frame drew).
/// </summary>
public class UnityPlayer
{
	protected static string[] rLevelNames;
	protected static MonoBehaviour m_pLevel;
	protected static float fTimeMS;

	// The level class names in build order; level 0 is loaded first.
	public static void Main(string[] rArgs)
	{
		rLevelNames = rArgs;
		Application.iLevelCount = rArgs.Length;
		Application.iLevelToLoad = -1;
		fTimeMS = 0f;
		Time.time = 0f;
		Input.mousePosition = new Vector3(0f, 0f, 0f);
		GUI.pDrawn.Clear();
		LoadLevel(0);
		string sLine;
		while((sLine = Console.ReadLine()) != null)
		{
			string[] rWords = sLine.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if(rWords.Length == 0)
			{
				continue;
			}
			if(rWords[0] == "move" && rWords.Length == 3)
			{
				Input.mousePosition = new Vector3(Number(rWords[1]), Screen.height - Number(rWords[2]), 0f);
			}
			else if(rWords[0] == "click")
			{
				Input.bButtonDown = true;
				RunFrame();
				Input.bButtonUp = true;
				RunFrame();
			}
			else if(rWords[0] == "wait" && rWords.Length == 2)
			{
				float fEnd = fTimeMS + Number(rWords[1]);
				while(fTimeMS < fEnd)
				{
					RunFrame();
				}
			}
			else if(rWords[0] == "show")
			{
				foreach(string sDrawn in GUI.pDrawn)
				{
					Console.WriteLine(sDrawn);
				}
			}
			else
			{
				Console.WriteLine("unknown command: " + sLine);
			}
		}
	}

	static float Number(string sText)
	{
		return float.Parse(sText, CultureInfo.InvariantCulture);
	}

	// Creates the level's class, gives each public Texture2D field a blank image named after the
	// field, and starts it.
	static void LoadLevel(int iLevel)
	{
		Type pType = Type.GetType(rLevelNames[iLevel]);
		m_pLevel = (MonoBehaviour)Activator.CreateInstance(pType);
		foreach(FieldInfo pField in pType.GetFields())
		{
			if(pField.FieldType == typeof(Texture2D))
			{
				Texture2D pImage = new Texture2D();
				pImage.name = pField.Name;
				pField.SetValue(m_pLevel, pImage);
			}
		}
		Call("Start");
		Console.WriteLine("level " + iLevel + ": " + rLevelNames[iLevel]);
	}

	// One frame: the level's Update, its OnGUI, then the level that LoadLevel asked for.
	static void RunFrame()
	{
		fTimeMS += 20f;
		Time.time = fTimeMS / 1000f;
		Call("Update");
		GUI.pDrawn.Clear();
		Call("OnGUI");
		Input.bButtonDown = false;
		Input.bButtonUp = false;
		int iLevel = Application.iLevelToLoad;
		Application.iLevelToLoad = -1;
		if(Application.CanStreamedLevelBeLoaded(iLevel))
		{
			LoadLevel(iLevel);
		}
		else if(iLevel != -1)
		{
			Console.WriteLine("level " + iLevel + " can't be loaded: the player has " + rLevelNames.Length + " levels");
		}
	}

	static void Call(string sMessage)
	{
		MethodInfo pMethod = m_pLevel.GetType().GetMethod(sMessage, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		if(pMethod != null)
		{
			pMethod.Invoke(m_pLevel, null);
		}
	}
}
