// Stand-in for the Unity engine (not the engine): the part of its API that the scripts call, and Engine,
// the host's frame loop and scene loading.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }

		public static GameObject Instantiate(GameObject o, Vector3 position, N.Quaternion rotation) {
			// Fields holding arrays or lists are shared with the original, and the copy's scripts
			// get no Awake here, unlike Unity, which copies serialized fields and calls Awake on
			// the new scripts.
			var g = (GameObject)o.MemberwiseClone();
			g.components = o.components.Select(c => { var k = (Component)c.MemberwiseClone(); k.gameObject = g; return k; }).ToList();
			g.transform = (Transform)g.components[0];
			g.transform.position = position;
			g.transform.rotation = rotation;
			Engine.objects.Add(g);
			return g;
		}
		public static void Destroy(Object o, float t) => Engine.Later(t, null, () => DestroyImmediate(o));
		/// <summary>
		/// Destroying a GameObject here leaves its children in place, unlike Unity, which destroys
		/// them with it.
		/// </summary>
		public static void DestroyImmediate(Object o) {
			if (o is Component c) c.gameObject.components.Remove(c);
			else Engine.objects.Remove((GameObject)o);
		}
		public static T[] FindObjectsOfType<T>() => Engine.objects.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<T>().ToArray();
		/// <summary>
		/// A Component argument throws here, unlike Unity, which keeps that component's GameObject.
		/// </summary>
		public static void DontDestroyOnLoad(Object o) => ((GameObject)o).keep = true;
	}

	public class GameObject : Object {
		internal List<Component> components = new();
		internal bool keep;
		public string tag = "Untagged";
		public Transform transform;
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}
		public void SetActive(bool value) => activeSelf = value;
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T AddComponent<T>() where T : Component, new() {
			var c = new T { gameObject = this };
			components.Add(c);
			(c as MonoBehaviour)?.Call("Awake");
			return c;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	// Positions are kept in the world: a child does not follow its parent.
	public class Transform : Component {
		public Vector3 position;
		public N.Quaternion rotation = N.Quaternion.Identity;
		public Transform parent;

		/// <summary>
		/// The offset ignores the parent's rotation and scale, unlike Unity.
		/// </summary>
		public Vector3 localPosition {
			get => parent == null ? position : (N.Vector3)position - parent.position;
			set => position = parent == null ? value : value + parent.position;
		}
		public Vector3 up => N.Vector3.Transform(N.Vector3.UnitY, rotation);
		public Vector3 forward => N.Vector3.Transform(N.Vector3.UnitZ, rotation);
		public void LookAt(Vector3 target) =>
			rotation = N.Quaternion.CreateFromRotationMatrix(N.Matrix4x4.CreateWorld(default, (N.Vector3)position - target, N.Vector3.UnitY));
	}

	public class MonoBehaviour : Component {
		internal bool started;
		internal object Call(string method) =>
			GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
		public void StartCoroutine(string method) => Engine.Step(this, (IEnumerator)Call(method));
		public void Invoke(string method, float time) => Engine.Later(time, this, () => Call(method));
	}

	// The host: runs the frames and hands on each scene that Application loads.
	public static class Engine {
		internal static List<GameObject> objects = new();
		static List<(float at, MonoBehaviour owner, Action act)> due = new();
		public static Action<string> loaded;

		public static void Reset() {
			objects.Clear();
			due.Clear();
			Time.time = 0;
			Application.loadedLevel = 0;
			Input.axes.Clear();
		}
		internal static void Later(float delay, MonoBehaviour owner, Action act) => due.Add((Time.time + delay, owner, act));
		internal static void Step(MonoBehaviour owner, IEnumerator routine) {
			if (routine.MoveNext()) Later((routine.Current as WaitForSeconds)?.seconds ?? 0, owner, () => Step(owner, routine));
		}
		static bool On(MonoBehaviour b) => b.gameObject.activeSelf && b.gameObject.components.Contains(b) && objects.Contains(b.gameObject);

		public static void Frame(float deltaTime) {
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			var scripts = objects.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
			foreach (var b in scripts.Where(b => !b.started))
				if (On(b)) { b.started = true; b.Call("Start"); }
			foreach (var b in scripts)
				if (On(b)) b.Call("Update");
			foreach (var d in due.Where(d => d.at <= Time.time).ToList()) {
				due.Remove(d);
				if (d.owner == null || On(d.owner)) d.act();
			}
			ETCInput.held = new(ETCInput.buttons);
		}
	}

	public static class Application {
		static string[] levels = { "Menu", "Level1" };
		public static int loadedLevel;
		public static void LoadLevel(string name) => LoadLevel(Array.IndexOf(levels, name));
		public static void LoadLevel(int index) {
			loadedLevel = index;
			foreach (var g in Engine.objects.Where(g => !g.keep).ToList()) Object.DestroyImmediate(g);
			Engine.loaded?.Invoke(levels[index]);
		}
	}

	/// <summary>
	/// == compares exactly here, unlike Unity, where Vector3 == allows a tiny difference.
	/// </summary>
	public record struct Vector3(float x, float y, float z) {
		public static readonly Vector3 zero = new(), up = new(0, 1, 0);
		public static Vector3 operator +(Vector3 a, Vector3 b) => (N.Vector3)a + (N.Vector3)b;
		public static Vector3 operator *(Vector3 a, float f) => (N.Vector3)a * f;
		public static implicit operator N.Vector3(Vector3 v) => new(v.x, v.y, v.z);
		public static implicit operator Vector3(N.Vector3 v) => new(v.X, v.Y, v.Z);
	}

	/// <summary>
	/// There is no alpha channel, unlike Unity's Color.
	/// </summary>
	public record struct Color(float r, float g, float b) {
		public static Color black => new(0, 0, 0);
		public static Color white => new(1, 1, 1);
		public static Color Lerp(Color a, Color b, float t) => new(Mathf.Lerp(a.r, b.r, t), Mathf.Lerp(a.g, b.g, t), Mathf.Lerp(a.b, b.b, t));
	}

	public static class Mathf {
		public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
	}

	public static class Random {
		static System.Random rng = new();
		public static int Range(int min, int max) => rng.Next(min, max);
		/// <summary>
		/// max is never returned here, unlike Unity's float Range, which includes it.
		/// </summary>
		public static float Range(float min, float max) => min + (float)rng.NextDouble() * (max - min);
	}

	public static class Time {
		public static float time, deltaTime;
	}

	public enum KeyCode { None }

	public static class Input {
		public static Dictionary<string, float> axes = new();
		public static HashSet<KeyCode> keys = new();
		public static float GetAxis(string name) => axes.GetValueOrDefault(name);
		public static bool GetKey(KeyCode key) => keys.Contains(key);
	}

	public static class Debug {
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class RenderSettings {
		public static Material skybox;
		public static Color fogColor;
	}

	// Kept in memory for the run.
	public static class PlayerPrefs {
		static Dictionary<string, int> ints = new();
		public static void SetInt(string key, int value) => ints[key] = value;
		public static int GetInt(string key) => ints.GetValueOrDefault(key);
		public static void Save() { }
	}

	public class SphereCollider : Component { public float radius = 0.5f; }
	public struct RaycastHit { public Transform transform; }

	public static class Physics {
		// The nearest sphere that the ray meets ahead of its origin.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit) {
			hit = default;
			float best = float.MaxValue;
			foreach (var c in Object.FindObjectsOfType<SphereCollider>()) {
				N.Vector3 d = N.Vector3.Normalize(direction), to = (N.Vector3)c.transform.position - origin;
				float t = N.Vector3.Dot(to, d);
				if (t > 0 && t < best && (to - d * t).Length() <= c.radius) { best = t; hit.transform = c.transform; }
			}
			return hit.transform != null;
		}
	}

	public record WaitForSeconds(float seconds);
	public class ExecuteInEditModeAttribute : Attribute { }
	public class Material : Object { }
	public class Sprite : Object { }
	public class Texture2D : Object { }
	public class AudioClip : Object { }
	public class Light : Component { public Color color; }

	public class AudioSource : Component {
		public AudioClip clip;
		public float pitch = 1;
		public bool isPlaying;
		/// <summary>
		/// isPlaying stays true once set and no sound is played, unlike Unity.
		/// </summary>
		public void Play() => isPlaying = true;
	}
}

namespace UnityEngine.UI {
	public class Text : Component { public string text; }
	public class Image : Component { public Sprite sprite; }
}

namespace UnityEngine.EventSystems {
	public class PointerEventData { }
	public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
}
