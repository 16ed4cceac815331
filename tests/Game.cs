using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

// Plays the game as the README starts it, on typed commands, with a prefs file of its own.
public static class Game {

	/// <summary>
	/// Each run gets its own temp prefs file, so runs never share a save.
	/// </summary>
	public static string Prefs(string saved) {
		string path = Path.GetTempFileName();
		File.WriteAllText(path, saved);
		return path;
	}

	public static string Run(string prefs, params string[] commands) {
		ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(System.AppContext.BaseDirectory, "Player.dll"));
		start.RedirectStandardInput = true;
		start.RedirectStandardOutput = true;
		start.Environment["PLAYERPREFS"] = prefs;
		using (Process game = Process.Start(start)) {
			// All commands are sent at once and input is closed, so the player ends after the last
			// command.
			game.StandardInput.Write(string.Join("\n", commands) + "\n");
			game.StandardInput.Close();
			string output = game.StandardOutput.ReadToEnd();
			game.WaitForExit();
			return output;
		}
	}

	// What each look printed: it starts with the object "Main".
	public static string[] Looks(string output) {
		// The leading newline lets the first look split like the others; Skip(1) drops any output
		// before it.
		return ("\n" + output).Split("\nMain (").Skip(1).ToArray();
	}

	public static string Line(string look, string name) {
		return look.Split('\n').FirstOrDefault(line => line.StartsWith(name + " "));
	}

	public static float[] Numbers(string line) {
		return Regex.Matches(line, @"-?\d+(\.\d+)?").Select(number => float.Parse(number.Value, CultureInfo.InvariantCulture)).ToArray();
	}
}
