using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is static, so tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Launches the start's scene with its own PlayerPrefs file and returns what a person would read:
/// the lines printed and the screen after each command.
/// </summary>
public sealed class Session : IDisposable {
	public readonly string prefs = Path.GetTempFileName ();
	readonly TextWriter console = Console.Out;
	readonly StringWriter output = new StringWriter ();
	Player player;

	public Session () {
		Console.SetOut (output);
	}

	public string Launch (bool offline = false, string popupUrl = "") {
		player = Player.Launch (prefs, offline, popupUrl);
		return Take () + player.Screen ();
	}

	public string Do (params string[] commands) {
		foreach (string command in commands) {
			Console.WriteLine (player.Command (command));
			Console.WriteLine (player.Screen ());
		}
		return Take ();
	}

	string Take () {
		string text = output.ToString ();
		output.GetStringBuilder ().Clear ();
		return text;
	}

	/// <summary>The current word, from the answer label that the round fills at once.</summary>
	public string Word {
		get { return Text ("wordIndicatorGameOver"); }
	}

	/// <summary>Taps every letter of the word once, which wins the round.</summary>
	public string Win () {
		return Do (Word.Distinct ().Select (c => "tap " + c).ToArray ());
	}

	/// <summary>Taps nine letters that the word does not hold, which loses the round.</summary>
	public string Lose () {
		return Do ("ABCDEFGHIJKLMNOPQRSTUVWXYZ".Except (Word).Take (9).Select (c => "tap " + c).ToArray ());
	}

	public static string Text (string name) {
		return GameObject.All ().First (g => g.name == name).GetComponent<UnityEngine.UI.Text> ().text;
	}

	public void Dispose () {
		Console.SetOut (console);
		File.Delete (prefs);
	}
}
