// Stand-in for the UnityEngine engine, which is not rebuilt here: the objects, maths, time, input,
// physics and frame loop that the scripts and the example call, in world coordinates only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;
		public static implicit operator bool(Object o) { return o is not null && !o.destroyed; }

		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) {
			// Only the object's own components are copied, shallowly, and references among them
			// still point at the original. Unity also clones the children and remaps such
			// references.
			GameObject copy = new GameObject(original.name + "(Clone)");
			foreach (Component c in original.components) {
				if (c is Transform) continue;
				Component clone = (Component)c.MemberwiseClone();
				if (clone is MonoBehaviour m) m.awoken = m.started = false;
				copy.Attach(clone);
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.SetActive(original.activeSelf);
			return copy;
		}
		public static void Destroy(Object obj) { if (obj) Engine.doomed.Add(obj); }
		public static void DestroyImmediate(Object obj, bool allowDestroyingAssets = false) { if (obj) Engine.Remove(obj); }
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public int layer;
		public Transform transform;
		internal readonly List<Component> components = new List<Component>();
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public GameObject gameObject { get { return this; } }

		public GameObject(string name = "New Game Object") {
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}
		/// <summary>
		/// Only the flag changes; Unity also sends OnEnable or OnDisable here.
		/// </summary>
		public void SetActive(bool value) { activeSelf = value; }
		/// <summary>
		/// Awake is deferred to the next Engine.Step, after the caller has set fields. Unity runs
		/// it inside AddComponent on an active object.
		/// </summary>
		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			Attach(c);
			return c;
		}
		internal void Attach(Component c) {
			c.gameObject = this;
			c.name = name;
			if (c is Transform t) {
				if (transform != null) t.position = transform.position;
				components.Remove(transform);
				transform = t;
			}
			components.Add(c);
		}
		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
		public T GetComponent<T>() { return GetComponents<T>().FirstOrDefault(); }
		public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy); }
		/// <summary>
		/// A message that no script receives is silently dropped, where Unity logs an error by
		/// default.
		/// </summary>
		public void SendMessage(string methodName, object value = null) {
			foreach (MonoBehaviour s in GetComponents<MonoBehaviour>()) Engine.Call(s, methodName, value);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;
		public Coroutine StartCoroutine(IEnumerator routine) {
			Coroutine c = new Coroutine { owner = this, routine = routine };
			Engine.coroutines.Add(c);
			Engine.Resume(c);
			return c;
		}
		public void StopAllCoroutines() { Engine.coroutines.RemoveAll(c => c.owner == this); }
		/// <summary>
		/// Built on a coroutine, so StopAllCoroutines also cancels it, unlike Unity, where only
		/// CancelInvoke does.
		/// </summary>
		public void Invoke(string methodName, float time) { StartCoroutine(Later(methodName, time)); }
		IEnumerator Later(string methodName, float time) {
			yield return new WaitForSeconds(time);
			Engine.Call(this, methodName);
		}
		public static void print(object message) { Debug.Log(message); }
	}

	public class Coroutine {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float at;
		internal int frame;
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component, IEnumerable {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();
		/// <summary>
		/// Setting a parent only links the two; moving or rotating the parent later leaves the
		/// child in place, unlike Unity.
		/// </summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * new Vector3(0, 0, 1); } }
		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
		public void Translate(Vector3 translation) { position += rotation * translation; }
		public void Rotate(Vector3 axis, float angle) { rotation = rotation * Quaternion.AngleAxis(angle, axis); }
		public void LookAt(Vector3 worldPosition) { rotation = Quaternion.LookRotation(worldPosition - position); }
	}

	public class RectTransform : Transform { }

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 down { get { return new Vector3(0, -1, 0); } }
		public float sqrMagnitude { get { return x * x + y * y + z * z; } }
		public float magnitude { get { return MathF.Sqrt(sqrMagnitude); } }
		public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }
		public static Vector3 operator /(Vector3 a, float d) { return a * (1 / d); }
		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static float SqrMagnitude(Vector3 v) { return v.sqrMagnitude; }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * Mathf.Clamp01(t); }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z); }
	}

	public struct Quaternion {
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }
		public static Quaternion AngleAxis(float angle, Vector3 axis) {
			axis = axis.normalized;
			float half = angle * Mathf.Deg2Rad / 2, s = MathF.Sin(half);
			return new Quaternion(axis.x * s, axis.y * s, axis.z * s, MathF.Cos(half));
		}
		// The engine's order: about z, then x, then y.
		public static Quaternion Euler(Vector3 e) {
			return AngleAxis(e.y, Vector3.up) * AngleAxis(e.x, new Vector3(1, 0, 0)) * AngleAxis(e.z, new Vector3(0, 0, 1));
		}
		public static Quaternion LookRotation(Vector3 forward) {
			Vector3 f = forward.normalized;
			return Euler(new Vector3(-MathF.Asin(f.y) * Mathf.Rad2Deg, MathF.Atan2(f.x, f.z) * Mathf.Rad2Deg, 0));
		}
		public Vector3 eulerAngles {
			get {
				float ex = MathF.Asin(Math.Clamp(2 * (w * x - y * z), -1, 1));
				float ey = MathF.Atan2(2 * (w * y + x * z), 1 - 2 * (x * x + y * y));
				float ez = MathF.Atan2(2 * (w * z + x * y), 1 - 2 * (x * x + z * z));
				return new Vector3(Degrees(ex), Degrees(ey), Degrees(ez));
			}
		}
		static float Degrees(float radians) { return (radians * Mathf.Rad2Deg + 360) % 360; }
		public static Quaternion operator *(Quaternion a, Quaternion b) {
			return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}
		public static Vector3 operator *(Quaternion q, Vector3 v) {
			Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0) * new Quaternion(-q.x, -q.y, -q.z, q.w);
			return new Vector3(r.x, r.y, r.z);
		}
	}

	public static class Mathf {
		public const float Deg2Rad = MathF.PI / 180, Rad2Deg = 180 / MathF.PI;
		public static float Clamp01(float value) { return Math.Clamp(value, 0, 1); }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
		public static float MoveTowards(float current, float target, float maxDelta) {
			return Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;
		}
		public static float PingPong(float t, float length) { return length - Math.Abs(((t % (2 * length)) + 2 * length) % (2 * length) - length); }
	}

	public static class Time {
		/// <summary>
		/// smoothDeltaTime always equals deltaTime, and time is not switched to the fixed clock
		/// during FixedUpdate, unlike Unity on both counts.
		/// </summary>
		public static float time, deltaTime, smoothDeltaTime, timeScale = 1, fixedDeltaTime = 0.02f;
		public static int frameCount;
	}

	public enum KeyCode { Backspace, Escape, Space, Alpha7, F, H, K, Q, R }

	public static class Input {
		static HashSet<string> held = new HashSet<string>(), before = new HashSet<string>();
		// The host names what is held in the coming frame: KeyCode names, and Rewired actions as "0.Jump".
		public static void Hold(IEnumerable<string> buttons) {
			before = held;
			held = new HashSet<string>(buttons);
		}
		internal static bool Held(string button) { return held.Contains(button); }
		internal static bool Down(string button) { return held.Contains(button) && !before.Contains(button); }
		internal static bool Up(string button) { return !held.Contains(button) && before.Contains(button); }
		public static bool GetKey(KeyCode key) { return Held(key.ToString()); }
		/// <summary>
		/// The name is parsed as a KeyCode member, ignoring case, so "space" works but "7" fails,
		/// though Unity accepts it.
		/// </summary>
		public static bool GetKey(string name) { return GetKey(Enum.Parse<KeyCode>(name, true)); }
		public static bool GetKeyDown(KeyCode key) { return Down(key.ToString()); }
		public static bool GetKeyUp(KeyCode key) { return Up(key.ToString()); }
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Random {
		static readonly System.Random random = new System.Random();
		public static Vector3 insideUnitSphere {
			get {
				Vector3 v;
				do v = new Vector3(Next(), Next(), Next()); while (v.sqrMagnitude > 1);
				return v;
			}
		}
		static float Next() { return (float)random.NextDouble() * 2 - 1; }
	}

	public enum ForceMode { Force, Impulse }

	public class Rigidbody : Component {
		public Vector3 velocity;
		public bool isKinematic;
		public float mass = 1;
		Vector3 force, impulse, moveTo;
		bool moving;
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public void MovePosition(Vector3 position) {
			moving = true;
			moveTo = position;
		}
		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) {
			if (mode == ForceMode.Impulse) impulse += force;
			else this.force += force;
		}
		/// <summary>
		/// A radius of 0 gives no force here; Unity applies the full force at any distance.
		/// </summary>
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius) {
			Vector3 away = position - explosionPosition;
			if (away.magnitude < explosionRadius) AddForce(away.normalized * explosionForce * (1 - away.magnitude / explosionRadius));
		}
		/// <summary>
		/// No gravity and no collision response: a body moves only by its own velocity and
		/// MovePosition, unlike Unity's default rigidbody.
		/// </summary>
		internal void Step(float dt) {
			if (moving) position = moveTo;
			if (!isKinematic) {
				velocity += (impulse + force * dt) / mass;
				position += velocity * dt;
			}
			force = impulse = Vector3.zero;
			moving = false;
		}
	}

	public class Collider : Component {
		public bool isTrigger;
	}

	public class SphereCollider : Collider {
		public float radius = 0.5f;
	}

	public static class Physics {
		internal static HashSet<(SphereCollider, SphereCollider)> touching = new HashSet<(SphereCollider, SphereCollider)>();
		public static Collider[] OverlapSphere(Vector3 position, float radius) {
			return Engine.Live<SphereCollider>().Where(c => Vector3.Distance(c.transform.position, position) < radius + c.radius).ToArray();
		}
		internal static void Step(float dt) {
			foreach (Rigidbody rb in Engine.Live<Rigidbody>()) rb.Step(dt);
			List<SphereCollider> all = Engine.Live<SphereCollider>();
			HashSet<(SphereCollider, SphereCollider)> now = new HashSet<(SphereCollider, SphereCollider)>();
			// Any pair that includes a trigger counts, with no rigidbody needed on either side as
			// Unity requires.
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
					if ((all[i].isTrigger || all[j].isTrigger) && all[i].gameObject != all[j].gameObject
						&& Vector3.Distance(all[i].transform.position, all[j].transform.position) < all[i].radius + all[j].radius)
						now.Add((all[i], all[j]));
			foreach (var pair in now.Except(touching)) Send("OnTriggerEnter", pair);
			foreach (var pair in touching.Except(now).Where(p => p.Item1 && p.Item2)) Send("OnTriggerExit", pair);
			touching = now;
		}
		static void Send(string message, (SphereCollider a, SphereCollider b) pair) {
			pair.a.gameObject.SendMessage(message, pair.b);
			pair.b.gameObject.SendMessage(message, pair.a);
		}
	}

	public class LineRenderer : Component {
		public Vector3[] positions = new Vector3[2];
		public void SetPosition(int index, Vector3 position) { positions[index] = position; }
		public Vector3 GetPosition(int index) { return positions[index]; }
	}

	public class Animator : Behaviour {
		public string state;
		public List<string> triggers = new List<string>();
		public void SetTrigger(string name) { triggers.Add(name); }
		public void Play(string stateName) { state = stateName; }
	}

	public struct Keyframe {
		public float time, value;
		public Keyframe(float time, float value) { this.time = time; this.value = value; }
	}

	public class AnimationCurve {
		public Keyframe[] keys;
		public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }
		/// <summary>
		/// Linear between keys. Unity's Keyframe(time, value) has flat tangents and eases, so
		/// Ramp(2) at 0.5 gives 0.25 here but about 0.16 in Unity.
		/// </summary>
		public float Evaluate(float time) {
			if (keys.Length == 0) return 0;
			if (time <= keys[0].time) return keys[0].value;
			for (int i = 1; i < keys.Length; i++)
				if (time <= keys[i].time) return Mathf.Lerp(keys[i - 1].value, keys[i].value, (time - keys[i - 1].time) / (keys[i].time - keys[i - 1].time));
			return keys[keys.Length - 1].value;
		}
	}

	public static class QualitySettings {
		public static readonly string[] names = { "Very Low", "Low", "Medium", "High", "Very High", "Ultra" };
		static int level = names.Length - 1;
		public static int GetQualityLevel() { return level; }
		public static void SetQualityLevel(int index, bool applyExpensiveChanges = true) { level = Math.Clamp(index, 0, names.Length - 1); }
		public static void IncreaseLevel(bool applyExpensiveChanges = false) { SetQualityLevel(level + 1); }
		public static void DecreaseLevel(bool applyExpensiveChanges = false) { SetQualityLevel(level - 1); }
	}

	public static class Application {
		/// <summary>
		/// Only raises a flag that Host checks between frames and lines, so the current frame runs
		/// to its end, unlike Unity, where the player closes.
		/// </summary>
		public static void Quit() { Engine.quit = true; }
	}

	public struct LayerMask {
		public int value;
		public static implicit operator int(LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
	}

	public class AudioClip : Object { }

	public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
	public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

	/// <summary>The host's side of the engine: the scene's objects and the frame loop.</summary>
	public static class Engine {
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> doomed = new List<Object>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static float fixedTime;
		public static bool quit;

		public static void Reset() {
			Time.time = fixedTime = Time.frameCount = 0;
			Time.timeScale = 1;
			quit = false;
			QualitySettings.SetQualityLevel(QualitySettings.names.Length - 1);
			Input.Hold(new string[0]);
			Input.Hold(new string[0]);
			SceneManager.pending = null;
			Unload();
		}
		static void Unload() {
			objects.Clear();
			doomed.Clear();
			coroutines.Clear();
			Physics.touching.Clear();
		}

		/// <summary>One frame, given the unscaled time it lasts.</summary>
		public static void Step(float unscaledDeltaTime) {
			Time.frameCount++;
			float dt = Time.deltaTime = Time.smoothDeltaTime = unscaledDeltaTime * Time.timeScale;
			Time.time += dt;
			List<MonoBehaviour> scripts = Live<MonoBehaviour>();
			foreach (MonoBehaviour s in scripts.Where(s => !s.awoken)) {
				s.awoken = true;
				Call(s, "Awake");
			}
			foreach (MonoBehaviour s in scripts.Where(s => !s.started && s.enabled)) {
				s.started = true;
				Call(s, "Start");
			}
			// No cap on catch-up steps, unlike Unity's maximumDeltaTime: a large scaled frame runs
			// every FixedUpdate it owes.
			for (fixedTime += dt; fixedTime >= Time.fixedDeltaTime; fixedTime -= Time.fixedDeltaTime) {
				Time.deltaTime = Time.fixedDeltaTime;
				Each("FixedUpdate");
				Physics.Step(Time.fixedDeltaTime);
			}
			Time.deltaTime = dt;
			Each("Update");
			foreach (Coroutine c in coroutines.ToList())
				if (c.frame < Time.frameCount && c.at <= Time.time && c.owner) Resume(c);
			Each("LateUpdate");
			foreach (Object o in doomed) Remove(o);
			doomed.Clear();
			if (SceneManager.pending != null) {
				string scene = SceneManager.pending;
				SceneManager.pending = null;
				Unload();
				SceneManager.scenes[scene]();
			}
		}

		internal static List<T> Live<T>() { return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList(); }
		static void Each(string method) {
			foreach (MonoBehaviour s in Live<MonoBehaviour>())
				if (s.started && s.enabled && s && s.gameObject.activeInHierarchy) Call(s, method);
		}

		internal static void Call(MonoBehaviour script, string method, object value = null) {
			MethodInfo m = script.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if (m == null || m.GetParameters().Length > 1) return;
			object[] args = m.GetParameters().Select(p => value is IConvertible ? Convert.ChangeType(value, p.ParameterType) : value).ToArray();
			Report(() => m.Invoke(script, args));
		}
		internal static void Resume(Coroutine c) {
			bool more = false;
			Report(() => more = c.routine.MoveNext());
			if (!more) {
				coroutines.Remove(c);
				return;
			}
			c.at = Time.time + (c.routine.Current is WaitForSeconds w ? w.seconds : 0);
			c.frame = Time.frameCount;
		}
		// A script's exception is printed, as in the engine's console, and the frame goes on.
		static void Report(Action action) {
			try {
				action();
			} catch (Exception e) {
				Console.Error.WriteLine(e is TargetInvocationException ? e.InnerException : e);
			}
		}

		internal static void Remove(Object o) {
			o.destroyed = true;
			if (o is GameObject g) {
				objects.Remove(g);
				g.transform.parent = null;
				foreach (Component c in g.components) c.destroyed = true;
			} else if (o is Component c) {
				c.gameObject.components.Remove(c);
			}
		}
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		// The host's builders, by scene name.
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static string pending;
		public static void LoadScene(string sceneName) { pending = sceneName; }
	}
}
