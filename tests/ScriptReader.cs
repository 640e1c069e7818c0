using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

/// <summary>
/// Runs the player as the program starts it, feeding it a script a line at a time, so that a
/// script can read what the player printed before it says what comes next.
/// </summary>
public class ScriptReader : TextReader
{
	protected IEnumerator<string> m_pLines;

	public override string ReadLine()
	{
		return m_pLines.MoveNext() ? m_pLines.Current : null;
	}

	// The script is given the player's output as it grows; returns all of it.
	public static string Play(string[] rLevels, Func<StringWriter, IEnumerable<string>> pScript)
	{
		StringWriter pOutput = new StringWriter();
		ScriptReader pReader = new ScriptReader();
		pReader.m_pLines = pScript(pOutput).GetEnumerator();
		Console.SetOut(pOutput);
		Console.SetIn(pReader);
		UnityPlayer.Main(rLevels);
		return pOutput.ToString();
	}

	// The pixel rect of the last draw of sWhat, or null when there was none.
	public static float[] Drawn(string sOutput, string sWhat)
	{
		string[] rLines = sOutput.Split('\n');
		for(int i = rLines.Length - 1; i >= 0; i--)
		{
			if(rLines[i].StartsWith(sWhat + " "))
			{
				string[] rWords = rLines[i].Substring(sWhat.Length + 1).Split(' ');
				float[] rRect = new float[4];
				for(int j = 0; j < 4; j++)
				{
					rRect[j] = float.Parse(rWords[j], CultureInfo.InvariantCulture);
				}
				return rRect;
			}
		}
		return null;
	}
}
