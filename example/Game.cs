// The host's part: starts the game on the engine stand-in, turns typed commands into input and
// frames, and says what the screen shows.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

public static class Game
{
	public const string Commands = "commands: click NAME, tap X Y, escape, tilt X Y, wait N, show, quit";

	public static void Start(string language, string platform, int? seed, string prefsFile)
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Application.systemLanguage = Enum.Parse<SystemLanguage>(language);
		Application.platform = Enum.Parse<RuntimePlatform>(platform);
		if (seed != null)
			Random.seed = seed.Value;
		Input.acceleration = Vector3.zero;
		PlayerPrefs.Open(prefsFile);
		Scenes.Register();
		Engine.Start("menu");
		Engine.Frame();
	}

	/// <summary>Runs one typed command; false once the game is over.</summary>
	public static bool Run(string line)
	{
		string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (word.FirstOrDefault()) {
			case null:
				break;
			case "click":
				Click(word[1]);
				break;
			case "tap":
				Tap(new Vector2(float.Parse(word[1]), float.Parse(word[2])));
				break;
			case "escape":
				// The key's frame, then a frame of the screen after it.
				Input.escape = true;
				Frames(2);
				break;
			case "tilt":
				Input.acceleration = new Vector3(float.Parse(word[1]), float.Parse(word[2]), 0);
				break;
			case "wait":
				Frames(int.Parse(word[1]));
				break;
			case "show":
				Console.Write(Show());
				break;
			case "quit":
				return false;
			default:
				Console.WriteLine(Commands);
				break;
		}
		return !Engine.quit;
	}

	/// <summary>Frames until the count is done or the game quits.</summary>
	public static void Frames(int count)
	{
		for (int i = 0; i < count && !Engine.quit; i++)
			Engine.Frame();
	}

	static bool Phone => Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer;

	/// <summary>A frame with the finger going down, on a phone, or the mouse button elsewhere.</summary>
	public static void Press(Vector2 at) => Pointer(at, TouchPhase.Began);

	public static void Release(Vector2 at) => Pointer(at, TouchPhase.Ended);

	static void Pointer(Vector2 at, TouchPhase phase)
	{
		Input.mousePosition = at;
		if (Phone)
			Input.touches = new[] { new Touch { phase = phase, position = at } };
		else {
			Input.mouseDown = phase == TouchPhase.Began;
			Input.mouseUp = phase == TouchPhase.Ended;
		}
		Frames(1);
	}

	/// <summary>Press and release at a screen point, then a frame of the screen after it.</summary>
	static void Tap(Vector2 at)
	{
		Press(at);
		Release(at);
		Frames(1);
	}

	static void Click(string name)
	{
		Vector3 at = GameObject.Find(name) ? ScreenPoint(name) : new Vector3(-1, -1, 0);
		if (OnScreen(at))
			Tap(at);
		else
			Console.WriteLine(name + " is not on the screen");
	}

	public static Vector3 ScreenPoint(string name) => Camera.main.WorldToScreenPoint(GameObject.Find(name).transform.position);

	static bool OnScreen(Vector3 at) => at.z > 0 && at.x >= 0 && at.x <= Screen.width && at.y >= 0 && at.y <= Screen.height;

	/// <summary>The labels on the screen, top to bottom, the GUI texts and shown sprites, and the maze in a level.</summary>
	public static string Show()
	{
		Camera camera = Camera.main;
		StringBuilder text = new StringBuilder();
		var labels = Object.FindObjectsOfType(typeof(TextMesh)).Cast<TextMesh>()
			.Select(t => (t, at: camera.WorldToScreenPoint(t.transform.position)))
			.Where(s => s.t.text != "" && OnScreen(s.at))
			.OrderByDescending(s => s.at.y).ThenBy(s => s.at.x);
		foreach (var (label, at) in labels)
			text.AppendLine(label.gameObject.name + ": " + label.text.Replace('\n', ' '));
		foreach (GUIText gui in Object.FindObjectsOfType(typeof(GUIText)))
			text.AppendLine(gui.gameObject.name + ": " + gui.text);
		foreach (SpriteRenderer sprite in Object.FindObjectsOfType(typeof(SpriteRenderer)))
			if (sprite.enabled && OnScreen(camera.WorldToScreenPoint(sprite.transform.position)))
				text.AppendLine(sprite.gameObject.name + ": shown");
		MainScript main = camera.GetComponent<MainScript>();
		if (main)
			text.Append(new Maze(main).Draw());
		return text.ToString();
	}
}
