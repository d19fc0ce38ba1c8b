using System;
using UnityEngine;

/// <summary>
/// Plays the engine's part: starts on the MenuPage scene and takes one command a line from standard
/// input. PlayerPrefs are kept in playerprefs.txt, or the file named by the first argument.
/// </summary>
public static class Program {

	public static void Main (string[] args) {
		string path = args.Length > 0 ? args[0] : "playerprefs.txt";
		PlayerPrefs.Load(path);
		Player.Start();
		string line;
		while ((line = Console.ReadLine()) != null) Console.WriteLine(Player.Do(line));
		PlayerPrefs.Save(path);
	}
}
