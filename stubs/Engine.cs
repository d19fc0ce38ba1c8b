// Stand-in for the engine's own loop, which the example drives: the scene table that
// Application.LoadLevel uses, loading a scene, stepping one frame and pressing the mouse.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public static class Engine {
		public const float step = 1f / 60;
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Timer> timers = new List<Timer>();
		// Answers of outside services, given on the next frame.
		internal static readonly Queue<Action> later = new Queue<Action>();
		internal static string pending;
		// Scaled time since the start, for coroutines and invokes; a double stays exact over a long run.
		internal static double clock;

		// A coroutine, or an Invoke / InvokeRepeating; at is in scaled time.
		internal class Timer {
			public MonoBehaviour owner;
			public IEnumerator routine;
			public string method;
			public double at;
			public float repeat;
		}

		// The old scene's objects, coroutines and invokes go; the scene is built whole, then Awake runs.
		public static void Load (string name) {
			objects.Clear();
			timers.Clear();
			pending = null;
			Application.loadedLevelName = name;
			Debug.Log("scene: " + name);
			scenes[name]();
			foreach (MonoBehaviour behaviour in Behaviours()) behaviour.Send("Awake");
		}

		static List<MonoBehaviour> Behaviours () {
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
		}

		public static void Frame () {
			Time.deltaTime = step * Time.timeScale;
			clock += Time.deltaTime;
			while (later.Count > 0) later.Dequeue()();
			foreach (MonoBehaviour behaviour in Behaviours()) {
				if (behaviour.enabled && !behaviour.started) {
					behaviour.started = true;
					behaviour.Send("Start");
				}
			}
			foreach (MonoBehaviour behaviour in Behaviours()) if (behaviour.enabled && behaviour.started) behaviour.Send("Update");
			foreach (Timer timer in timers.ToList()) {
				if (clock + 0.0001 < timer.at) continue;
				if (timer.routine != null) {
					Resume(timer);
				} else {
					timer.owner.Send(timer.method);
					if (timer.repeat > 0) timer.at += timer.repeat;
					else timers.Remove(timer);
				}
			}
			foreach (MonoBehaviour behaviour in Behaviours()) if (behaviour.enabled && behaviour.started) behaviour.Send("OnGUI");
			if (pending != null) Load(pending);
		}

		internal static void Resume (Timer timer) {
			if (!timer.routine.MoveNext()) {
				timers.Remove(timer);
				return;
			}
			WaitForSeconds wait = timer.routine.Current as WaitForSeconds;
			timer.at = clock + (wait == null ? 0 : wait.seconds);
			if (!timers.Contains(timer)) timers.Add(timer);
		}

		// The mouse goes down for one frame at a point in pixels from the bottom left.
		public static void Press (Vector3 position) {
			Input.mousePosition = position;
			Input.mouseDown = true;
			Frame();
			Input.mouseDown = false;
		}
	}
}
