using System;
using System.IO;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the example does, with a preferences file of its own, and keeps what it
/// prints; commands go through the example's own input.
/// </summary>
public abstract class Play : IDisposable
{
	readonly StringWriter output = new StringWriter();
	readonly string prefs = Path.GetTempFileName();

	protected void Start(string language = "English", string platform = "LinuxPlayer", int seed = 7)
	{
		Console.SetOut(output);
		Game.Start(language, platform, seed, prefs);
	}

	protected string Printed => output.ToString();

	protected static void Run(params string[] commands)
	{
		foreach (string command in commands)
			Game.Run(command);
	}

	protected static T Find<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

	protected static MainScript Main => Camera.main.GetComponent<MainScript>();

	protected static Transform Ball => ((MoveScript)Object.FindObjectsOfType(typeof(MoveScript))[0]).transform;

	/// <summary>Sets the ball down on the exit; the next physics step sends the trigger.</summary>
	protected static void Finish()
	{
		Vector3 exit = GameObject.Find("exit(Clone)").transform.position;
		Ball.position = new Vector3(exit.x, 0.1f, exit.z);
		Game.Frames(2);
	}

	public void Dispose() => File.Delete(prefs);
}
