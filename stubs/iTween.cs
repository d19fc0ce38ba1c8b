// Stand-in for the tween plug-in (class iTween). MoveTo and FadeTo do the real work, linearly; ease
// types and other keys are ignored. A tween runs as a component of its target, so it waits while the
// target is inactive, and it counts scaled time. When it starts, it stops a running tween of its kind.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour {
	bool fade, running;
	Hashtable args;
	float delay, time, clock;
	Vector3 from;
	List<Behaviour> tinted;
	List<float> fromAlphas;

	public static Hashtable Hash (params object[] args) {
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo (GameObject target, Hashtable args) {
		Add(target, false, args);
	}

	// The alpha of the GUITexture, GUIText and SpriteRenderer colours of the target and its children.
	public static void FadeTo (GameObject target, Hashtable args) {
		Add(target, true, args);
	}

	static void Add (GameObject target, bool fade, Hashtable args) {
		iTween tween = target.AddComponent<iTween>();
		tween.fade = fade;
		tween.args = args;
		tween.delay = args.ContainsKey("delay") ? Convert.ToSingle(args["delay"]) : 0;
		tween.time = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1;
	}

	static IEnumerable<Transform> Family (Transform t) {
		yield return t;
		foreach (Transform child in t) foreach (Transform member in Family(child)) yield return member;
	}

	static float Alpha (Behaviour b) {
		GUIElement element = b as GUIElement;
		return element != null ? element.color.a : ((SpriteRenderer)b).color.a;
	}

	static void SetAlpha (Behaviour b, float alpha) {
		GUIElement element = b as GUIElement;
		SpriteRenderer sprite = b as SpriteRenderer;
		if (element != null) element.color.a = alpha;
		else sprite.color.a = alpha;
	}

	// Ends exactly on the target; a key that is not given stays where it is.
	float Toward (float start, string key, float t) {
		if (!args.ContainsKey(key)) return start;
		float end = Convert.ToSingle(args[key]);
		return t >= 1 ? end : start + (end - start) * t;
	}

	void Update () {
		clock += Time.deltaTime;
		if (clock < delay) return;
		if (!running) {
			foreach (iTween other in gameObject.components.OfType<iTween>().ToList()) {
				if (other.running && other.fade == fade) Destroy(other);
			}
			running = true;
			from = transform.position;
			tinted = Family(transform).SelectMany(member => member.gameObject.components).Where(c => c is GUIElement || c is SpriteRenderer).Cast<Behaviour>().ToList();
			fromAlphas = tinted.Select(Alpha).ToList();
		}
		float t = time > 0 ? Math.Min(1, (clock - delay) / time) : 1;
		if (fade) {
			for (int i = 0; i < tinted.Count; i++) SetAlpha(tinted[i], Toward(fromAlphas[i], "alpha", t));
		} else {
			transform.position = new Vector3(Toward(from.x, "x", t), Toward(from.y, "y", t), Toward(from.z, "z", t));
		}
		if (t >= 1) Destroy(this);
	}
}
