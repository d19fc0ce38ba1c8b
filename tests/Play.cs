using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts as a new run does: cleared PlayerPrefs, time at normal speed, a 1280x720 screen,
/// an unpaid store, and a scene load. It drives the example's steps and reads what they print.
/// </summary>
public abstract class Play {
	readonly StringWriter log = new StringWriter();

	protected Play () {
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		Screen.width = 1280;
		MenuPage.islevelcomplete = false;
		GoogleIAB.answerPaid = false;
		GoogleIAB.owned.Clear();
		Console.SetOut(log);
	}

	// The menu, with its pages' buttons in.
	protected static void Menu () {
		Player.Start();
		Player.Wait(3);
	}

	// From the menu's level select to the train page of a level.
	protected static void TrainPage (string level) {
		Click("PlayBtn");
		Player.Wait(2.5f);
		Click(level);
		Player.Wait(2.5f);
	}

	protected static void Level (int n) {
		Player.Start();
		Engine.Load("LEVEL" + n);
		Engine.Frame();
	}

	protected static void Click (string name) {
		Assert.StartsWith("clicked", Player.Click(name));
	}

	protected static GameObject Get (string name) {
		return Engine.objects.First(o => o.name == name);
	}

	protected static Vector3 At (string name) {
		return Get(name).transform.position;
	}

	protected static float Alpha (string name) {
		return Player.Alpha(Get(name)).Value;
	}

	protected int Said (string text, string end = "") {
		return log.ToString().Split('\n').Count(line => line.Contains(text) && line.TrimEnd().EndsWith(end));
	}

	protected static void Complete (int n, float after) {
		Level(n);
		Finish(after);
	}

	// Drives the level to its finish after some seconds, and on to the results.
	protected static void Finish (float after) {
		Player.Wait(after);
		for (int i = 0; i < Leveltarget.mee.count; i++) Player.Enter("Finish");
		Player.Wait(10.6f);
		Click("LcContinue");
		Player.Wait(2.5f);
	}
}
