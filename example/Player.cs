using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The player's steps, each answered with a line of what it did. Frames run at 60 to a second of
/// unscaled time on a 1280x720 screen.
/// </summary>
public static class Player {

	// Registers the scenes, loads MenuPage and runs its first frame.
	public static void Start () {
		Scenes.Register();
		Engine.Load("MenuPage");
		Engine.Frame();
	}

	// The mouse goes down where NAME is seen: the centre of its GUITexture, else its position through the camera.
	public static string Click (string name) {
		GameObject o = GameObject.Find(name);
		if (o == null) return name + " is not there";
		Vector3 p = o.guiTexture != null ? Centre(o.guiTexture.GetScreenRect()) : Camera.main.WorldToScreenPoint(o.transform.position);
		if (p.x <= 0 || p.x >= Screen.width || p.y <= 0 || p.y >= Screen.height) return name + " is off screen";
		return "clicked " + name + " " + Tap(p.x, p.y);
	}

	static Vector3 Centre (Rect r) {
		return new Vector3(r.x + r.width / 2, r.y + r.height / 2, 0);
	}

	// X and Y in pixels from the bottom left.
	public static string Tap (float x, float y) {
		Engine.Press(new Vector3(x, y, 0));
		return string.Format(CultureInfo.InvariantCulture, "at {0:0.#}, {1:0.#}", x, y);
	}

	public static string Wait (float seconds) {
		for (int i = 0; i < Math.Round(seconds / Engine.step); i++) Engine.Frame();
		return "waited " + seconds.ToString(CultureInfo.InvariantCulture) + " s";
	}

	public static string Enter (string tag) {
		GameObject trigger = GameObject.FindWithTag(tag);
		if (trigger == null) return "no trigger tagged " + tag;
		return Touch("OnTriggerEnter", trigger.GetComponent<Collider>(), "the train entered " + tag);
	}

	public static string Crash () {
		return Touch("OnCollisionEnter", new Collision(), "the train crashed");
	}

	// The physics message reaches the train (tag Playerbody), then a frame runs.
	static string Touch (string message, object with, string done) {
		GameObject train = GameObject.FindWithTag("Playerbody");
		if (train == null) return "no train";
		train.SendMessage(message, with);
		Engine.Frame();
		return done;
	}

	public static string Show (string name) {
		GameObject o = Engine.objects.FirstOrDefault(x => x.name == name);
		if (o == null) return name + " is not there";
		float? alpha = Alpha(o);
		string text = o.guiText != null ? " text \"" + o.guiText.text + "\"" : "";
		return name + (o.activeInHierarchy ? " active" : " inactive") + " at " + o.transform.position + (alpha == null ? "" : " alpha " + alpha) + text;
	}

	// The alpha of the object's GUITexture or GUIText, else of its SpriteRenderer; none without either.
	public static float? Alpha (GameObject o) {
		GUIElement element = o.GetComponent<GUIElement>();
		SpriteRenderer sprite = o.GetComponent<SpriteRenderer>();
		return element != null ? element.color.a : sprite != null ? sprite.color.a : (float?)null;
	}

	public static string Do (string line) {
		string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		string rest = string.Join(" ", words.Skip(1));
		float[] numbers = words.Skip(1).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : float.NaN).ToArray();
		switch (words.Length == 0 ? "" : words[0]) {
			case "click": return Click(rest);
			case "tap": if (numbers.Length == 2 && !numbers.Any(float.IsNaN)) return Tap(numbers[0], numbers[1]); break;
			case "wait": if (numbers.Length == 1 && !float.IsNaN(numbers[0])) return Wait(numbers[0]); break;
			case "enter": return Enter(rest);
			case "crash": return Crash();
			case "show": return Show(rest);
			case "prefs": return string.Join(Environment.NewLine, PlayerPrefs.Lines());
		}
		return "commands: click NAME, tap X Y, wait S, enter TAG, crash, show NAME, prefs";
	}
}
