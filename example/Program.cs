/*
 * Reads commands from standard input until it ends, drives the engine through Host with each valid
 * one, then prints the drawn controls and the recorded events. The record is cleared after each
 * command, and Main returns once it holds a "quit" entry.
 */
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Runs the game: builds the scene, then runs frames of the engine on typed commands, one a line, and
/// prints the screen and what happened after each one.
/// </summary>
public static class Program {
	private const string Usage = "commands: click X Y | wait SECONDS | drag DY | escape";

	public static void Main () {
		QuizScene.Start();
		Console.WriteLine(Usage);
		string line;
		while ((line = Console.ReadLine()) != null) {
			// An invalid line prints the usage and nothing else.
			if (!Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries))) {
				Console.WriteLine(Usage);
				continue;
			}
			Console.WriteLine("-- " + line.Trim());
			foreach (Control control in Host.screen) {
				Console.WriteLine(control);
			}
			foreach (string happened in Host.record) {
				Console.WriteLine("> " + happened);
			}
			if (Host.record.Contains("quit")) {
				return;
			}
			Host.record.Clear();
		}
	}

	private static bool Run (string[] words) {
		float a = 0, b = 0;
		switch (words.Length > 0 ? words[0] : "") {
			case "click" when words.Length == 3 && Number(words[1], out a) && Number(words[2], out b):
				Host.Click(a, b);
				break;
			// Negative seconds fail the guard and fall to default. Wait returns here without
			// calling Frame.
			case "wait" when words.Length == 2 && Number(words[1], out a) && a >= 0:
				Host.Wait(a);
				return true;
			case "drag" when words.Length == 2 && Number(words[1], out a):
				Host.Drag(a);
				break;
			case "escape" when words.Length == 1:
				Host.Press(KeyCode.Escape);
				break;
			default:
				return false;
		}
		Host.Frame();
		return true;
	}

	private static bool Number (string word, out float value) {
		// The invariant culture parses "0.5" on any locale and rejects "0,5".
		return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
	}
}
