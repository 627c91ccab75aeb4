// Test helper: a new game with its own PlayerPrefs file, driven through the host's own command handling.
using System.IO;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
	/// <summary>Starts the game at the main menu, with no bus type chosen yet as on a launch; each prefs entry
	/// "key=value" is saved before the start.</summary>
	public static string Start(params string[] prefs)
	{
		string path = Path.GetTempFileName();
		File.WriteAllLines(path, prefs);
		Constants.vehicleType = 0;
		return Capture(() => Program.Start(path));
	}

	/// <summary>Runs the commands, one a line, and returns what the game printed, standard error included.</summary>
	public static string Run(params string[] commands)
	{
		return Capture(() =>
		{
			foreach (string command in commands)
				Program.Run(command);
		});
	}

	/// <summary>From the main menu to the level of that number, on the bus skin the shop restores, with the steering
	/// control (Steering, Buttons or Tilt) chosen on the controls screen when one is given.</summary>
	public static string ToLevel(int level, string steering = null)
	{
		return Run("send MainMenu PlayBtnClicked", "send PaintShop Play", steering == null ? "" : "send ControlsSelection " + steering,
			"send ControlsSelection Play", "send ModeSelection Next",
			"send LevelSelection SelectLevel " + level, "send LevelSelection Next");
	}

	public static GameObject Find(string name) { return GameObject.Find(name); }

	static string Capture(System.Action action)
	{
		TextWriter output = System.Console.Out, error = System.Console.Error;
		StringWriter text = new StringWriter();
		System.Console.SetOut(text);
		System.Console.SetError(text);
		try { action(); }
		finally
		{
			System.Console.SetOut(output);
			System.Console.SetError(error);
		}
		return text.ToString();
	}
}
