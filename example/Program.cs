// Starts the game on the engine stand-in and reads commands from standard input, one a line.
using System;

static class Program
{
	static int Main(string[] args)
	{
		string language = "English", platform = "LinuxPlayer", prefs = "playerprefs.txt";
		int? seed = null;
		for (int i = 0; i < args.Length; i += 2) {
			string value = i + 1 < args.Length ? args[i + 1] : null;
			switch (value == null ? "" : args[i]) {
				case "--lang":
					language = value;
					break;
				case "--platform":
					platform = value;
					break;
				case "--seed":
					if (!int.TryParse(value, out int number))
						return Usage();
					seed = number;
					break;
				case "--prefs":
					prefs = value;
					break;
				default:
					return Usage();
			}
		}
		try {
			Game.Start(language, platform, seed, prefs);
		} catch (ArgumentException) {
			return Usage();
		}
		Console.WriteLine(Game.Commands);
		string line;
		while ((line = Console.ReadLine()) != null) {
			try {
				if (!Game.Run(line))
					break;
			} catch (Exception e) {
				// As Unity's console does, a script's exception is shown and the game goes on.
				Console.WriteLine("[error] " + e.GetType().Name + ": " + e.Message);
			}
		}
		return 0;
	}

	static int Usage()
	{
		Console.WriteLine("options: --lang English|Russian, --platform LinuxPlayer|Android|IPhonePlayer, --seed N, --prefs FILE");
		return 2;
	}
}
