// The scenes "menu" and "Level", built as Unity would load them from their scene files: the
// objects, names, components and inspector values that the scripts look up.
using UnityEngine;

/// <summary>
/// Register puts both builders into Engine.scenes. Engine.Load runs a builder and then wakes every
/// object still in Engine.objects, so Awake on any script here runs only after the whole scene,
/// with all its inspector fields, exists.
/// </summary>
public static class Scenes
{
	static readonly Color menuColour = new Color(0.96484375f, 0.86328125f, 0.62109375f, 1f);

	public static void Register()
	{
		// These keys must match the names passed to Engine.Start and Application.LoadLevel. An
		// unknown name makes the dictionary lookup in Engine.Load throw KeyNotFoundException.
		Engine.scenes["menu"] = Menu;
		Engine.scenes["Level"] = Level;
	}

	static void Menu()
	{
		// The camera sits 10 above the ground and looks straight down, so a label's world z
		// becomes its screen y.
		MakeCamera(1.5f, 60).gameObject.AddComponent<MenuScript>();
		Make("globalVariables", null, 0, 0, 0).AddComponent<globalVariables>();
		Make("GoogleAnalytics", null, 0, 0, 0).AddComponent<GoogleAnalytics>();
		// The buttons are children, so their world position is the cube's x 2.3 plus their own
		// local position.
		Transform menu = Make("menuCube", null, 2.3f, 0, 0).transform;
		Button<statisticsButtonScript>("statisticsButton", menu, 0, 3, "Statistics", menuColour);
		Button<easyButtonScript>("easytext", menu, 0, 1.5f, "Easy", menuColour);
		Button<mediumButtonScript>("mediumtext", menu, 0, 0, "Medium", menuColour);
		Button<hardButtonScipt>("hardtext", menu, 0, -1.5f, "Hard", menuColour);
		Button<fullButtonScript>("buyfulltext", menu, 0, -3, "Full version", new Color(0.78515625f, 0.99609375f, 0.98828125f, 1f));
		Transform statistics = Make("statisticsCube", null, 20.5f, 0, 0).transform;
		float z = 4.5f;
		// Four levels times four rows, less totalLevelBestText, make 15 empty labels. With z
		// falling 0.5 each time from 4.5, they end with z at -3, and Close goes at -3.5.
		foreach (string level in new[] { "easy", "medium", "hard", "total" })
			foreach (string row in new[] { "Text", "BestText", "TimeText", "MazesText" })
				if (level != "total" || row != "BestText") {
					Text(level + "Level" + row, statistics, 0, z, "", menuColour);
					z -= 0.5f;
				}
		Button<closeScript>("closeButton", statistics, 0, z - 0.5f, "Close", new Color(0.484375f, 0.015625f, 0.015625f, 1f));
	}

	static void Level()
	{
		MainScript main = MakeCamera(0, 63).gameObject.AddComponent<MainScript>();
		GameObject floor = Make("Floor", null, 0, -0.05f, 0);
		floor.AddComponent<MeshRenderer>();
		// The floor's box spans y -0.1 to 0, so its top is the ground the 0.2 ball rests on.
		floor.AddComponent<Collider>().size = new Vector3(10, 0.1f, 10);
		Transform pause = Make("MenuBox", null, 30, 1, 0).transform;
		Button<continueButtonScript>("continueButton", pause, 0, 0.5f, "Continue", menuColour);
		Button<exitButtonScript>("exitButton", pause, 0, -0.5f, "Exit", menuColour);
		// The field is set before waking, so MainScript's Awake already sees it.
		main.WinBox = Make("WinBox", null, 30, 1, 0).transform;
		Text("youdiditText", main.WinBox, 0, 1.5f, "You did it!", menuColour).gameObject.AddComponent<AudioSource>();
		Text("timeText", main.WinBox, -0.6f, 0.7f, "Time:", menuColour);
		Text("timeWinText", main.WinBox, 0.6f, 0.7f, "", menuColour);
		Button<continueButton2Script>("continueButton2", main.WinBox, 0, -0.3f, "Continue", menuColour);
		Button<exitButton2Script>("exitButton2", main.WinBox, 0, -1.1f, "Exit", menuColour);
		GameObject stamp = Make("recordSprite", main.WinBox, 1.5f, 0, 1.5f);
		stamp.AddComponent<SpriteRenderer>();
		stamp.AddComponent<AudioSource>();
		Make("timetext1", null, 0, 0, 0).AddComponent<GUIText>();
		Make("timetext2", null, 0, 0, 0).AddComponent<GUIText>();
		Make("GoogleAnalytics", null, 0, 0, 0).AddComponent<GoogleAnalytics>();
		// Prefab takes the brick out of Engine.objects, so it is never woken or found by tag. Its
		// Instantiate clones keep the "walls" tag, and Maze reads those clones.
		main.brickVertical = Brick("brickVertical", 0.1f, 0.5f);
		main.brickHorizontal = Brick("brickHorizontal", 0.6f, 0.1f);
		// GetField finds only public fields. If MainScript lacks one of ball1 to ball8, it returns
		// null and SetValue throws.
		for (int n = 1; n <= 8; n++)
			typeof(MainScript).GetField("ball" + n).SetValue(main, Ball("ball" + n));
		for (int n = 1; n <= 3; n++) {
			typeof(MainScript).GetField("floormat" + n).SetValue(main, new Material { name = "floor" + n });
			typeof(MainScript).GetField("wallmat" + n).SetValue(main, new Material { name = "wall" + n });
		}
		// This is the only trigger collider in the level, and Maze.Draw takes the first trigger it
		// finds as the exit.
		GameObject exit = Make("exit", null, 0, 0, 0);
		Collider gate = exit.AddComponent<Collider>();
		gate.size = new Vector3(0.3f, 0.4f, 0.3f);
		gate.isTrigger = true;
		main.exitObject = Engine.Prefab(exit).transform;
	}

	/// <summary>A wall piece: cells are 0.5 apart, and pieces meet at the corners.</summary>
	static Transform Brick(string name, float width, float depth)
	{
		GameObject brick = Make(name, null, 0, 0, 0);
		brick.tag = "walls";
		brick.AddComponent<MeshRenderer>();
		// The box is width by 0.4 by depth. A vertical piece is 0.1 by 0.5, and a horizontal one
		// is 0.6 by 0.1.
		brick.AddComponent<Collider>().size = new Vector3(width, 0.4f, depth);
		return Engine.Prefab(brick).transform;
	}

	/// <summary>A ball 0.2 across, so that it rests at y 0.1 on the floor.</summary>
	static Transform Ball(string name)
	{
		GameObject ball = Make(name, null, 0, 0, 0);
		ball.AddComponent<Rigidbody>();
		ball.AddComponent<Collider>().size = new Vector3(0.2f, 0.2f, 0.2f);
		ball.AddComponent<AudioSource>();
		MoveScript move = ball.AddComponent<MoveScript>();
		move.speed = 500;
		move.bounceClip = new AudioClip { name = "bounce" };
		// Prefab also removes the light child, so the child stays out of the scene but is cloned
		// with each ball.
		GameObject light = Make("spherelight", ball.transform, 0, 0, 0);
		light.AddComponent<AudioSource>();
		light.AddComponent<rollingsoundScript>();
		return Engine.Prefab(ball).transform;
	}

	static Camera MakeCamera(float x, float fieldOfView)
	{
		GameObject eye = Make("Main Camera", null, x, 10, 0);
		// Camera.main searches for this tag, so Game's screen points depend on it.
		eye.tag = "MainCamera";
		Camera camera = eye.AddComponent<Camera>();
		camera.fieldOfView = fieldOfView;
		return camera;
	}

	static GameObject Make(string name, Transform parent, float x, float y, float z)
	{
		GameObject g = new GameObject(name);
		// The parent is set before localPosition, so the coordinates count from the parent. A null
		// parent makes them world coordinates.
		g.transform.parent = parent;
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}

	static TextMesh Text(string name, Transform parent, float x, float z, string text, Color colour)
	{
		// The label lies on the ground plane at height 0, and its z decides how high it shows on
		// the screen.
		TextMesh mesh = Make(name, parent, x, 0, z).AddComponent<TextMesh>();
		mesh.text = text;
		mesh.color = colour;
		return mesh;
	}

	/// <summary>A label that can be pressed: its text, a box to hit and its script.</summary>
	static void Button<T>(string name, Transform parent, float x, float z, string text, Color colour) where T : Component, new()
	{
		TextMesh mesh = Text(name, parent, x, z, text, colour);
		// This is a 3 by 0.4 box on the ground, centred on the label.
		mesh.gameObject.AddComponent<Collider>().size = new Vector3(3, 0.1f, 0.4f);
		// The script comes after the TextMesh and Collider, so its GetComponent calls find both.
		mesh.gameObject.AddComponent<T>();
	}
}
