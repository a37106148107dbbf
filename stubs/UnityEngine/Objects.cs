// A plain stand-in for the Unity engine, not the engine: the objects, components and sounds that the
// game's scripts and the example call, and no more.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }

		/// <summary>Keeps the object's game object when the next scene is loaded.</summary>
		public static void DontDestroyOnLoad (Object target) {
			((target as GameObject) ?? ((Component)target).gameObject).kept = true;
		}
	}

	public class GameObject : Object {
		/// <summary>The objects of the loaded scene, and those kept from earlier ones, in the order they were made.</summary>
		internal static readonly List<GameObject> loaded = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;

		public GameObject (string name) {
			this.name = name;
			loaded.Add(this);
		}

		public static GameObject Find (string name) {
			return loaded.Find(gameObject => gameObject.name == name);
		}

		/// <summary>Adds the component and calls its Awake at once, as Unity does.</summary>
		public T AddComponent<T> () where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			(component as MonoBehaviour)?.Call("Awake");
			return component;
		}

		public T GetComponent<T> () where T : Component {
			return (T)components.Find(component => component is T);
		}

		public AudioSource audio {
			get { return GetComponent<AudioSource>(); }
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T>();
		}

		/// <summary>Unity 4's shorthand for GetComponent&lt;AudioSource&gt;().</summary>
		public AudioSource audio {
			get { return gameObject.audio; }
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;
		/// <summary>The GUI.depth this script set on its last OnGUI pass.</summary>
		internal int guiDepth;

		/// <summary>Calls the named method, private ones included, once the game time has gone on by that many seconds.</summary>
		public void Invoke (string methodName, float time) {
			Host.invokes.Add((this, methodName, Host.now + time));
		}

		/// <summary>Drops the pending Invokes of the named method on this script.</summary>
		public void CancelInvoke (string methodName) {
			Host.invokes.RemoveAll(invoke => invoke.target == this && invoke.method == methodName);
		}

		/// <summary>Calls one of the script's own messages (Awake, Start, Update, OnGUI), if it has it.</summary>
		internal void Call (string method) {
			GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}

	public class Collider : Component {
	}

	/// <summary>Missing art: every texture is a blank placeholder known by its name.</summary>
	public class Texture : Object {
	}

	public class Texture2D : Texture {
		public Texture2D (int width, int height) {
		}
	}

	/// <summary>Missing sound: a clip is silence of a given length.</summary>
	public class AudioClip : Object {
		public float length { get; private set; }

		public static AudioClip Create (string name, int lengthSamples, int channels, int frequency, bool stream) {
			return new AudioClip { name = name, length = (float)lengthSamples / frequency };
		}
	}

	public class AudioSource : Component {
		public AudioClip clip;
		private double endsAt;

		public bool isPlaying {
			get { return Host.now < endsAt; }
		}

		/// <summary>Starts the clip again from its beginning; the host records the sound by its object's name.</summary>
		public void Play () {
			endsAt = Host.now + clip.length;
			Host.record.Add("sound " + name);
		}

		public void Stop () {
			endsAt = Host.now;
		}
	}
}
