// Stand-in for the Unity engine (not Unity itself): the host's part. Unity loads scenes and runs the
// frame loop; here the example and the tests do, through these calls.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public static class Host {
		/// <summary>The game's scenes by build index: a builder each, since scene files are not written.</summary>
		public static Action[] scenes = new Action[0];
		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<Object> destroyQueue = new List<Object>();
		internal static int frameCount;
		static List<MonoBehaviour> awakeQueue = new List<MonoBehaviour>();
		static bool loading, inFrame;
		static int pendingLevel = -1;

		/// <summary>An object kept out of the live scene until Instantiate copies it in.</summary>
		public static GameObject Prefab (string name) {
			return new GameObject(name, false);
		}

		/// <summary>Ends the live scene and builds another; as in a scene file, Awake comes once all is built.</summary>
		public static void Load (Action build) {
			foreach (GameObject g in scene.ToArray()) {
				Kill(g);
			}
			destroyQueue.Clear();
			loading = true;
			build();
			loading = false;
			MonoBehaviour[] awake = awakeQueue.ToArray();
			awakeQueue.Clear();
			foreach (MonoBehaviour b in awake) {
				b.Send("Awake");
			}
		}

		internal static void LoadLevel (int index) {
			if (inFrame) {
				pendingLevel = index;
			} else {
				Application.loadedLevel = index;
				Load(scenes[index]);
			}
		}

		internal static void Awake (Component component) {
			MonoBehaviour b = component as MonoBehaviour;
			if (!ReferenceEquals(b, null) && b.gameObject.inScene) {
				if (loading) {
					awakeQueue.Add(b);
				} else {
					b.Send("Awake");
				}
			}
		}

		/// <summary>Runs one frame with these touches, then advances Time.time by deltaTime.</summary>
		public static void Frame (float deltaTime, params Touch[] touches) {
			Time.deltaTime = deltaTime;
			Input.touches = touches;
			inFrame = true;
			foreach (MonoBehaviour b in Behaviours()) {
				if (b.enabled && !b.started) {
					b.started = true;
					b.Send("Start");
				}
			}
			Send("Update");
			Send("FixedUpdate");
			foreach (GameObject g in scene.ToArray()) {
				Rigidbody body = g.GetComponent<Rigidbody>();
				if (body) {
					g.transform.position += body.velocity * deltaTime;
				}
			}
			foreach (MonoBehaviour b in Behaviours()) {
				foreach (Coroutine coroutine in b.coroutines.ToArray()) {
					if (!coroutine.stopped && coroutine.frame < frameCount && Time.time >= coroutine.resumeAt) {
						coroutine.Step();
					}
				}
				b.coroutines.RemoveAll(coroutine => coroutine.stopped);
			}
			GUI.Clear();
			foreach (MonoBehaviour b in Behaviours()) {
				if (b.enabled && b.started) {
					b.Send("OnGUI");
					GUI.EndWindows();
				}
			}
			inFrame = false;
			foreach (Object obj in destroyQueue.ToArray()) {
				Kill(obj);
			}
			destroyQueue.Clear();
			if (pendingLevel >= 0) {
				int level = pendingLevel;
				pendingLevel = -1;
				LoadLevel(level);
			}
			Input.touches = new Touch[0];
			Time.time += deltaTime;
			frameCount++;
		}

		/// <summary>A fresh start: no scene, no saved values, time at zero.</summary>
		public static void Reset () {
			Load(() => { });
			scenes = new Action[0];
			PlayerPrefs.DeleteAll();
			GUI.Clear();
			Time.time = 0;
		}

		static MonoBehaviour[] Behaviours () {
			return scene.SelectMany(g => g.components).OfType<MonoBehaviour>().ToArray();
		}

		static void Send (string message) {
			foreach (MonoBehaviour b in Behaviours()) {
				if (b.enabled && b.started) {
					b.Send(message);
				}
			}
		}

		static void Kill (Object obj) {
			GameObject g = obj as GameObject;
			if (!ReferenceEquals(g, null)) {
				foreach (Transform child in g.transform.children.ToArray()) {
					Kill(child.gameObject);
				}
				foreach (Component component in g.components) {
					component.destroyed = true;
				}
				if (g.transform.parent) {
					g.transform.parent.children.Remove(g.transform);
				}
				scene.Remove(g);
			} else if (obj is Component) {
				((Component)obj).gameObject.components.Remove((Component)obj);
			}
			obj.destroyed = true;
		}
	}
}
