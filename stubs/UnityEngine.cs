// Stand-in for the Unity engine (UnityEngine), which is not on these machines and is not rebuilt.
// It holds only the members the game's scripts call, plus the engine's own part that any run needs:
// GameObjects and their components, one frame step sending Awake/Start (once), FixedUpdate, Update
// and OnGUI by name, time, mouse input set by the host, recorded GUI draws and button hits, level
// loads, a PlayerPrefs store in memory, one simple camera projection and bounds-only raycasts.
// No physics, animation blending, audio or rendering is simulated.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name = "";
	}

	public class Texture : Object { }

	public class AudioClip : Object { }

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		// Unity 4's Component.active stands for its GameObject's state.
		public bool active { get { return gameObject.active; } set { gameObject.SetActive(value); } }

		public bool CompareTag(string tag) { return gameObject.tag == tag; }

		internal bool started;
		internal bool awoken;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) { Debug.Log(message); }
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool active = true;
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name = "GameObject")
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Host.objects.Add(this);
		}

		public void SetActive(bool value) { active = value; }

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			component.name = name;
			Host.Deserialize(component);
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
				if (c is T) return (T)c;
			return null;
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public Collider collider { get { return GetComponent<Collider>(); } }

		// Calls the named method on every component of this object, as physics does for trigger messages.
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component c in components.ToArray())
				Host.Send(c, methodName, value);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 up { get { return rotation * Vector3.up; } }

		public void Rotate(Vector3 eulerAngles) { Rotate(eulerAngles.x, eulerAngles.y, eulerAngles.z); }

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		}

		public void LookAt(Transform target)
		{
			Vector3 f = (target.position - position).normalized;
			Vector3 r = Vector3.Cross(Vector3.up, f).normalized;
			Vector3 u = Vector3.Cross(f, r);
			rotation = Quaternion.FromAxes(r, u, f);
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	// A box the size of `size` around its object's position: all that raycasts look at.
	public class Collider : Component
	{
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public class WheelCollider : Collider
	{
		public float motorTorque;
		public float brakeTorque;
	}

	public class Collision { }

	public class ParticleSystem : Component
	{
		public bool isPlaying;
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1f;
		public float pitch = 1f;
		public bool isPlaying;
		public void Play() { isPlaying = true; }
	}

	public enum WrapMode { Default = 0, Once = 1, Loop = 2 }

	public class AnimationState
	{
		public int layer;
		public WrapMode wrapMode;
		public float length = 1f;
		public float time;
		internal bool playing;
	}

	// Clips play for their length (1 s unless set) and then stop, unless they loop; playing a clip
	// stops the others on its layer.
	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string clip]
		{
			get
			{
				AnimationState state;
				if (!states.TryGetValue(clip, out state)) states[clip] = state = new AnimationState();
				return state;
			}
		}

		/// <summary>
		/// Play always returns true, and both Play and the indexer make a new state for a clip name
		/// never added; Unity returns false or null for a clip it does not hold.
		/// </summary>
		public bool Play(string clip)
		{
			AnimationState state = this[clip];
			foreach (AnimationState other in states.Values)
				if (other.layer == state.layer) other.playing = false;
			state.playing = true;
			state.time = 0;
			return true;
		}

		public bool IsPlaying(string clip) { return states.ContainsKey(clip) && states[clip].playing; }

		internal void Advance(float deltaTime)
		{
			foreach (AnimationState state in states.Values)
			{
				if (!state.playing) continue;
				state.time += deltaTime;
				if (state.time >= state.length && state.wrapMode != WrapMode.Loop) state.playing = false;
			}
		}
	}

	public class Camera : Behaviour
	{
		// Screen pixels for one world unit: the projection looks along +z without perspective.
		const float PixelsPerUnit = 100f;

		/// <summary>
		/// When no camera is tagged MainCamera, this stub returns the first camera found, and it
		/// ignores enabled and active state; Unity returns null unless an enabled camera carries
		/// that tag.
		/// </summary>
		public static Camera main
		{
			get
			{
				Camera first = null;
				foreach (GameObject go in Host.objects)
				{
					Camera cam = go.GetComponent<Camera>();
					if (cam == null) continue;
					if (go.tag == "MainCamera") return cam;
					if (first == null) first = cam;
				}
				return first;
			}
		}

		/// <summary>
		/// The camera's rotation and projection settings are ignored, so results differ from
		/// Unity's for any rotated or perspective camera.
		/// </summary>
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) * PixelsPerUnit + Screen.width / 2f, (p.y - c.y) * PixelsPerUnit + Screen.height / 2f, p.z - c.z);
		}

		public Ray ScreenPointToRay(Vector3 s)
		{
			Vector3 c = transform.position;
			return new Ray(new Vector3(c.x + (s.x - Screen.width / 2f) / PixelsPerUnit, c.y + (s.y - Screen.height / 2f) / PixelsPerUnit, c.z), Vector3.forward);
		}
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
		public Vector3 GetPoint(float distance) { return origin + direction * distance; }
	}

	public struct Plane
	{
		Vector3 normal;
		float distance;

		public Plane(Vector3 inNormal, Vector3 inPoint)
		{
			normal = inNormal.normalized;
			distance = -Vector3.Dot(normal, inPoint);
		}

		public bool Raycast(Ray ray, out float enter)
		{
			float along = Vector3.Dot(ray.direction, normal);
			float toPlane = -Vector3.Dot(ray.origin, normal) - distance;
			if (Mathf.Abs(along) < 1e-6f)
			{
				enter = 0;
				return false;
			}
			enter = toPlane / along;
			return enter > 0;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		// Hits the nearest active collider whose box the ray enters within maxDistance.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			float best = maxDistance;
			foreach (GameObject go in Host.objects)
			{
				// Only the object's active flag is checked. Unity also skips disabled colliders
				// and uses each collider's real shape, rotation and scale, where this stub tests
				// an axis-aligned box.
				if (!go.active) continue;
				foreach (Component c in go.components)
				{
					Collider col = c as Collider;
					if (col == null) continue;
					// Because near starts at 0, a ray that begins inside a box hits it at distance
					// 0; Unity's Raycast does not report a collider that contains the origin.
					float near = 0, far = best;
					Vector3 min = go.transform.position - col.size * 0.5f, max = go.transform.position + col.size * 0.5f;
					for (int axis = 0; axis < 3 && near <= far; axis++)
					{
						float o = ray.origin[axis], d = ray.direction[axis];
						if (Mathf.Abs(d) < 1e-6f)
						{
							if (o < min[axis] || o > max[axis]) far = -1;
							continue;
						}
						float t1 = (min[axis] - o) / d, t2 = (max[axis] - o) / d;
						near = Math.Max(near, Math.Min(t1, t2));
						far = Math.Min(far, Math.Max(t1, t2));
					}
					// far starts at the best hit so far, so a hit here is nearer than any before it.
					if (near <= far)
					{
						best = near;
						hitInfo.collider = col;
					}
				}
			}
			return hitInfo.collider != null;
		}
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static bool operator ==(Vector2 a, Vector2 b) { return (a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) < 9.99999944E-11f; }
		public static bool operator !=(Vector2 a, Vector2 b) { return !(a == b); }
		public override bool Equals(object other) { return other is Vector2 && this == (Vector2)other; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode(); }
		public override string ToString() { return "(" + x.ToString("F1") + ", " + y.ToString("F1") + ")"; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }

		/// <summary>
		/// Any index other than 0 or 1 gives z here; Unity throws IndexOutOfRangeException outside
		/// 0 to 2.
		/// </summary>
		public float this[int i] { get { return i == 0 ? x : i == 1 ? y : z; } }

		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public float magnitude { get { return Mathf.Sqrt(x * x + y * y + z * z); } }
		public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : new Vector3(0, 0, 0); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
		public static bool operator ==(Vector3 a, Vector3 b) { Vector3 d = a - b; return d.x * d.x + d.y * d.y + d.z * d.z < 9.99999944E-11f; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals(object other) { return other is Vector3 && this == (Vector3)other; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode(); }
		public override string ToString() { return "(" + x.ToString("F1") + ", " + y.ToString("F1") + ", " + z.ToString("F1") + ")"; }

		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		public static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { t = Mathf.Clamp01(t); return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3(q.x, q.y, q.z);
			return u * (2f * Vector3.Dot(u, v)) + v * (q.w * q.w - Vector3.Dot(u, u)) + Vector3.Cross(u, v) * (2f * q.w);
		}

		public static bool operator ==(Quaternion a, Quaternion b) { return Math.Abs(a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w) > 0.999999f; }
		public static bool operator !=(Quaternion a, Quaternion b) { return !(a == b); }
		public override bool Equals(object other) { return other is Quaternion && this == (Quaternion)other; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode() ^ w.GetHashCode(); }

		public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
		{
			t = Mathf.Clamp01(t);
			if (a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0) b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
			Quaternion q = new Quaternion(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t, a.w + (b.w - a.w) * t);
			float m = Mathf.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion(q.x / m, q.y / m, q.z / m, q.w / m);
		}

		// Rotation about z, then x, then y, in degrees, as Unity applies Euler angles.
		internal static Quaternion Euler(float x, float y, float z)
		{
			return Axis(0, 1, 0, y) * Axis(1, 0, 0, x) * Axis(0, 0, 1, z);
		}

		static Quaternion Axis(float ax, float ay, float az, float degrees)
		{
			float h = degrees * Mathf.PI / 360f, s = (float)Math.Sin(h);
			return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(h));
		}

		// The rotation whose local x, y and z axes are r, u and f (orthonormal).
		internal static Quaternion FromAxes(Vector3 r, Vector3 u, Vector3 f)
		{
			float trace = r.x + u.y + f.z;
			if (trace > 0)
			{
				float s = Mathf.Sqrt(trace + 1f) * 2f;
				return new Quaternion((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, 0.25f * s);
			}
			if (r.x > u.y && r.x > f.z)
			{
				float s = Mathf.Sqrt(1f + r.x - u.y - f.z) * 2f;
				return new Quaternion(0.25f * s, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
			}
			if (u.y > f.z)
			{
				float s = Mathf.Sqrt(1f + u.y - r.x - f.z) * 2f;
				return new Quaternion((u.x + r.y) / s, 0.25f * s, (f.y + u.z) / s, (f.x - r.z) / s);
			}
			float t = Mathf.Sqrt(1f + f.z - r.x - u.y) * 2f;
			return new Quaternion((f.x + r.z) / t, (f.y + u.z) / t, 0.25f * t, (r.y - u.x) / t);
		}
	}

	public static class Mathf
	{
		public const float PI = (float)Math.PI;
		public static float Sqrt(float f) { return (float)Math.Sqrt(f); }
		public static float Abs(float f) { return Math.Abs(f); }
		public static int Abs(int value) { return Math.Abs(value); }
		public static float Atan2(float y, float x) { return (float)Math.Atan2(y, x); }
		public static float Clamp01(float f) { return f < 0 ? 0 : f > 1 ? 1 : f; }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector2 p) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public enum ScaleMode { StretchToFill }

	public class GUIStyle
	{
		public int fontSize;
	}

	// One GUI call of a frame, as recorded for the host: a texture draw, a text area, a label or a button.
	public class GUICall
	{
		public string kind;
		public Rect rect;
		public Texture texture;
		public string text;
		public Color color;
	}

	public static class GUI
	{
		public static Color color = new Color(1, 1, 1, 1);
		public static bool enabled = true;

		static void Record(string kind, Rect rect, Texture texture, string text)
		{
			Host.guiCalls.Add(new GUICall { kind = kind, rect = rect, texture = texture, text = text, color = color });
		}

		public static void DrawTexture(Rect position, Texture image) { Record("DrawTexture", position, image, null); }

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) { Record("DrawTexture", position, image, null); }

		public static string TextArea(Rect position, string text) { Record("TextArea", position, null, text); return text; }

		/// <summary>
		/// The style is ignored and the text comes back unchanged, since no typing is simulated; in
		/// Unity the style sets how the text is drawn.
		/// </summary>
		public static string TextArea(Rect position, string text, GUIStyle style) { Record("TextArea", position, null, text); return text; }

		public static void Label(Rect position, string text, GUIStyle style) { Record("Label", position, null, text); }

		// True for a press inside the button this frame; GUI y runs down from the top, Input y up from the bottom.
		public static bool Button(Rect position, string text)
		{
			Record("Button", position, null, text);
			Vector3 m = Input.mousePosition;
			// This stub answers on the press frame. Unity's button returns true when the mouse is
			// released over it after being pressed on it, so a press alone does not click it.
			return enabled && Input.GetMouseButtonDown(0) && position.Contains(new Vector2(m.x, Screen.height - m.y));
		}
	}

	public static class Screen
	{
		public static int width { get { return Host.screenWidth; } }
		public static int height { get { return Host.screenHeight; } }
	}

	public static class Time
	{
		public static float time;
		public static float deltaTime;
		public static float timeScale = 1f;
		public static float realtimeSinceStartup;
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		internal static bool down, up;
		/// <summary>
		/// Only button 0 is ever down and other buttons always read false, unlike Unity, which also
		/// reports the right and middle buttons.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static int GetInt(string key) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : 0; }
		public static float GetFloat(string key) { object v; return values.TryGetValue(key, out v) && v is float ? (float)v : 0f; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Application
	{
		public static string loadedLevelName = "";
		/// <summary>
		/// Only records the request, leaving the scene objects and loadedLevelName unchanged; Unity
		/// replaces the scene with the named level.
		/// </summary>
		public static void LoadLevel(string name) { Host.levelsLoaded.Add(name); }
		public static void LoadLevel(int index) { Host.levelsLoaded.Add(index.ToString()); }
		public static void CaptureScreenshot(string filename) { Host.screenshots.Add(filename); }
	}

	public static class Debug
	{
		public static void Log(object message) { Host.log.Add(message == null ? "Null" : message.ToString()); }
	}

	// The engine's own side, driven by whoever runs the scene (a test or the example): it builds the
	// scene, sets the mouse, steps frames and reads back what the scripts drew and asked for.
	public static class Host
	{
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static readonly List<GUICall> guiCalls = new List<GUICall>();
		public static readonly List<string> levelsLoaded = new List<string>();
		public static readonly List<string> screenshots = new List<string>();
		public static readonly List<string> log = new List<string>();
		public static int screenWidth = 1024, screenHeight = 768;
		static bool pressNext, releaseNext;

		// Empties the scene and restarts time; PlayerPrefs stay, as they do on a device.
		public static void NewScene(int width = 1024, int height = 768, string levelName = "")
		{
			objects.Clear(); guiCalls.Clear(); levelsLoaded.Clear(); screenshots.Clear(); log.Clear();
			screenWidth = width; screenHeight = height;
			Application.loadedLevelName = levelName;
			Time.time = 0; Time.deltaTime = 0; Time.timeScale = 1f; Time.realtimeSinceStartup = 0;
			Input.mousePosition = new Vector3(0, 0, 0);
			pressNext = releaseNext = false;
		}

		public static void MoveMouse(float x, float y) { Input.mousePosition = new Vector3(x, y, 0); }

		// The press or release shows in the next frame; x and y are Input coordinates (y up).
		public static void Press(float x, float y) { MoveMouse(x, y); pressNext = true; }

		public static void Release(float x, float y) { MoveMouse(x, y); releaseNext = true; }

		public static void Frame(float seconds = 0.02f)
		{
			Input.down = pressNext; Input.up = releaseNext;
			pressNext = releaseNext = false;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.realtimeSinceStartup += seconds;
			List<Component> live = new List<Component>();
			foreach (GameObject go in objects.ToArray())
				if (go.active)
					foreach (Component c in go.components)
						if (!(c is Behaviour) || ((Behaviour)c).enabled) live.Add(c);
			// Awake runs at the first frame and only for enabled behaviours on active objects;
			// Unity calls it as soon as a component is added to an active object, even if the
			// script is disabled.
			foreach (Component c in live)
				if (!c.awoken) { c.awoken = true; Send(c, "Awake", null); }
			foreach (Component c in live)
				if (!c.started) { c.started = true; Send(c, "Start", null); }
			// FixedUpdate runs once per frame with the frame's deltaTime; Unity runs it on a fixed
			// timestep, so zero or several times in a frame.
			foreach (Component c in live) Send(c, "FixedUpdate", null);
			foreach (Component c in live) Send(c, "Update", null);
			foreach (Component c in live)
				if (c is Animation) ((Animation)c).Advance(Time.deltaTime);
			guiCalls.Clear();
			foreach (Component c in live)
			{
				GUI.color = new Color(1, 1, 1, 1);
				GUI.enabled = true;
				// OnGUI is called once per frame here; Unity calls it once for each GUI event,
				// such as layout and repaint, so usually several times a frame.
				Send(c, "OnGUI", null);
			}
			Input.down = Input.up = false;
		}

		public static void Frames(int count, float seconds = 0.02f)
		{
			for (int i = 0; i < count; i++) Frame(seconds);
		}

		// Presses in one frame and releases in the next, as a tap does.
		public static void Tap(float x, float y)
		{
			Press(x, y); Frame();
			Release(x, y); Frame();
		}

		internal static void Send(Component c, string methodName, object value)
		{
			for (Type t = c.GetType(); t != null && t != typeof(Component); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != methodName) continue;
					int n = m.GetParameters().Length;
					if (n > 1) continue;
					// An exception from a script method stops the frame and reaches the caller of
					// Frame with its own stack trace; Unity logs it and keeps running the other
					// scripts.
					try { m.Invoke(c, n == 0 ? null : new object[] { value }); }
					catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
					return;
				}
			}
		}

		// What Unity's serializer does for a new component: public style and array fields are never null.
		internal static void Deserialize(Component c)
		{
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				if (f.GetValue(c) != null) continue;
				if (f.FieldType == typeof(GUIStyle)) f.SetValue(c, new GUIStyle());
				else if (f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
			}
		}
	}
}
