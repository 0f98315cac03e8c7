// A stand-in of the Unity engine for running these scripts: objects, components and the host's frame loop.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;

		public static void Destroy (Object obj) { Destroy(obj, 0); }
		public static void Destroy (Object obj, float t) {
			// Only a GameObject gets a removal time here. A component passed in is ignored, unlike
			// Unity, which destroys that component.
			if (obj is GameObject gameObject) gameObject.destroyTime = Math.Min(gameObject.destroyTime, Time.time + t);
		}
		public static T FindObjectOfType<T> () {
			return Host.objects.Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
		}
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new();
		internal float destroyTime = float.MaxValue;
		public readonly Transform transform;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Host.objects.Add(this);
		}
		public T AddComponent<T> () where T : Component, new() {
			T component = new T { name = name, gameObject = this };
			components.Add(component);
			return component;
		}
		public T GetComponent<T> () { return components.OfType<T>().FirstOrDefault(); }
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public T GetComponent<T> () { return gameObject.GetComponent<T>(); }
	}

	public class Transform : Component {
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 eulerAngles;

		// Moves along the world's axes: none of the scripts translates a rotated object.
		public void Translate (Vector3 translation) { position += translation; }
		public void Translate (float x, float y, float z) { Translate(new Vector3(x, y, z)); }
		/// <summary>
		/// Angles simply add up and can go negative, unlike Unity, whose eulerAngles reports them
		/// between 0 and 360.
		/// </summary>
		public void Rotate (float x, float y, float z) { eulerAngles += new Vector3(x, y, z); }
	}

	public class MonoBehaviour : Component {
		internal class Repeat { public string method; public float due, rate; }
		internal readonly List<Repeat> repeats = new();
		internal bool started;

		public void InvokeRepeating (string methodName, float time, float repeatRate) {
			repeats.Add(new Repeat { method = methodName, due = Time.time + time, rate = repeatRate });
		}
	}

	// The host's part: the level's objects, the frame loop that calls the scripts, and level loading.
	public static class Host {
		public static readonly List<GameObject> objects = new();
		// Builds a level by name; a level it doesn't know stays empty.
		public static Action<string> levelBuilder;

		public static void Load (string level) {
			objects.Clear();
			Application.levelToLoad = null;
			Application.loadedLevelName = level;
			Time.timeSinceLevelLoad = 0;
			levelBuilder?.Invoke(level);
		}

		public static void Frame (float deltaTime) {
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			Time.timeSinceLevelLoad += deltaTime;
			Input.NextFrame();
			foreach (MonoBehaviour script in Scripts().Where(s => !s.started)) {
				script.started = true;
				Call(script, "Start");
			}
			foreach (MonoBehaviour script in Scripts()) Call(script, "Update");
			foreach (MonoBehaviour script in Scripts()) {
				foreach (MonoBehaviour.Repeat repeat in script.repeats.ToArray()) {
					for (; repeat.due <= Time.time; repeat.due += repeat.rate) Call(script, repeat.method);
				}
			}
			foreach (MonoBehaviour script in Scripts()) Call(script, "LateUpdate");
			objects.RemoveAll(o => o.destroyTime <= Time.time);
			Camera camera = Camera.main;
			foreach (GameObject o in objects.ToArray()) {
				Renderer renderer = o.GetComponent<Renderer>();
				if (camera == null || renderer == null || !renderer.enabled) continue;
				bool seen = camera.Sees(o.transform.position);
				if (renderer.seen && !seen) {
					foreach (Component component in o.components.ToArray()) Call(component, "OnBecameInvisible");
				}
				renderer.seen = seen;
			}
			if (Application.levelToLoad != null) Load(Application.levelToLoad);
		}

		static MonoBehaviour[] Scripts () {
			return objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
		}
		// The scripts' lifecycle methods are private, so the host finds them by name.
		static void Call (object target, string method) {
			target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}
}
