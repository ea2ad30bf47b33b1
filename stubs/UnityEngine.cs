// Stand-in for the Unity engine (UnityEngine), which cannot run here and is not rebuilt: only the types and
// members that the scripts in src/ call, and Engine, the engine's side that starts and drives them.
// No physics simulation, no rendering, no scene files.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using StartApp;
using UnityStandardAssets.CrossPlatformInput;
using Num = System.Numerics;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		internal Vector3(Num.Vector3 v) : this(v.X, v.Y, v.Z) { }
		internal Num.Vector3 N => new Num.Vector3(x, y, z);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public static Vector3 operator *(float d, Vector3 v) => new Vector3(d * v.x, d * v.y, d * v.z);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.N + b.N);
	}

	// The maths is System.Numerics'; Euler turns in the engine's order: z, then x, then y.
	public struct Quaternion
	{
		public float x, y, z, w;
		Quaternion(Num.Quaternion q) { x = q.X; y = q.Y; z = q.Z; w = q.W; }
		Num.Quaternion N => new Num.Quaternion(x, y, z, w);
		internal const float Rad = MathF.PI / 180;
		public static Quaternion identity => new Quaternion(Num.Quaternion.Identity);
		public static Quaternion Euler(float x, float y, float z) => new Quaternion(Num.Quaternion.CreateFromYawPitchRoll(y * Rad, x * Rad, z * Rad));
		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(a.N * b.N);
		public static Vector3 operator *(Quaternion q, Vector3 v) => new Vector3(Num.Vector3.Transform(v.N, q.N));
		public static Quaternion RotateTowards(Quaternion from, Quaternion to, float maxDegreesDelta)
		{
			float angle = 2 * MathF.Acos(MathF.Min(1, MathF.Abs(Num.Quaternion.Dot(from.N, to.N)))) / Rad;
			return angle == 0 ? to : new Quaternion(Num.Quaternion.Slerp(from.N, to.N, MathF.Min(1, maxDegreesDelta / angle)));
		}
	}

	public static class Mathf
	{
		public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
		public static float Round(float f) => MathF.Round(f);
		public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp(t, 0, 1);
	}

	public static class Time
	{
		public static float deltaTime, time, timeScale = 1;
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	// Saved values, kept in memory.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key) => ints.GetValueOrDefault(key);
		public static void SetInt(string key, int value) => ints[key] = value;
		public static void DeleteAll() => ints.Clear();
	}

	// Records what the scripts ask of the application: the level to load, the page to open, quitting.
	public static class Application
	{
		// The build's levels in order, as loadedLevel and LoadLevel(int) count them.
		static readonly string[] levels = { "StartScreen", "PlaneSelection", "LevelScreen", "GameScreen", "TryAgainScreen", "WinScreen", "Loading" };
		public static string loadedLevelName, levelAsked, url;
		public static bool quit;
		public static int loadedLevel => Array.IndexOf(levels, loadedLevelName);
		public static void LoadLevel(string name) => levelAsked = name;
		public static void LoadLevel(int index) => LoadLevel(levels[index]);
		public static void OpenURL(string address) => url = address;
		public static void Quit() => quit = true;
	}

	public enum KeyCode { Escape }

	// Keys held, keys released this frame and the device's tilt, all set from the engine's side.
	public static class Input
	{
		public static readonly HashSet<string> held = new HashSet<string>(), released = new HashSet<string>();
		public static Vector3 acceleration;
		public static bool GetKey(string name) => held.Contains(name);
		public static bool GetKey(KeyCode key) => GetKey(key.ToString().ToLower());
		public static bool GetKeyUp(KeyCode key) => released.Contains(key.ToString().ToLower());
	}

	public class GameObject
	{
		public static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		internal bool destroyed;
		public string name, tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public readonly Transform transform;
		public GameObject(string name) { this.name = name; transform = AddComponent<Transform>(); all.Add(this); }
		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public void SetActive(bool value) => activeSelf = value;
		public static GameObject FindGameObjectWithTag(string tag) => all.FirstOrDefault(o => o.activeSelf && o.tag == tag);
	}

	public class Component
	{
		public GameObject gameObject;
		public bool enabled = true;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	// No parents here: local rotation is rotation.
	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Quaternion localRotation { get => rotation; set => rotation = value; }
		public Vector3 localEulerAngles
		{
			get
			{
				var q = rotation;
				return new Vector3(Degrees(MathF.Asin(Math.Clamp(2 * (q.w * q.x - q.y * q.z), -1, 1))),
					Degrees(MathF.Atan2(2 * (q.x * q.z + q.w * q.y), 1 - 2 * (q.x * q.x + q.y * q.y))),
					Degrees(MathF.Atan2(2 * (q.x * q.y + q.w * q.z), 1 - 2 * (q.x * q.x + q.z * q.z))));
			}
		}
		static float Degrees(float radians) => (radians / Quaternion.Rad + 360) % 360;
		public void Rotate(float x, float y, float z) => rotation *= Quaternion.Euler(x, y, z);
		public void Rotate(Vector3 eulers) => Rotate(eulers.x, eulers.y, eulers.z);
		public void Translate(float x, float y, float z) => position += rotation * new Vector3(x, y, z);
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
		// Messages reach private methods too, as in the engine.
		internal void Send(string method, params object[] args) =>
			GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
		public static void print(object message) => Console.WriteLine(message);
		public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0);
		public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.Schedule(gameObject, time, repeatRate, () => Send(methodName));
		public static void Destroy(GameObject obj) { obj.destroyed = true; GameObject.all.Remove(obj); }
		public static void Destroy(GameObject obj, float t) => Engine.Schedule(obj, t, 0, () => Destroy(obj));
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
	}

	// Flags that add up; FreezeAll also holds the other position axes.
	[Flags] public enum RigidbodyConstraints { None = 0, FreezePositionY = 1, FreezeRotation = 2, FreezeAll = 7 }

	public class Rigidbody : Component
	{
		public RigidbodyConstraints constraints;
		public bool useGravity;
	}

	public class Collider : Component { }

	public class Collision
	{
		public GameObject gameObject;
	}

	public class MeshRenderer : Component { }

	public class Canvas : Component { }

	public class Camera : Component
	{
		public float fieldOfView = 60;
	}

	// No sound here.
	public class AudioSource : Component
	{
		public void Play() { }
	}

	// The engine's side, since no engine starts the scripts: it loads levels, runs frames and reports touches.
	public static class Engine
	{
		class Timed { public GameObject owner; public float due, repeat; public Action call; }
		static readonly List<Timed> timed = new List<Timed>();

		internal static void Schedule(GameObject owner, float delay, float repeat, Action call) =>
			timed.Add(new Timed { owner = owner, due = Time.time + delay, repeat = repeat, call = call });

		// A new level starts with none of the objects or timed calls of the one before.
		public static void Load(string level)
		{
			GameObject.all.ToList().ForEach(MonoBehaviour.Destroy);
			timed.Clear();
			Application.loadedLevelName = level;
			Application.levelAsked = null;
		}

		// Clears all objects, saved values and what was asked or set, so that a test starts clean.
		public static void Reset()
		{
			Load(null);
			PlayerPrefs.DeleteAll();
			Time.time = 0;
			Time.timeScale = 1;
			Application.url = null;
			Application.quit = false;
			Input.held.Clear();
			Input.acceleration = default;
			CrossPlatformInputManager.axes.Clear();
			StartAppWrapper.adLoaded = false;
			AdsManager.Instance.asked.Clear();
		}

		static List<MonoBehaviour> Running() => GameObject.all.Where(o => o.activeSelf)
			.SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();

		// One frame: Start before a behaviour's first update, FixedUpdate, Update, then the timed calls that are due.
		public static void Frame(float step = 0.02f)
		{
			foreach (var b in Running().Where(b => !b.started))
			{
				b.started = true;
				b.Send("Start");
			}
			Time.deltaTime = step * Time.timeScale;
			Time.time += Time.deltaTime;
			Running().ForEach(b => b.Send("FixedUpdate"));
			Running().ForEach(b => b.Send("Update"));
			Timed t;
			while ((t = timed.Where(c => c.due <= Time.time).OrderBy(c => c.due).FirstOrDefault()) != null)
			{
				bool live = !t.owner.destroyed;
				if (live && t.repeat > 0) t.due += t.repeat; else timed.Remove(t);
				if (live) t.call();
			}
			Input.released.Clear();
		}

		// Reports that a and b touch: OnCollisionEnter, or OnTriggerEnter for a trigger, to the behaviours of both.
		public static void Touch(GameObject a, GameObject b, bool trigger = false)
		{
			Tell(a, b, trigger);
			Tell(b, a, trigger);
		}

		static void Tell(GameObject to, GameObject other, bool trigger)
		{
			foreach (var b in to.components.OfType<MonoBehaviour>().ToList())
				if (trigger) b.Send("OnTriggerEnter", other.GetComponent<Collider>());
				else b.Send("OnCollisionEnter", new Collision { gameObject = other });
		}
	}
}
