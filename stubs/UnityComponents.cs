// Stand-in for Unity's components and services (physics, camera, input, audio, animation, rendering,
// text, PlayerPrefs, attributes), which can't be had here. Art and sound are blank placeholders with a
// name and a length; AudioSource prints one line when a clip starts playing: it stands in for the speakers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {

	public static class Physics {
		/// <summary>The nearest enabled collider of an active object within distance, on a layer in layerMask.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask) {
			hitInfo = new RaycastHit();
			bool found = false;
			foreach (BoxCollider box in Colliders().Where(c => (layerMask & (1 << c.gameObject.layer)) != 0)) {
				float t;
				if (box.Intersect(ray, out t) && t <= distance) {
					distance = t;
					hitInfo.point = ray.origin + ray.direction * t;
					found = true;
				}
			}
			return found;
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius) {
			return Colliders().Where(c => c.Overlaps(position, radius)).ToArray();
		}

		/// <summary>
		/// Only enabled BoxColliders on active objects count, for Raycast and OverlapSphere alike,
		/// whereas Unity also tests its other collider types.
		/// </summary>
		static IEnumerable<BoxCollider> Colliders() { return Host.Objects.SelectMany(go => go.components).OfType<BoxCollider>().Where(c => c.enabled && !c.destroyed); }
	}

	public class Collider : Component {
		public bool enabled = true;
	}

	public class BoxCollider : Collider {
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		static float[] Axes(Vector3 v) { return new[] { v.x, v.y, v.z }; }

		/// <summary>Slab test in the box's own space; distance is along the ray's direction.</summary>
		internal bool Intersect(Ray ray, out float distance) {
			Vector3 o = transform.InverseTransformPoint(ray.origin);
			float[] origin = Axes(o), dir = Axes(transform.InverseTransformPoint(ray.origin + ray.direction) - o);
			float[] lo = Axes(center - size / 2f), hi = Axes(center + size / 2f);
			float near = 0f, far = float.MaxValue;
			for (int i = 0; i < 3; i++) {
				if (dir[i] == 0f) {
					if (origin[i] < lo[i] || origin[i] > hi[i]) { far = -1f; }
					continue;
				}
				float a = (lo[i] - origin[i]) / dir[i], b = (hi[i] - origin[i]) / dir[i];
				near = Math.Max(near, Math.Min(a, b));
				far = Math.Min(far, Math.Max(a, b));
			}
			distance = near;
			return near <= far;
		}

		/// <summary>True when the box's closest point to position lies within radius.</summary>
		internal bool Overlaps(Vector3 position, float radius) {
			Vector3 p = transform.InverseTransformPoint(position), lo = center - size / 2f, hi = center + size / 2f;
			Vector3 closest = new Vector3(Math.Clamp(p.x, lo.x, hi.x), Math.Clamp(p.y, lo.y, hi.y), Math.Clamp(p.z, lo.z, hi.z));
			return Vector3.Distance(transform.TransformPoint(closest), position) <= radius;
		}
	}

	/// <summary>An orthographic camera looking along +z at an 800 by 600 screen, 0 0 at the bottom left.</summary>
	public class Camera : Behaviour {
		const float width = 800f, height = 600f;
		public float orthographicSize = 5f;

		public Ray ScreenPointToRay(Vector3 position) {
			Vector3 c = transform.position;
			float h = orthographicSize, w = h * width / height;
			// The ray always starts at the camera's z and runs along +z, whatever the camera's
			// rotation. Unity's ray follows the camera's orientation and, for a perspective
			// camera, fans out from it.
			return new Ray(new Vector3(c.x + (position.x / width * 2f - 1f) * w, c.y + (position.y / height * 2f - 1f) * h, c.z), Vector3.forward);
		}

		public Vector3 WorldToScreenPoint(Vector3 position) {
			Vector3 c = transform.position;
			float h = orthographicSize, w = h * width / height;
			return new Vector3(((position.x - c.x) / w + 1f) * width / 2f, ((position.y - c.y) / h + 1f) * height / 2f, position.z - c.z);
		}
	}

	public static class Input {
		internal static bool buttonDown;

		public static Vector3 mousePosition { get; internal set; }

		/// <summary>
		/// Only button 0 ever reads as down, and only for the one frame after Host.Click; Unity
		/// reports the other mouse buttons as well.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && buttonDown; }
	}

	public class AudioClip : Object {
		public float length { get; private set; }

		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class AudioSource : Behaviour {
		double end = -1;

		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		public bool playOnAwake = true;

		/// <summary>True from Play until Stop, or until a clip that does not loop has ended.</summary>
		public bool isPlaying { get { return Time.now < end; } }

		public void Play() {
			end = clip == null ? -1 : loop ? double.MaxValue : Time.now + clip.length;
			Console.WriteLine("play " + (clip == null ? "nothing" : clip.name) + " on " + name + ", volume " + volume.ToString("0.0") + (loop ? ", looping" : ""));
		}

		public void Stop() { end = -1; }

		public void PlayOneShot(AudioClip clip) { Console.WriteLine("play " + clip.name + " on " + name + ", once"); }
	}

	public class AnimationClip : Object {
		public float length { get; private set; }

		public AnimationClip(string name, float length) { this.name = name; this.length = length; }
	}

	public enum WrapMode { Default, Once, Loop }

	public class AnimationState {
		public string name;
		public float speed = 1f;
		public float length;
		public WrapMode wrapMode;
		/// <summary>True while the clip plays.</summary>
		public bool enabled;
	}

	public class Animation : Behaviour, IEnumerable {
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name] { get { AnimationState s; states.TryGetValue(name, out s); return s; } }

		public void AddClip(AnimationClip clip, string newName) { states[newName] = new AnimationState { name = newName, length = clip.length }; }

		/// <summary>The named clip becomes the one playing.</summary>
		public void CrossFade(string name) {
			// The switch is instant, and no state ever advances or ends, so a clip stays enabled
			// until another is chosen or Stop is called. Unity fades between clips over time and
			// ends a clip that does not loop.
			foreach (AnimationState s in states.Values) { s.enabled = s.name == name; }
		}

		public void Stop() {
			foreach (AnimationState s in states.Values) { s.enabled = false; }
		}

		public IEnumerator GetEnumerator() { return states.Values.GetEnumerator(); }

		internal override Component Clone() {
			Animation copy = (Animation)base.Clone();
			copy.states = states.ToDictionary(s => s.Key, s => new AnimationState { name = s.Value.name, speed = s.Value.speed, length = s.Value.length, wrapMode = s.Value.wrapMode });
			return copy;
		}
	}

	public class Material {
		public Color color = new Color(1f, 1f, 1f, 1f);
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material material = new Material();

		internal override Component Clone() {
			Renderer copy = (Renderer)base.Clone();
			copy.material = new Material { color = material.color };
			return copy;
		}
	}

	public class MeshRenderer : Renderer {
	}

	public class TextMesh : Component {
		public string text = "";
	}

	public class GUIText : Behaviour {
		public string text = "";
	}

	public class Texture2D : Object {
		public Texture2D(int width, int height) { }
	}

	public class TextAsset : Object {
	}

	/// <summary>Editor drawing: nothing is drawn in a running game.</summary>
	public static class Gizmos {
		public static Color color;

		public static void DrawWireSphere(Vector3 center, float radius) { }
	}

	/// <summary>Saved in a file (UNITY_PLAYERPREFS, or one in the user's data folder), so a new run sees it.</summary>
	public static class PlayerPrefs {
		static Dictionary<string, object> values;
		static string loadedPath;

		static string FilePath {
			get { return Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS") ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity-stand-in", "playerprefs.txt"); }
		}

		static Dictionary<string, object> Values {
			get {
				if (loadedPath != FilePath) {
					loadedPath = FilePath;
					values = new Dictionary<string, object>();
					if (File.Exists(loadedPath)) {
						foreach (string[] f in File.ReadAllLines(loadedPath).Select(l => l.Split('\t')).Where(f => f.Length == 3)) {
							values[f[0]] = f[1] == "int" ? (object)int.Parse(f[2]) : f[2];
						}
					}
				}
				return values;
			}
		}

		static void Set(string key, object value) {
			Values[key] = value;
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(loadedPath)));
			// Every set rewrites the whole file at once, whereas Unity keeps changes in memory
			// until PlayerPrefs.Save or until the application quits.
			File.WriteAllLines(loadedPath, values.Select(v => v.Key + "\t" + (v.Value is int ? "int" : "string") + "\t" + v.Value));
		}

		public static int GetInt(string key) { object v; return Values.TryGetValue(key, out v) && v is int ? (int)v : 0; }
		public static string GetString(string key) { object v; return Values.TryGetValue(key, out v) && v is string ? (string)v : ""; }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute {
		/// <summary>
		/// The required type is ignored, so AddComponent adds nothing besides the script, unlike
		/// Unity, which adds the required component too.
		/// </summary>
		public RequireComponent(Type requiredComponent) { }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute {
		public AddComponentMenu(string menuName) { }
	}
}
