// A stand-in of the Unity engine for running these scripts: input, PlayerPrefs, levels, the camera, ray casts,
// renderers. Nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public enum KeyCode { Space, Mouse0 }

	public static class Input {
		public static Vector3 mousePosition;
		static HashSet<KeyCode> down = new(), next = new();

		public static bool GetKeyDown (KeyCode key) { return down.Contains(key); }
		// The host's: the key is down during the next frame.
		public static void Press (KeyCode key) { next.Add(key); }
		internal static void NextFrame () {
			down = next;
			next = new();
		}
	}

	// Kept in memory for the run.
	public static class PlayerPrefs {
		static readonly Dictionary<string, float> floats = new();

		public static float GetFloat (string key) { return floats.GetValueOrDefault(key); }
		public static void SetFloat (string key, float value) { floats[key] = value; }
		public static void DeleteAll () { floats.Clear(); }
	}

	public static class Application {
		public static string loadedLevelName = "";
		internal static string levelToLoad;

		// The host loads it at the end of the frame.
		public static void LoadLevel (string name) { levelToLoad = name; }
	}

	// Orthographic: it sees its position ± orthographicSize high, as wide as its pixels' aspect gives.
	public class Camera : Component {
		public float orthographicSize = 5;
		public int pixelWidth = 640, pixelHeight = 480;

		public static Camera main { get { return FindObjectOfType<Camera>(); } }
		float halfWidth { get { return orthographicSize * pixelWidth / pixelHeight; } }

		public Ray ScreenPointToRay (Vector3 pixel) {
			Vector3 p = transform.position;
			return new Ray { origin = new Vector3(p.x + (2 * pixel.x / pixelWidth - 1) * halfWidth, p.y + (2 * pixel.y / pixelHeight - 1) * orthographicSize, p.z) };
		}
		internal bool Sees (Vector3 point) {
			return Math.Abs(point.x - transform.position.x) <= halfWidth && Math.Abs(point.y - transform.position.y) <= orthographicSize;
		}
	}

	// Along +z.
	public struct Ray {
		public Vector3 origin;
	}

	public struct RaycastHit {
		public Collider collider;
	}

	public class Collider : Component {
		public bool enabled = true;
	}

	// A box of this size around its object's position, scaled by its localScale.
	public class BoxCollider : Collider {
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public static class Physics {
		// The nearest enabled box that the ray meets within maxDistance.
		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = new RaycastHit();
			foreach (GameObject o in Host.objects) {
				BoxCollider box = o.GetComponent<BoxCollider>();
				if (box == null || !box.enabled) continue;
				Vector3 p = o.transform.position, s = o.transform.localScale;
				float halfZ = Math.Abs(box.size.z * s.z) / 2, distance = Math.Max(0, p.z - halfZ - ray.origin.z);
				if (Math.Abs(ray.origin.x - p.x) <= Math.Abs(box.size.x * s.x) / 2 && Math.Abs(ray.origin.y - p.y) <= Math.Abs(box.size.y * s.y) / 2
					&& ray.origin.z <= p.z + halfZ && distance <= maxDistance) {
					maxDistance = distance;
					hitInfo.collider = box;
				}
			}
			return hitInfo.collider != null;
		}
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material material = new Material();
		internal bool seen;
	}

	public class MeshRenderer : Renderer {
	}

	public class Material : Object {
		public Texture mainTexture;
		readonly Dictionary<string, Vector2> offsets = new(), scales = new();

		public void SetTextureOffset (string name, Vector2 offset) { offsets[name] = offset; }
		public void SetTextureScale (string name, Vector2 scale) { scales[name] = scale; }
		public Vector2 GetTextureOffset (string name) { return offsets.GetValueOrDefault(name); }
		public Vector2 GetTextureScale (string name) { return scales.GetValueOrDefault(name, new Vector2(1, 1)); }
	}

	public class Texture : Object {
	}

	public class TextMesh : Component {
		public string text;
	}
}
