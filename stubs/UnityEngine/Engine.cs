// Stand-in for the Unity engine, not the engine: the frame loop, levels, resources, time, input and
// layers. The host's entry points (RunFrame, AddScene, Reset, Resources.Add, Input.SetAxis,
// Input.PressKey, LayerMask.SetName) take the place of Unity's player, editor and project settings.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public static class Application {
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<Type, (int, object)> active = new Dictionary<Type, (int, object)>();
		public static string loadedLevelName;

		// Host: registers the code that builds a scene, in place of a scene file.
		public static void AddScene(string name, Action build) {
			scenes[name] = build;
		}

		// Removes every object that DontDestroyOnLoad does not keep, then builds the named scene.
		public static void LoadLevel(string name) {
			foreach (GameObject gameObject in GameObject.scene.Where(g => g.transform.parent is null && !g.kept).ToArray()) gameObject.Remove();
			loadedLevelName = name;
			if (scenes.TryGetValue(name, out Action build)) build();
		}

		// Host: a fresh start of the game. Removes every object, kept ones too, and clears the axes and
		// the time scale.
		public static void Reset() {
			foreach (GameObject gameObject in GameObject.scene.Where(g => g.transform.parent is null).ToArray()) gameObject.Remove();
			Coroutine.running.Clear();
			Input.axes.Clear();
			Time.timeScale = 1;
			loadedLevelName = null;
		}

		// Host: runs one frame of 0.02 s.
		public static void RunFrame() {
			Time.deltaTime = 0.02f * Time.timeScale;
			Time.now += Time.deltaTime;
			if (Time.timeScale != 0) {
				Send("FixedUpdate");
				foreach (Rigidbody2D body in Active<Rigidbody2D>()) body.transform.position += (Vector3)(body.velocity * Time.deltaTime);
			}
			Send("Update");
			Coroutine.ResumeDue();
			Object.RemoveDoomed();
			Input.pressed.Clear();
		}

		// The components of type T on active objects; the list is made anew once the scene changes.
		internal static List<T> Active<T>() {
			if (!active.TryGetValue(typeof(T), out (int changes, object list) found) || found.changes != GameObject.changes) {
				found = (GameObject.changes, GameObject.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToList());
				active[typeof(T)] = found;
			}
			return (List<T>)found.list;
		}

		// Start comes first for each behaviour not started yet, also for objects made during Start.
		static void Send(string message) {
			for (List<MonoBehaviour> fresh; (fresh = Active<MonoBehaviour>().Where(b => !b.started).ToList()).Count > 0;) {
				foreach (MonoBehaviour behaviour in fresh) {
					behaviour.started = true;
					if (Ready(behaviour)) behaviour.Call("Start");
				}
			}
			foreach (MonoBehaviour behaviour in Active<MonoBehaviour>()) {
				if (Ready(behaviour)) behaviour.Call(message);
			}
		}

		// Still in the scene and active: a level load or SetActive earlier in the phase may change that.
		static bool Ready(MonoBehaviour behaviour) => !behaviour.destroyed && behaviour.gameObject.activeInHierarchy;
	}

	public class Time {
		internal static double now;
		public static float time => (float)now;
		public static float deltaTime { get; internal set; } = 0.02f;
		public static float timeScale = 1;
	}

	public static class Resources {
		static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		// Host: registers a prefab under its name; it leaves the scene and lives on as an asset.
		public static void Add(string name, GameObject prefab) {
			foreach (GameObject gameObject in prefab.Tree()) GameObject.scene.Remove(gameObject);
			GameObject.changes++;
			assets[name] = prefab;
		}

		public static Object Load(string name) => assets.TryGetValue(name, out Object asset) ? asset : null;
		public static Object Load(string name, Type type) {
			Object asset = Load(name);
			return type.IsInstanceOfType(asset) ? asset : null;
		}
	}

	public enum KeyCode {
		Escape = 27
	}

	public static class Input {
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();

		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;
		public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);

		// Host: what a pad reports; an axis holds its value until it is set again.
		public static void SetAxis(string axisName, float value) {
			axes[axisName] = value;
		}

		// Host: a key pressed during the next frame.
		public static void PressKey(KeyCode key) {
			pressed.Add(key);
		}
	}

	public struct LayerMask {
		static readonly Dictionary<string, int> names = new Dictionary<string, int>();
		public int value;

		public static implicit operator int(LayerMask mask) => mask.value;
		public static implicit operator LayerMask(int value) => new LayerMask { value = value };

		public static int NameToLayer(string layerName) => names.TryGetValue(layerName, out int layer) ? layer : -1;

		// Host: the project's layer settings.
		public static void SetName(int layer, string layerName) {
			names[layerName] = layer;
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}
}
