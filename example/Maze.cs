// Reads the built maze back from the scene, from where its walls stand, and draws it as text
// with the ball and the exit.
using System;
using System.Linq;
using System.Text;
using UnityEngine;
using Object = UnityEngine.Object;

public class Maze
{
	public readonly int width, height;
	/// <summary>right[i, j + 1]: a wall right of cell (i, j); column -1 is the left border.</summary>
	public readonly bool[,] right;
	/// <summary>below[i + 1, j]: a wall under cell (i, j); row -1 is the top border.</summary>
	public readonly bool[,] below;

	public Maze(MainScript main)
	{
		width = main.mazeWidth;
		height = main.mazeHeight;
		right = new bool[height, width + 1];
		below = new bool[height + 1, width];
		foreach (GameObject wall in GameObject.FindGameObjectsWithTag("walls")) {
			Vector3 p = wall.transform.position;
			if (wall.name.StartsWith("brickVertical"))
				right[Round(height / 4f - 0.25f - p.z), Round(p.x + width / 4f - 0.45f) + 1] = true;
			else
				below[Round(height / 4f - 0.45f - p.z) + 1, Round(p.x + width / 4f - 0.2f)] = true;
		}
	}

	static int Round(float halves) => (int)Math.Round(halves * 2);

	/// <summary>The cell (row, column) that a point lies in.</summary>
	public (int, int) CellOf(Vector3 p) => (Mathf.FloorToInt((height / 4f + 0.05f - p.z) * 2), Mathf.FloorToInt((p.x + width / 4f + 0.05f) * 2));

	public string Draw()
	{
		Vector3? ball = Object.FindObjectsOfType(typeof(MoveScript)).Select(m => (Vector3?)((MoveScript)m).transform.position).FirstOrDefault();
		Vector3? exit = Object.FindObjectsOfType(typeof(Collider)).Cast<Collider>().Where(c => c.isTrigger).Select(c => (Vector3?)c.transform.position).FirstOrDefault();
		StringBuilder text = new StringBuilder($"maze {width}x{height}: () ball, [] exit\n");
		for (int i = -1; i < height; i++) {
			if (i >= 0) {
				text.Append(right[i, 0] ? '|' : ' ');
				for (int j = 0; j < width; j++)
					text.Append(ball != null && CellOf(ball.Value) == (i, j) ? "()" : exit != null && CellOf(exit.Value) == (i, j) ? "[]" : "  ").Append(right[i, j + 1] ? '|' : ' ');
				text.Append('\n');
			}
			text.Append('+');
			for (int j = 0; j < width; j++)
				text.Append(below[i + 1, j] ? "--+" : "  +");
			text.Append('\n');
		}
		return text.ToString();
	}
}
