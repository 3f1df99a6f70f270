/*
 * Drives the menu scene through Play's commands and checks its labels in both languages, the board
 * each difficulty sets up, the statistics panel's slide and its text built from saved preferences,
 * store links per platform, the white press highlight, and that one globalVariables survives a
 * return from the level.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class MenuTests : Play
{
	/// <summary>
	/// The colour that easytext and statisticsButton return to after a press.
	/// </summary>
	static readonly Color menuColour = new Color(0.96484375f, 0.86328125f, 0.62109375f, 1f);

	[Fact]
	public void MenuOpensWithItsLabelsBannerAndAnalytics()
	{
		// Cleared first, so the NeverSleep asserted below comes from Start.
		Screen.sleepTimeout = 0;
		Start();
		Assert.Equal(new[] { "Statistics", "Easy", "Medium", "Hard" }, new[] { "statisticsButton", "easytext", "mediumtext", "hardtext" }.Select(n => Find<TextMesh>(n).text));
		Assert.Equal("Click here to remove ads\nand to add new extreme level", Find<TextMesh>("buyfulltext").text);
		Assert.Contains("[analytics] screen Menu", Printed);
		Assert.Contains("[ads] SmartBanner banner requested for ad unit '' at the Bottom", Printed);
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		Start("Russian");
		Assert.Equal(new[] { "Статистика", "Легко", "Средне", "Сложно" }, new[] { "statisticsButton", "easytext", "mediumtext", "hardtext" }.Select(n => Find<TextMesh>(n).text));
		Assert.StartsWith("Кликните здесь", Find<TextMesh>("buyfulltext").text);
	}

	/// <summary>
	/// Columns: complexity, maze width and height, field of view, and box scale. Floor scale is
	/// width / 20 and height / 15 × 0.75: medium's 20 by 15 gives (1, 1, 0.75), easy's 12 by 9
	/// gives (0.6, 1, 0.45).
	/// </summary>
	[Theory]
	[InlineData("easytext", 1, 12, 9, 43, 0.75f)]
	[InlineData("mediumtext", 2, 20, 15, 63, 1f)]
	[InlineData("hardtext", 3, 28, 21, 82, 1.2f)]
	public void DifficultyButtonStoresItAndLoadsItsBoard(string button, int complexity, int width, int height, float fieldOfView, float scale)
	{
		Start();
		Run("click " + button);
		Assert.Equal("Level", Application.loadedLevelName);
		Assert.Equal(complexity, Find<globalVariables>("globalVariables").complexity);
		Assert.Equal((width, height), (Main.mazeWidth, Main.mazeHeight));
		Assert.Equal(fieldOfView, Camera.main.fieldOfView);
		Assert.Equal(new Vector3(width / 20f, 1, height / 15f * 0.75f), GameObject.Find("Floor").transform.localScale);
		Assert.Equal(scale, GameObject.Find("MenuBox").transform.localScale.x);
		Assert.Equal(scale, GameObject.Find("WinBox").transform.localScale.z);
	}

	[Fact]
	public void LevelStartedWithoutTheMenuPlaysHard()
	{
		Start();
		// Loading Level before any difficulty button is clicked gives hard's 28 by 21 board.
		Engine.Start("Level");
		Game.Frames(1);
		Assert.Equal((28, 21), (Main.mazeWidth, Main.mazeHeight));
	}

	[Fact]
	public void StatisticsPanelSlidesInAndOutAndEscapeQuits()
	{
		Start();
		PlayerPrefs.SetFloat("Record 1", 12.5f);
		PlayerPrefs.SetInt("Done 1", 3);
		Run("click statisticsButton");
		Assert.Equal("Best time: 12.50 sec", Find<TextMesh>("easyLevelBestText").text);
		Assert.Equal("Number of mazes passed: 3", Find<TextMesh>("totalLevelMazesText").text);
		// Open, the cubes sit at 22.3 and 0.5; closed, at 2.3 and 20.5: each moves by 20.
		Assert.Equal((22.3f, 0.5f), (GameObject.Find("menuCube").transform.position.x, GameObject.Find("statisticsCube").transform.position.x));
		Run("click closeButton");
		Assert.Equal((2.3f, 20.5f), (GameObject.Find("menuCube").transform.position.x, GameObject.Find("statisticsCube").transform.position.x));
		Run("click statisticsButton", "escape");
		Assert.Equal((2.3f, 20.5f), (GameObject.Find("menuCube").transform.position.x, GameObject.Find("statisticsCube").transform.position.x));
		Assert.False(Engine.quit);
		// Escape on the main menu quits: Game.Run returns false and the quit line is printed.
		Assert.False(Game.Run("escape"));
		Assert.Contains("[app] quit", Printed);
	}

	[Fact]
	public void StatisticsShowNoneTimesAndCarriedTotals()
	{
		Start("Russian");
		Run("click statisticsButton");
		Assert.Equal("Лучшее время: Нет", Find<TextMesh>("hardLevelBestText").text);
		Start();
		Run("click statisticsButton");
		Assert.Equal("Best time: None", Find<TextMesh>("easyLevelBestText").text);
		Assert.Equal("Total time spent: 0 s.", Find<TextMesh>("totalLevelTimeText").text);
		PlayerPrefs.SetFloat("Record 2", 0.5f);
		PlayerPrefs.SetFloat("Time 1", 90061);
		PlayerPrefs.SetFloat("Time 2", 2400);
		PlayerPrefs.SetFloat("Time 3", 1800);
		PlayerPrefs.SetInt("Done 1", 2);
		PlayerPrefs.SetInt("Done 3", 5);
		Run("click closeButton", "click statisticsButton");
		// A record of 0.5 prints no digit before the point: ".50 sec".
		Assert.Equal("Best time: .50 sec", Find<TextMesh>("mediumLevelBestText").text);
		// 90061 s is 86400 + 3600 + 60 + 1, one of each unit; 2400 s is 40 m, with zero units left
		// out but a trailing space kept. The total 94261 s is 1 d, then 7861 s = 2 h, 661 s = 11 m
		// and 1 s.
		Assert.Equal("Total time spent: 1 d. 1 h. 1 m. 1 s.", Find<TextMesh>("easyLevelTimeText").text);
		Assert.Equal("Total time spent: 40 m. ", Find<TextMesh>("mediumLevelTimeText").text);
		Assert.Equal("Total time spent: 1 d. 2 h. 11 m. 1 s.", Find<TextMesh>("totalLevelTimeText").text);
		Assert.Equal("Number of mazes passed: 7", Find<TextMesh>("totalLevelMazesText").text);
	}

	[Fact]
	public void BuyFullVersionOpensTheStoreOnPhonesOnly()
	{
		Start(platform: "Android");
		Run("click buyfulltext");
		// A tap is a touch and, as Unity reports it too, a mouse press: the store opens once.
		Assert.Single(Printed.Split('\n'), "[url] market://details?id=com.example.mazegame");
		Start(platform: "IPhonePlayer");
		Run("click buyfulltext");
		Assert.Contains("[url] http://itunes.apple.com/us/app/example-maze-game/id000000000", Printed);
		Start();
		Run("click buyfulltext");
		// Output accumulates across Starts and LinuxPlayer opens no store, so only the Android and
		// iPhone links are counted.
		Assert.Equal(2, Printed.Split("[url]").Length - 1);
	}

	[Fact]
	public void PressedLabelTurnsWhiteAndGetsItsOwnColourBack()
	{
		Start();
		// Each label turns white while pressed and returns to its own colour on release.
		foreach (var (name, colour) in new[] { ("buyfulltext", new Color(0.78515625f, 0.99609375f, 0.98828125f, 1f)), ("statisticsButton", menuColour), ("closeButton", new Color(0.484375f, 0.015625f, 0.015625f, 1f)) }) {
			TextMesh label = Find<TextMesh>(name);
			Vector2 at = Game.ScreenPoint(name);
			Game.Press(at);
			Assert.Equal(Color.white, label.color);
			Game.Release(at);
			Assert.Equal(colour, label.color);
		}
		Start(platform: "Android");
		Vector2 easy = Game.ScreenPoint("easytext");
		Game.Press(easy);
		Assert.Equal(Color.white, Find<TextMesh>("easytext").color);
		// On Android one more frame, with no Release call, restores the menu colour.
		Game.Frames(1);
		Assert.Equal(menuColour, Find<TextMesh>("easytext").color);
	}

	[Fact]
	public void OneGlobalVariablesLivesAcrossSceneLoads()
	{
		Start();
		Run("click mediumtext", "escape", "click exitButton");
		Assert.Equal("menu", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
		globalVariables kept = Assert.Single(Object.FindObjectsOfType(typeof(globalVariables)).Cast<globalVariables>());
		// Back at the menu, time runs again and the single globalVariables still holds medium's 2.
		Assert.Equal(2, kept.complexity);
	}

	[Fact]
	public void PressOverNoLabelOrTheFloorDoesNothing()
	{
		Start();
		Run("tap 5 5");
		// A tap over no label leaves the menu cube at rest.
		Assert.Equal(2.3f, GameObject.Find("menuCube").transform.position.x);
		Run("click easytext", "wait 40", "tap 540 960");
		// A tap at the screen's centre, over the floor, does not pause.
		Assert.False(Main.paused);
		Assert.Equal("Level", Application.loadedLevelName);
	}
}
