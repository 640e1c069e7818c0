using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Xunit;

// The engine's state is static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GamesTests
{
	protected static readonly string[] ALL_LEVELS = { "CircleofDeathLoading", "BundleMenu", "AsteroidShooter", "ClickEm" };

	protected static string[] Lines(string sOutput)
	{
		return sOutput.Split('\n', StringSplitOptions.RemoveEmptyEntries);
	}

	[Fact]
	public void SplashIgnoresAnEarlyClickThenOffersClickToStartAndLoadsLevel1()
	{
		string[] rLines = Lines(ScriptReader.Play(ALL_LEVELS, pOutput => new[] { "wait 500", "show", "click", "wait 8460", "show", "click" }));
		// Halfway through the grow to 1.25 and the four turns.
		Assert.Contains("gfxLogo 480 200 320 320 rot 720", rLines);
		Assert.Contains("gfxClickToStart 512 668 256 32", rLines);
		Assert.Contains("gfxLoadMessage 576 668 128 32 alpha 0", rLines);
		Assert.Equal(new[] { "level 0: CircleofDeathLoading", "level 1: BundleMenu" }, rLines.Where(sLine => sLine.StartsWith("level")));
	}

	[Fact]
	public void SplashWithoutLevel1NeverOffersClickToStartOrLoads()
	{
		string sOutput = ScriptReader.Play(new[] { "CircleofDeathLoading" }, pOutput => new[] { "wait 9000", "click", "wait 2000", "show" });
		Assert.DoesNotContain("level 1", sOutput);
		Assert.Contains("gfxClickToStart 512 668 256 32 alpha 0\n", sOutput);
	}

	[Fact]
	public void MenuHighlightsTheCellUnderTheMouseAndLoadsItsLevel()
	{
		string[] rLevels = { "BundleMenu", "CircleofDeathLoading", "AsteroidShooter", "ClickEm" };
		string[] rLines = Lines(ScriptReader.Play(rLevels, pOutput => new[] { "move 339 582", "wait 20", "show", "move 50 50", "wait 20", "show", "click", "move 339 582", "click" }));
		// Cell 2, the left column's bottom row, loads level 3; outside every cell, nothing.
		Assert.Equal(new[] { "level 0: BundleMenu", "gfxMenu 128 -24 1024 768", "gfxSelectBox 190 486 298 192", "gfxMenu 128 -24 1024 768", "level 3: ClickEm" }, rLines);
	}

	// Reads the asteroid's flight from two frames and fires where it will be when the shots land,
	// or, for a miss, 300 pixels above or below that.
	protected static IEnumerable<string> Volley(StringWriter pOutput, bool bAimAtAsteroid)
	{
		// The asteroid sets off 0.5 to 2 s after its launch and flies for 3 s at least.
		yield return "wait 2100";
		yield return "show";
		float[] rFirst = ScriptReader.Drawn(pOutput.ToString(), "gfxAsteroid");
		yield return "wait 100";
		yield return "show";
		float[] rSecond = ScriptReader.Drawn(pOutput.ToString(), "gfxAsteroid");
		// The volley leaves on the next frame and its landing is checked 760 ms after that.
		float fX = rSecond[0] + rSecond[2] / 2f + (rSecond[0] - rFirst[0]) * 7.8f;
		float fY = rSecond[1] + rSecond[3] / 2f + (rSecond[1] - rFirst[1]) * 7.8f;
		if(bAimAtAsteroid == false)
		{
			fY += fY > 360f ? -300f : 300f;
		}
		yield return string.Format(CultureInfo.InvariantCulture, "move {0} {1}", fX, fY);
		yield return "click";
		yield return "wait 800";
		yield return "show";
	}

	protected static IEnumerable<string> HitThenMiss(StringWriter pOutput)
	{
		yield return "click";
		foreach(string sLine in Volley(pOutput, true))
		{
			yield return sLine;
		}
		Assert.NotNull(ScriptReader.Drawn(pOutput.ToString(), "\"SCORE: 1 / 10\""));
		foreach(string sLine in Volley(pOutput, false))
		{
			yield return sLine;
		}
	}

	[Fact]
	public void AsteroidShooterScoresAVolleyThatLandsOnTheAsteroidAndNotOneInEmptySky()
	{
		string sOutput = ScriptReader.Play(new[] { "AsteroidShooter" }, HitThenMiss);
		Assert.EndsWith("\"SCORE: 1 / 10\" -409.6 10.6 1280 22 color 1 0 0 1\n", sOutput);
	}

	protected static IEnumerable<string> ClickAnObjectThenWait(StringWriter pOutput)
	{
		yield return "click";
		yield return "wait 600";
		yield return "show";
		float[] rObject = ScriptReader.Drawn(pOutput.ToString(), "gfxObjects");
		yield return string.Format(CultureInfo.InvariantCulture, "move {0} {1}", rObject[0] + 64f, rObject[1] + 64f);
		int iShown = pOutput.ToString().Length;
		yield return "click";
		yield return "show";
		string sShown = pOutput.ToString().Substring(iShown);
		Assert.Contains("\"SCORE: 5\"", sShown);
		Assert.DoesNotContain("gfxObjects", sShown);
		iShown = pOutput.ToString().Length;
		// Ten more objects come within 13 s at the most.
		yield return "wait 15000";
		yield return "show";
		string[] rShown = Lines(pOutput.ToString().Substring(iShown));
		Assert.Equal(10, rShown.Count(sLine => sLine.StartsWith("gfxObjects ")));
		Assert.Contains(rShown, sLine => sLine.StartsWith("gfxEndScreen "));
	}

	[Fact]
	public void ClickEmScoresAClickedObjectAndEndsWithTen()
	{
		ScriptReader.Play(new[] { "ClickEm" }, ClickAnObjectThenWait);
	}
}
