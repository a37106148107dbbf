// A plain stand-in for the Unity engine, not the engine: the player loop that the host runs one frame
// at a time, the input it sets for a frame, and what it shows and records.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine {
	public static class Host {
		/// <summary>The game time in seconds.</summary>
		internal static double now;
		internal static readonly List<(MonoBehaviour target, string method, double time)> invokes = new List<(MonoBehaviour, string, double)>();
		internal static Action[] scenes;
		internal static int levelToLoad = -1;

		/// <summary>The controls drawn by the last frame, in the order they were drawn.</summary>
		public static readonly List<Control> screen = new List<Control>();
		/// <summary>What happened since the host last cleared it: "sound NAME", "url URL", "quit" and "error TEXT".</summary>
		public static readonly List<string> record = new List<string>();

		/// <summary>Starts the player afresh with the scenes of the build and loads scene 0.</summary>
		public static void Boot (params Action[] builds) {
			GameObject.loaded.Clear();
			invokes.Clear();
			screen.Clear();
			record.Clear();
			now = 0;
			Screen.sleepTimeout = 0;
			Application.targetFrameRate = -1;
			scenes = builds;
			SceneManager.LoadScene(0);
		}

		/// <summary>
		/// One frame: Start for each script not started yet, the Invokes that are due, Update, then one
		/// OnGUI pass with the frame's input. A click is followed by a repaint pass, as in Unity, so the
		/// screen shows what the click changed. A level asked for is loaded after the frame.
		/// </summary>
		public static void Frame () {
			now += Time.deltaTime;
			foreach (MonoBehaviour behaviour in Behaviours()) {
				if (!behaviour.started) {
					behaviour.started = true;
					behaviour.Call("Start");
				}
			}
			foreach (var due in invokes.FindAll(invoke => invoke.time <= now)) {
				invokes.Remove(due);
				due.target.Call(due.method);
			}
			foreach (MonoBehaviour behaviour in Behaviours()) {
				behaviour.Call("Update");
			}
			GUI.Pass(Behaviours());
			if (Input.click != null) {
				Input.click = null;
				GUI.Pass(Behaviours());
			}
			Input.touches = new Touch[0];
			Input.key = null;
			if (levelToLoad >= 0) {
				SceneManager.LoadScene(levelToLoad);
				levelToLoad = -1;
			}
		}

		/// <summary>Runs the frames of that many seconds of game time.</summary>
		public static void Wait (float seconds) {
			for (int frames = (int)Math.Ceiling(seconds / Time.deltaTime); frames > 0; frames--) {
				Frame();
			}
		}

		/// <summary>A mouse click at a screen point (GUI coordinates, y down) in the next frame.</summary>
		public static void Click (float x, float y) {
			Input.click = new Vector2(x, y);
		}

		/// <summary>One finger moving that many pixels up the screen in the next frame.</summary>
		public static void Drag (float dy) {
			Input.touches = new[] { new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(0, dy) } };
		}

		/// <summary>A key pressed down in the next frame.</summary>
		public static void Press (KeyCode key) {
			Input.key = key;
		}

		private static MonoBehaviour[] Behaviours () {
			return GameObject.loaded.SelectMany(gameObject => gameObject.components.OfType<MonoBehaviour>()).ToArray();
		}
	}

	public static class Time {
		public static float deltaTime {
			get { return Application.targetFrameRate > 0 ? 1f / Application.targetFrameRate : 1f / 60; }
		}
	}

	public static class Application {
		public static int targetFrameRate = -1;

		public static int loadedLevel { get; internal set; }

		public static void OpenURL (string url) {
			Host.record.Add("url " + url);
		}

		public static void Quit () {
			Host.record.Add("quit");
		}

		/// <summary>Loads the scene again once the frame is over.</summary>
		public static void LoadLevel (int index) {
			Host.levelToLoad = index;
		}
	}

	public static class Screen {
		public static int width { get; private set; }
		public static int height { get; private set; }
		public static int sleepTimeout;

		public static void SetResolution (int width, int height, bool fullscreen) {
			Screen.width = width;
			Screen.height = height;
		}
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public enum KeyCode { Escape }

	public enum TouchPhase { Moved }

	public struct Touch {
		public TouchPhase phase;
		public Vector2 deltaPosition;
	}

	public static class Input {
		internal static Vector2? click;
		internal static Touch[] touches = new Touch[0];
		internal static KeyCode? key;

		public static int touchCount {
			get { return touches.Length; }
		}

		public static Touch GetTouch (int index) {
			return touches[index];
		}

		public static bool GetKeyDown (KeyCode key) {
			return Input.key == key;
		}
	}

	public static class Random {
		private static readonly System.Random random = new System.Random();

		/// <summary>An int from min to max, max left out.</summary>
		public static int Range (int min, int max) {
			return random.Next(min, max);
		}
	}

	public static class Mathf {
		public static float MoveTowards (float current, float target, float maxDelta) {
			return Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;
		}
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		/// <summary>Destroys every object not kept by DontDestroyOnLoad, then builds the scene as the host registered it.</summary>
		public static void LoadScene (int sceneBuildIndex) {
			GameObject.loaded.RemoveAll(gameObject => !gameObject.kept);
			Host.invokes.RemoveAll(invoke => !invoke.target.gameObject.kept);
			Application.loadedLevel = sceneBuildIndex;
			Host.scenes[sceneBuildIndex]();
		}
	}
}
