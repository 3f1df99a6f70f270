/*
 * Plays the level scene through Play's commands and checks it through scene lookups, the Maze
 * helper and printed lines: setup, a perfect maze per difficulty, ball physics and tilt, the
 * timer, finishing and records, pausing, and leaving. Each frame is 0.02 s, so frame counts
 * convert straight to seconds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : Play
{
	[Fact]
	public void LevelSetsUpLabelsMaterialsBallAndExit()
	{
		Start("Russian");
		Run("click easytext");
		Assert.Equal(new[] { "Далее", "Далее", "Выход", "Выход", "Вы вышли!", "Время:" }, new[] { "continueButton", "continueButton2", "exitButton", "exitButton2", "youdiditText", "timeText" }.Select(n => Find<TextMesh>(n).text));
		string floor = Find<MeshRenderer>("Floor").material.name;
		Assert.Matches("^floor[123]$", floor);
		// floor[5] is the digit after "floor", so a floor2 floor requires wall2 on every wall
		// tagged walls.
		Assert.All(GameObject.FindGameObjectsWithTag("walls"), w => Assert.Equal("wall" + floor[5], w.GetComponent<MeshRenderer>().material.name));
		Assert.Matches(@"^ball[1-8]\(Clone\)$", Ball.gameObject.name);
		Maze maze = new Maze(Main);
		// The exit's second coordinate, 11, is one below easy's mazeWidth of 12.
		Assert.Equal((0, 0), maze.CellOf(Ball.position));
		Assert.Equal(11, maze.CellOf(GameObject.Find("exit(Clone)").transform.position).Item2);
	}

	[Fact]
	public void MazesAreBuiltPerfectAtEveryDifficulty()
	{
		foreach (string button in new[] { "easytext", "mediumtext", "hardtext" })
			for (int seed = 1; seed <= 4; seed++) {
				Start(seed: seed);
				Run("click " + button);
				Maze m = new Maze(Main);
				int w = m.width, h = m.height;
				// As the neighbour checks below show, right[i, j] is a cell's left wall and
				// below[i, j] its top wall; these lines require all four borders closed, which
				// also keeps the search inside the arrays.
				Assert.All(Enumerable.Range(0, h), i => Assert.True(m.right[i, 0] && m.right[i, w]));
				Assert.All(Enumerable.Range(0, w), j => Assert.True(m.below[0, j] && m.below[h, j]));
				// A tree: every cell reached from the first, through one passage fewer than cells.
				int passages = 0;
				var reached = new HashSet<(int, int)> { (0, 0) };
				var next = new Queue<(int, int)>(reached);
				while (next.Count > 0) {
					var (i, j) = next.Dequeue();
					// Each passage is counted once from each of its two cells, hence passages / 2
					// below.
					var open = new[] { (i, j + 1, !m.right[i, j + 1]), (i, j - 1, !m.right[i, j]), (i + 1, j, !m.below[i + 1, j]), (i - 1, j, !m.below[i, j]) };
					foreach (var (a, b, free) in open.Where(o => o.Item3)) {
						passages++;
						if (reached.Add((a, b)))
							next.Enqueue((a, b));
					}
				}
				Assert.Equal(w * h, reached.Count);
				// Easy's 12 by 9 board, for example, needs all 108 cells reached through exactly
				// 107 passages.
				Assert.Equal(w * h - 1, passages / 2);
			}
	}

	[Fact]
	public void BallLandsWithABounceRollsAgainstWallsAndFallsSilentWhenPaused()
	{
		Start();
		Run("click easytext", "wait 40");
		Assert.Matches(@"\[sound\] bounce from ball\d\(Clone\) at volume 0\.5\d", Printed);
		Assert.True(Ball.position.y < 0.21f);
		Run("tilt -1 0", "wait 3");
		AudioSource rolling = Find<AudioSource>("spherelight");
		Assert.True(Ball.rigidbody.velocity.x < 0);
		// The rolling volume must equal the ball's x speed divided by 8.
		Assert.Equal(-Ball.rigidbody.velocity.x / 8, rolling.volume, 0.05f);
		Run("wait 30");
		// Physics.Step zeroes the velocity pushed into a solid box, so against the wall x speed is
		// exactly 0, at -3 + 0.1 = -2.9.
		Assert.Equal(0, Ball.rigidbody.velocity.x);
		Assert.Equal(-12 / 4f + 0.1f, Ball.position.x, 0.001f);
		Run("tilt 0 0", "escape");
		Assert.Equal(0, rolling.volume);
	}

	[Fact]
	public void TiltPushesOnlyOnTheFloorAndBelowSpeedEight()
	{
		Start();
		Run("click easytext", "wait 40", "tilt 1 0");
		// At y 0.1 with no rise the tilt pushes the ball along x; rising at 9, or sitting at y
		// 0.3, it does not.
		foreach (var (y, rise, pushed) in new[] { (0.1f, 0f, true), (0.1f, 9f, false), (0.3f, 0f, false) }) {
			Ball.position = new Vector3(-12 / 4f + 0.2f, y, 9 / 4f - 0.2f);
			Ball.rigidbody.velocity = new Vector3(0, rise, 0);
			Game.Frames(1);
			Assert.Equal(pushed, Ball.rigidbody.velocity.x > 0);
		}
	}

	[Fact]
	public void TimerShowsSecondsAndHundredthsOnBothTexts()
	{
		Start();
		Run("click easytext", "wait 60");
		// 60 frames are 1.2 s; both timer texts must agree.
		Assert.Matches(@"^Time: 1\.2\d$", Find<GUIText>("timetext1").text);
		Assert.Equal(Find<GUIText>("timetext1").text, Find<GUIText>("timetext2").text);
		Start("Russian");
		Run("click easytext", "wait 9");
		Assert.Matches(@"^Время: 0\.\d\d$", Find<GUIText>("timetext2").text);
	}

	[Fact]
	public void FinishShowsTheWinBoxSavesAndStampsANewRecord()
	{
		Start();
		Run("click easytext", "wait 30");
		Finish();
		float time = Main.time1;
		Assert.True(Main.paused);
		Assert.Equal(0, GameObject.Find("WinBox").transform.position.x);
		// Whole seconds, two-digit hundredths, then " sec": a time of 1.25 gives "1.25 sec".
		Assert.Equal(Mathf.FloorToInt(time) + "." + Mathf.FloorToInt((time - Mathf.FloorToInt(time)) * 100).ToString("00") + " sec", Find<TextMesh>("timeWinText").text);
		Assert.Equal((time, time, 1), (PlayerPrefs.GetFloat("Record 1"), PlayerPrefs.GetFloat("Time 1"), PlayerPrefs.GetInt("Done 1")));
		Assert.Contains("[sound] youdiditText plays", Printed);
		Run("wait 45");
		Assert.False(Find<SpriteRenderer>("recordSprite").enabled);
		Run("wait 10");
		// The record stamp is hidden 45 frames after Finish (0.9 s) and shown by 55 frames (1.1
		// s), with its sound.
		Assert.True(Find<SpriteRenderer>("recordSprite").enabled);
		Assert.Contains("[sound] recordSprite plays", Printed);
	}

	[Fact]
	public void SlowerFinishKeepsTheRecordAndAddsUp()
	{
		Start("Russian");
		PlayerPrefs.SetFloat("Record 1", 0.25f);
		PlayerPrefs.SetFloat("Time 1", 10);
		PlayerPrefs.SetInt("Done 1", 4);
		Run("click easytext", "wait 30");
		Finish();
		Run("wait 60");
		Assert.EndsWith(" сек.", Find<TextMesh>("timeWinText").text);
		// The 0.25 record beats this 30-frame finish and stays; total time adds up and the count
		// goes from 4 to 5.
		Assert.Equal((0.25f, 10 + Main.time1, 5), (PlayerPrefs.GetFloat("Record 1"), PlayerPrefs.GetFloat("Time 1"), PlayerPrefs.GetInt("Done 1")));
		Assert.False(Find<SpriteRenderer>("recordSprite").enabled);
	}

	[Fact]
	public void PauseStopsTimeAndContinueOrEscapeResumes()
	{
		Start();
		Run("click easytext", "wait 5", "tap 1000 1800");
		Assert.True(Main.paused);
		// Paused: MenuBox at x 0 and timeScale 0; resuming puts them back at 30 and 1.
		Assert.Equal((0f, 0f), (GameObject.Find("MenuBox").transform.position.x, Time.timeScale));
		float time = Main.time1;
		Run("wait 10");
		Assert.Equal(time, Main.time1);
		Run("click continueButton");
		Assert.Equal((false, 30f, 1f), (Main.paused, GameObject.Find("MenuBox").transform.position.x, Time.timeScale));
		Run("escape");
		Assert.Equal((true, 0f), (Main.paused, GameObject.Find("MenuBox").transform.position.x));
		Run("escape");
		Assert.Equal((false, 30f), (Main.paused, GameObject.Find("MenuBox").transform.position.x));
		Assert.DoesNotContain("interstitial", Printed);
	}

	[Fact]
	public void ExitLeavesForTheMenuFromThePauseAndWinBoxes()
	{
		Start();
		Run("click easytext", "escape", "click exitButton");
		Assert.Equal("menu", Application.loadedLevelName);
		Run("click easytext");
		Finish();
		Run("click exitButton2");
		Assert.Equal("menu", Application.loadedLevelName);
		Run("click easytext");
		Finish();
		Run("escape");
		Assert.Equal("menu", Application.loadedLevelName);
		// Menu is logged at start and after each of the three exits; the exit event once per exit.
		Assert.Equal(4, Printed.Split("[analytics] screen Menu").Length - 1);
		Assert.Equal(3, Printed.Split("[analytics] event Exit to menu").Length - 1);
	}

	[Fact]
	public void ContinueOnTheWinBoxPlaysANewMazeAtTheSameDifficulty()
	{
		Start();
		Run("click easytext");
		string first = new Maze(Main).Draw();
		Finish();
		Run("click continueButton2");
		Assert.Equal("Level", Application.loadedLevelName);
		Assert.Contains("[analytics] event Continue to next level", Printed);
		Assert.Equal((12, false), (Main.mazeWidth, Main.stopGame));
		Assert.True(Main.time1 < 0.05f);
		Assert.NotEqual(first, new Maze(Main).Draw());
	}
}
