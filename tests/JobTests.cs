using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The stand-in's state is static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
	static readonly string[] Mission = { "click 500 380", "load 2" };
	static readonly string[] Paused = [.. Mission, "key Escape", ""];

	// A fresh game on the splash screen, then one frame a line through the host; returns all it printed.
	static string Run(params string[] lines)
	{
		// Kept objects such as the menu manager are destroyed too, so each run starts without one.
		foreach (var g in GameObject.all.ToArray()) Object.Destroy(g);
		PlayerPrefs.saved.Clear();
		Time.timeScale = 1;
		var output = new StringWriter();
		Console.SetOut(output);
		Host.Load(0);
		foreach (var line in lines) output.WriteLine(Host.Frame(line));
		return output.ToString();
	}

	/// <summary>
	/// Trim drops the final newline, so the last line is the state after the last frame.
	/// </summary>
	static string Last(params string[] lines) { return Run(lines).Trim().Split('\n').Last(); }

	[Fact]
	public void SponsorLinksOpenOnlyFromTheirButtons()
	{
		// Point 100,50 lies in logo_btn and 900,50 in add_btn; 500,600 hits no collider.
		Assert.Contains("OpenURL http://www.talladex.example/?utm_source", Run("click 100 50"));
		Assert.Contains("OpenURL http://www.talladex.example/free-games-for-your-website/", Run("click 900 50"));
		Assert.DoesNotContain("OpenURL", Run("click 500 600", "click 500 380"));
	}

	[Fact]
	public void PlayPrintsClickAndLoadsTheMainMenu()
	{
		Assert.Equal("click\nscene 1\n", Run("click 500 380"));
	}

	[Fact]
	public void PauseMenuStopsTimeAndItsButtonsLeaveIt()
	{
		// Pause leaves the player inactive and time stopped; drew lists the labels drawn in the
		// last frame.
		Assert.EndsWith("Mode 2 timeScale 0 Active False level 0 mission 0 drew Logo,Resume,Main menu,Restart", Last(Paused));
		Assert.Contains("Mode 0 timeScale 1 Active True", Last([.. Paused, "press Resume", ""]));
		Assert.StartsWith("scene 2 Mode 0 timeScale 1", Last([.. Paused, "press Restart"]));
		Assert.Equal("scene 1", Last([.. Paused, "press Main menu"]));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void OnlyATouchEndingOnThePauseButtonPauses()
	{
		// The pause button spans 964 to 1024 by 708 to 768; a touch beginning there but ending at
		// 10,10 must not pause.
		Assert.Contains("Mode 0", Last([.. Mission, "touch 990 730 began", "touch 10 10 ended"]));
		Assert.Contains("Mode 2", Last([.. Mission, "touch 990 730 ended"]));
	}

	[Fact]
	public void LossMenuStopsThePlayerAndLeavesTimeRunning()
	{
		var output = Run([.. Mission, "lose", "press More Games"]);
		Assert.Contains("OpenURL http://www.games.example/", output);
		Assert.EndsWith("Mode 1 timeScale 1 Active False level 0 mission 0 drew Logo,Restart,Main menu,More Games", output.Trim());
		Assert.Null(GameObject.Find("GUIs"));
		Assert.Equal("scene 1", Last([.. Mission, "lose", "press Main menu"]));
	}

	[Fact]
	public void WinningTheNewestMissionUnlocksTheNextAndAnOlderOneDoesNot()
	{
		Assert.StartsWith("scene 2 Mode 3 timeScale 0 Active False level 2 mission 0", Last([.. Mission, "win", ""]));
		Assert.Null(GameObject.Find("GUIs"));
		// The second win, on mission 1, raises level to 3; replaying mission 0 from the menu
		// leaves it at 3.
		Assert.Contains("level 3 mission 0", Last([.. Mission, "win", "press Next Mission!", "win", "press Main menu", "load 2", "win"]));
	}

	[Fact]
	public void NextMissionStartsTheFollowingMissionNotWon()
	{
		var output = Run([.. Mission, "win", "press More Games", "press Next Mission!", ""]);
		Assert.Contains("OpenURL http://www.games.example/", output);
		Assert.EndsWith("scene 2 Mode 0 timeScale 1 Active True level 2 mission 1 drew", output.Trim());
	}
}
