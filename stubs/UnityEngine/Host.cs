// Stand-in for the Unity engine's runtime: the scene, the frame loop, scene loading, Time, Input, Screen,
// Application, PlayerPrefs (kept in a file), Debug, QualitySettings, SystemInfo; and Host, the stand-in's own
// API through which a host program (the example, the tests) does the engine's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>One thing that the last frame drew, in screen pixels with the origin top-left.</summary>
	public class Drawn
	{
		public string Kind, Text;
		public Rect Rect;
		public override string ToString() => $"{Kind} \"{Text}\" {Rect}";
	}

	public static class Host
	{
		internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static readonly List<Drawn> drawn = new List<Drawn>();
		public static float FrameTime = 0.02f;
		public static bool QuitCalled { get; internal set; }
		public static IReadOnlyList<Drawn> Drawn => drawn;
		/// <summary>Called after a scene has been loaded, with its build index.</summary>
		public static event Action<int> SceneLoaded;

		public static void RegisterScene(int index, string name, Action build)
		{
			scenes[index.ToString()] = build;
			scenes[name] = build;
			Scene.names[index] = name;
		}
		public static void SetScreen(int width, int height) { Screen.width = width; Screen.height = height; }
		public static string PrefsFolder { get => PlayerPrefs.folder; set { PlayerPrefs.folder = value; PlayerPrefs.Load(); } }

		public static void MakePrefab(GameObject go)
		{
			go.asset = true;
			foreach (Transform t in go.GetComponentsInChildren<Transform>(true)) Scene.objects.Remove(t.gameObject);
		}
		public static GameObject FindAny(string name) => Scene.objects.FirstOrDefault(g => g.name == name && !g.destroyed);

		public static void Load(int index) { Application.LoadLevel(index); Scene.LoadPending(); Frame(); }
		public static void Load(string name) { Application.LoadLevel(name); Scene.LoadPending(); Frame(); }
		public static void Frame() => Scene.Frame();
		public static void Frames(int n) { for (int i = 0; i < n && !QuitCalled; i++) Scene.Frame(); }

		public static void PressKey(string name) { KeyCode k = Input.Key(name); Input.nextDown.Add(k); }
		public static void HoldKey(string name) { KeyCode k = Input.Key(name); Input.nextDown.Add(k); Input.held.Add(k); }
		public static void ReleaseKey(string name) => Input.held.Remove(Input.Key(name));
		public static void Click(float x, float y) { Input.nextClick = new Vector2(x, y); }
		static Vector2 lastTouch;
		/// <summary>A touch for the next frame; deltaPosition is its move from the touch given before it (zero when it Began).</summary>
		public static void Touch(float x, float y, TouchPhase phase)
		{
			Vector2 p = new Vector2(x, Screen.height - y);
			Input.nextTouches.Add(new Touch { position = p, deltaPosition = phase == TouchPhase.Began ? Vector2.zero : p - lastTouch, phase = phase, deltaTime = FrameTime });
			lastTouch = p;
		}
		public static void Tilt(Vector3 acceleration) => Input.acceleration = acceleration;

		public static void Trigger(GameObject trigger, GameObject other)
		{
			Scene.Contact(trigger, "OnTriggerEnter", other.collider ?? other.GetComponentInChildren<Collider>());
			Scene.Contact(other, "OnTriggerEnter", trigger.collider ?? trigger.GetComponentInChildren<Collider>());
		}
		public static void Collide(GameObject a, GameObject b, float speed)
		{
			Vector3 d = (a.transform.position - b.transform.position).normalized;
			if (d == Vector3.zero) d = Vector3.forward;
			Scene.Contact(a, "OnCollisionEnter", new Collision(b, d * speed));
			Scene.Contact(b, "OnCollisionEnter", new Collision(a, -d * speed));
		}
		public static void ParticleHit(GameObject emitter, GameObject target)
		{
			ParticleSystem ps = emitter.particleSystem ?? emitter.GetComponentInChildren<ParticleSystem>();
			if (ps) ps.Hit(target);
			Scene.Contact(target, "OnParticleCollision", emitter);
		}

		/// <summary>Empties the scene, the scenes registered, input and time, for a fresh start.</summary>
		public static void Reset()
		{
			foreach (GameObject go in Scene.objects.ToArray()) Scene.DestroyNow(go);
			Scene.destroys.Clear(); Scene.toAwake.Clear(); scenes.Clear(); Scene.names.Clear();
			drawn.Clear(); GUI.Reset(); Input.Reset(); Physics.ignored.Clear();
			Time.time = 0; Time.timeScale = 1; Time.frameCount = 0; QuitCalled = false;
			Scene.pending = null; Application.loadedLevel = 0; Application.loadedLevelName = "";
			AudioListener.pause = false; AudioListener.volume = 1;
			GoogleIAB.reset();
		}

		internal static void Loaded(int index) => SceneLoaded?.Invoke(index);
	}

	/// <summary>The objects of the running scene, and the engine's loop over them.</summary>
	internal static class Scene
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(Object obj, float at)> destroys = new List<(Object, float)>();
		internal static readonly List<MonoBehaviour> toAwake = new List<MonoBehaviour>();
		internal static readonly Dictionary<int, string> names = new Dictionary<int, string>();
		internal static object pending;
		static bool building;
		static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();

		internal static void Add(GameObject go) => objects.Add(go);

		internal static MethodInfo Method(Type type, string name) => Method(type, name, null);
		/// <summary>The method of that name, the overload that takes the argument first, then one that takes none.</summary>
		internal static MethodInfo Method(Type type, string name, object arg)
		{
			if (!methods.TryGetValue((type, name), out MethodInfo[] all))
				methods[(type, name)] = all = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.Where(x => x.Name == name && x.GetParameters().Length <= 1).OrderByDescending(x => x.GetParameters().Length).ToArray();
			return all.FirstOrDefault(x => x.GetParameters().Length == 1 && arg != null && x.GetParameters()[0].ParameterType.IsInstanceOfType(arg))
				?? all.FirstOrDefault();
		}

		/// <summary>Calls the method on the script, with the argument when it takes one.</summary>
		internal static bool Call(MonoBehaviour b, string name, object arg)
		{
			MethodInfo m = Method(b.GetType(), name, arg);
			if (m == null) return false;
			ParameterInfo[] ps = m.GetParameters();
			if (ps.Length == 1 && arg != null && !ps[0].ParameterType.IsInstanceOfType(arg))
				arg = Convert.ChangeType(arg, ps[0].ParameterType, CultureInfo.InvariantCulture);
			try
			{
				object r = m.Invoke(b, ps.Length == 1 ? new[] { arg } : null);
				if (r is IEnumerator e) b.StartCoroutine(e);
			}
			catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException); }
			return true;
		}

		internal static bool Deliver(GameObject go, string name, object arg)
		{
			bool any = false;
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray()) any |= Call(b, name, arg);
			return any;
		}

		/// <summary>A contact reaches the object's scripts and those of the rigidbody it belongs to.</summary>
		internal static void Contact(GameObject go, string name, object arg)
		{
			if (!go.activeInHierarchy) return;
			Deliver(go, name, arg);
			if (go.rigidbody) return;
			Rigidbody rb = null;
			for (Transform t = go.transform.parent; t != null && rb == null; t = t.parent) rb = t.gameObject.rigidbody;
			if (rb) Deliver(rb.gameObject, name, arg);
		}

		internal static void Awaken(MonoBehaviour m)
		{
			if (building || m.gameObject.asset) { if (!m.gameObject.asset) toAwake.Add(m); return; }
			m.awakened = true;
			if (m.gameObject.activeInHierarchy) Call(m, "Awake", null);
		}

		internal static void StepCoroutine(MonoBehaviour b, IEnumerator e)
		{
			if (!b.coroutines.Contains(e)) b.coroutines.Add(e);
			if (e.Current is WaitForSeconds w && Time.time < w.until) return;
			bool more;
			try { more = e.MoveNext(); }
			catch (Exception ex) { Debug.LogException(ex); more = false; }
			if (!more) b.coroutines.Remove(e);
		}

		static IEnumerable<MonoBehaviour> Live() =>
			objects.ToArray().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>().ToArray());

		internal static void Frame()
		{
			Time.frameCount++;
			// Every frame advances by the fixed Host.FrameTime scaled by timeScale, unlike Unity,
			// which measures the real time between frames.
			Time.deltaTime = Host.FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Input.BeginFrame();
			if (Input.click.HasValue) MouseDown();
			StartNew();
			foreach (MonoBehaviour b in Live().ToArray()) if (b.enabled && b.started && !b.destroyed) Call(b, "Update", null);
			// Coroutines of a disabled script are skipped and resume when it is enabled again, and
			// those of an inactive object wait in its list. Unity keeps running a disabled
			// script's coroutines and stops all of them when the object is deactivated. Any
			// yielded value other than WaitForSeconds, a nested coroutine included, only waits one
			// frame here.
			foreach (MonoBehaviour b in Live().ToArray())
				foreach (IEnumerator e in b.coroutines.ToArray()) if (b.enabled && !b.destroyed) StepCoroutine(b, e);
			Physics.Step(Time.deltaTime);
			foreach (MonoBehaviour b in Live().ToArray()) if (b.enabled && b.started && !b.destroyed) Call(b, "LateUpdate", null);
			DestroyDue();
			StartNew();
			GUI.BeginFrame();
			// Each started, enabled script's OnGUI runs once per frame, unlike Unity, which calls
			// it once per GUI event, at least for layout and for repaint.
			foreach (MonoBehaviour b in Live().ToArray()) if (b.enabled && b.started && !b.destroyed) { GUI.EndScript(); Call(b, "OnGUI", null); }
			GUI.EndFrame();
			DestroyDue();
			LoadPending();
		}

		/// <summary>Object.Destroy takes effect after Update and LateUpdate, before the frame is drawn; one called from OnGUI after it.</summary>
		static void DestroyDue()
		{
			foreach (var d in destroys.ToArray())
				if (d.at <= Time.time) { destroys.Remove(d); DestroyNow(d.obj); }
		}

		/// <summary>OnMouseDown to the GUI element under the mouse, else to the collider that the main camera's ray hits.</summary>
		static void MouseDown()
		{
			GameObject hit = objects.ToArray().LastOrDefault(g => g.components.OfType<GUIElement>().Any(e => e.HitTest(Input.mousePosition)));
			if (hit == null && Camera.main && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out RaycastHit r)) hit = r.collider.gameObject;
			if (hit) Deliver(hit, "OnMouseDown", null);
		}

		/// <summary>Start for the scripts that have not had it, so that what this frame made is drawn in it.</summary>
		static void StartNew()
		{
			foreach (MonoBehaviour b in Live().ToArray())
				if (b.enabled && !b.started && !b.destroyed) { b.started = true; Call(b, "Start", null); }
		}

		/// <summary>Destroys at once; a GameObject's scripts get OnDestroy first, after its children.</summary>
		internal static void DestroyNow(Object o)
		{
			if (o is null || o.destroyed) return;
			if (o is GameObject go)
			{
				foreach (Transform t in go.transform.children.ToArray()) DestroyNow(t.gameObject);
				foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray()) Call(b, "OnDestroy", null);
				go.destroyed = true;
				foreach (Component c in go.components) c.destroyed = true;
				go.transform.SetParentLocal(null);
				objects.Remove(go);
			}
			else if (o is Component c)
			{
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
			else o.destroyed = true;
		}

		internal static void LoadPending()
		{
			if (pending == null) return;
			object level = pending;
			pending = null;
			string key = level.ToString();
			if (!Host.scenes.TryGetValue(key, out Action build)) { Debug.LogError("Level " + key + " is not in the build"); return; }
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null && !go.kept) DestroyNow(go);
			destroys.RemoveAll(d => d.obj.destroyed);
			int index = level is int i ? i : names.FirstOrDefault(n => n.Value == key).Key;
			Application.loadedLevel = index;
			Application.loadedLevelName = names.TryGetValue(index, out string n) ? n : key;
			building = true;
			try { build(); }
			finally { building = false; }
			foreach (MonoBehaviour m in toAwake.ToArray()) { toAwake.Remove(m); if (!m.destroyed) Awaken(m); }
			Host.Loaded(index);
		}

		/// <summary>Instantiate: the whole hierarchy with its components, references inside it pointed at the copy.</summary>
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject src = original as GameObject ?? (original as Component)?.gameObject;
			// An Object that is neither a GameObject nor a Component comes back as the same
			// instance, unlike Unity's Instantiate, which copies it.
			if (src == null) return original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CopyTree(src, null, map);
			foreach (var pair in map.ToArray())
				if (pair.Key is Component c) CopyFields(c, (Component)pair.Value, map);
			copy.name = src.name + "(Clone)";
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			foreach (MonoBehaviour m in copy.GetComponentsInChildren<MonoBehaviour>(true)) Awaken(m);
			return original is GameObject ? copy : map[original];
		}

		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(src.name, true) { tag = src.tag, selfActive = src.selfActive };
			map[src] = go;
			foreach (Component c in src.components)
			{
				Component k = (Component)Activator.CreateInstance(c.GetType(), true);
				go.Attach(k);
				map[c] = k;
			}
			go.transform.SetParentLocal(parent);
			foreach (Transform t in src.transform.children) CopyTree(t.gameObject, go.transform, map);
			return go;
		}

		/// <summary>A script gets what the engine serializes of it; an engine component its whole state.</summary>
		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsInitOnly && (!(from is MonoBehaviour) || Serialized(f))) f.SetValue(to, Copy(f.GetValue(from), map));
			if (from is Behaviour b) ((Behaviour)to).enabled = b.enabled;
		}

		/// <summary>Public or [SerializeField], not [NonSerialized], and of a type that the engine serializes.</summary>
		static bool Serialized(FieldInfo f) => !f.IsInitOnly && !f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField))) && Serializable(f.FieldType);
		static bool Serializable(Type t) => t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
			|| (t.IsArray ? t.GetArrayRank() == 1 && Serializable(t.GetElementType())
			: t.IsGenericType ? t.GetGenericTypeDefinition() == typeof(List<>) && Serializable(t.GetGenericArguments()[0])
			: t.Namespace == "UnityEngine" || (t.IsDefined(typeof(SerializableAttribute), false) && t.Assembly != typeof(object).Assembly));

		/// <summary>A reference inside the copied hierarchy points at the copy; arrays, lists and serialized classes are copied.</summary>
		static object Copy(object v, Dictionary<Object, Object> map)
		{
			if (v is Object o) return map.TryGetValue(o, out Object c) ? c : o;
			if (v is Array a)
			{
				Array n = (Array)a.Clone();
				for (int i = 0; i < n.Length; i++) n.SetValue(Copy(n.GetValue(i), map), i);
				return n;
			}
			if (v is IList l && v.GetType().IsGenericType)
			{
				IList n = (IList)Activator.CreateInstance(v.GetType());
				foreach (object x in l) n.Add(Copy(x, map));
				return n;
			}
			if (v == null || v is string || v.GetType().IsValueType || !Serializable(v.GetType())) return v;
			Type type = v.GetType();
			object k = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes) != null
				? Activator.CreateInstance(type, true) : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
			foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				if (Serialized(f)) f.SetValue(k, Copy(f.GetValue(v), map));
			return k;
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
		public static int frameCount { get; internal set; }
	}

	public static class Screen
	{
		/// <summary>
		/// The screen is 800 by 480 until Host.SetScreen changes it, unlike Unity, which reports
		/// the real window or display size.
		/// </summary>
		public static int width { get; internal set; } = 800;
		public static int height { get; internal set; } = 480;
	}

	public enum SystemLanguage
	{
		Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian, Faroese,
		Finnish, French, German, Greek, Hebrew, Hugarian, Icelandic, Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian,
		Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish,
		Ukrainian, Vietnamese, Unknown
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; } = "";
		/// <summary>
		/// Has no effect here, since frames advance only when the host calls Host.Frame or
		/// Host.Frames.
		/// </summary>
		public static int targetFrameRate = -1;
		public static void LoadLevel(int index) => Scene.pending = index;
		public static void LoadLevel(string name) => Scene.pending = name;
		/// <summary>
		/// Unlike Unity's built player, this does not end the program: it saves the prefs, logs,
		/// and sets Host.QuitCalled, which stops Host.Frames.
		/// </summary>
		public static void Quit() { PlayerPrefs.Save(); Host.QuitCalled = true; Debug.Log("Application.Quit"); }
		/// <summary>The language of this machine's culture, by its English name.</summary>
		public static SystemLanguage systemLanguage
		{
			get
			{
				CultureInfo c = CultureInfo.CurrentUICulture;
				while (!c.IsNeutralCulture && !c.Equals(CultureInfo.InvariantCulture)) c = c.Parent;
				string name = c.EnglishName == "Hungarian" ? "Hugarian" : c.EnglishName;
				// A language that matches no enum name gives English, where Unity gives
				// SystemLanguage.Unknown.
				return Enum.TryParse(name, out SystemLanguage l) ? l : SystemLanguage.English;
			}
		}
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position, deltaPosition;
		public float deltaTime;
		public TouchPhase phase;
	}

	public enum KeyCode
	{
		None, Backspace, Tab, Return, Escape, Space, UpArrow, DownArrow, RightArrow, LeftArrow, LeftControl, RightControl,
		LeftShift, RightShift, LeftAlt, RightAlt, Menu,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9, Mouse0
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), nextDown = new HashSet<KeyCode>();
		static HashSet<KeyCode> down = new HashSet<KeyCode>(), pressedOnly = new HashSet<KeyCode>();
		internal static readonly List<Touch> nextTouches = new List<Touch>();
		internal static Vector2? nextClick;
		internal static Vector2? click;
		static Touch[] current = new Touch[0];
		public static Vector3 acceleration { get; internal set; }
		/// <summary>
		/// Changes only when a click arrives and then keeps that point, unlike Unity, which follows
		/// the pointer every frame.
		/// </summary>
		public static Vector3 mousePosition { get; private set; }
		public static Touch[] touches => current;

		internal static KeyCode Key(string name)
		{
			switch (name.ToLowerInvariant())
			{
				case "right": return KeyCode.RightArrow;
				case "left": return KeyCode.LeftArrow;
				case "up": return KeyCode.UpArrow;
				case "down": return KeyCode.DownArrow;
				case "enter": return KeyCode.Return;
				case "esc": return KeyCode.Escape;
			}
			return (KeyCode)Enum.Parse(typeof(KeyCode), name, true);
		}

		internal static void BeginFrame()
		{
			foreach (KeyCode k in pressedOnly) if (!nextDown.Contains(k)) held.Remove(k);
			pressedOnly = new HashSet<KeyCode>(nextDown.Where(k => !held.Contains(k)));
			foreach (KeyCode k in pressedOnly) held.Add(k);
			down = new HashSet<KeyCode>(nextDown);
			nextDown.Clear();
			click = nextClick;
			nextClick = null;
			if (click.HasValue) mousePosition = new Vector3(click.Value.x, Screen.height - click.Value.y, 0);
			current = nextTouches.ToArray();
			nextTouches.Clear();
		}

		internal static void Reset()
		{
			held.Clear(); nextDown.Clear(); down.Clear(); pressedOnly.Clear(); nextTouches.Clear();
			nextClick = click = null; current = new Touch[0]; acceleration = Vector3.zero; mousePosition = Vector3.zero;
		}

		public static bool GetKey(KeyCode k) => held.Contains(k);
		public static bool GetKey(string name) => held.Contains(Key(name));
		public static bool GetKeyDown(KeyCode k) => down.Contains(k);
		/// <summary>
		/// Only button 0 is known, and a click reports down and up in the same frame, unlike Unity,
		/// where the release comes in the frame the button is let go.
		/// </summary>
		public static bool GetMouseButtonDown(int button) => button == 0 && click.HasValue;
		public static bool GetMouseButtonUp(int button) => button == 0 && click.HasValue;
		/// <summary>
		/// Keyboard axes jump straight to -1, 0 or 1 without Unity's sensitivity and gravity
		/// smoothing, and any other axis name gives 0.
		/// </summary>
		public static float GetAxis(string axis)
		{
			if (axis == "Horizontal") return (GetKey(KeyCode.RightArrow) ? 1 : 0) - (GetKey(KeyCode.LeftArrow) ? 1 : 0);
			if (axis == "Vertical") return (GetKey(KeyCode.UpArrow) ? 1 : 0) - (GetKey(KeyCode.DownArrow) ? 1 : 0);
			return 0;
		}
	}

	/// <summary>
	/// Values are held in memory and written to playerprefs.txt in PrefsFolder only by Save, which
	/// Application.Quit calls; with no folder set they are lost when the process ends.
	/// </summary>
	public static class PlayerPrefs
	{
		internal static string folder;
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		static string File => Path.Combine(folder, "playerprefs.txt");

		internal static void Load()
		{
			values.Clear();
			if (folder == null || !System.IO.File.Exists(File)) return;
			foreach (string line in System.IO.File.ReadAllLines(File))
			{
				string[] p = line.Split('\t');
				if (p.Length != 3) continue;
				string key = Uri.UnescapeDataString(p[0]), v = p[2];
				values[key] = p[1] == "i" ? int.Parse(v, CultureInfo.InvariantCulture)
					: p[1] == "f" ? float.Parse(v, CultureInfo.InvariantCulture) : (object)Uri.UnescapeDataString(v);
			}
		}

		public static void Save()
		{
			if (folder == null) return;
			Directory.CreateDirectory(folder);
			System.IO.File.WriteAllLines(File, values.Select(kv => Uri.EscapeDataString(kv.Key) + "\t" +
				(kv.Value is int i ? "i\t" + i.ToString(CultureInfo.InvariantCulture)
				: kv.Value is float f ? "f\t" + f.ToString("R", CultureInfo.InvariantCulture)
				: "s\t" + Uri.EscapeDataString((string)kv.Value))));
		}

		public static bool HasKey(string key) => values.ContainsKey(key);
		public static void SetInt(string key, int value) => values[key] = value;
		public static void SetFloat(string key, float value) => values[key] = value;
		public static int GetInt(string key) => GetInt(key, 0);
		public static int GetInt(string key, int defaultValue) => values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		public static float GetFloat(string key) => GetFloat(key, 0);
		public static float GetFloat(string key, float defaultValue) => values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		/// <summary>
		/// The context is ignored, and every message goes to the console.
		/// </summary>
		public static void Log(object message, Object context) => Console.WriteLine(message);
		public static void LogError(object message) => Console.WriteLine("Error: " + message);
		public static void LogException(Exception e) => Console.WriteLine("Exception: " + e);
	}

	public static class QualitySettings
	{
		/// <summary>
		/// The names are fixed to Unity's six defaults rather than read from the project, and
		/// SetQualityLevel only stores the index, changing nothing.
		/// </summary>
		static int level = 3;
		public static string[] names => new[] { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" };
		public static void SetQualityLevel(int index) => level = index;
	}

	/// <summary>Read from this machine; there is no graphics device.</summary>
	public static class SystemInfo
	{
		/// <summary>
		/// The machine's name, not a hardware model as in Unity.
		/// </summary>
		public static string deviceModel => Environment.MachineName;
		/// <summary>
		/// Graphics values are fixed at zero, "none" or false, unlike Unity, which reports the real
		/// GPU.
		/// </summary>
		public static int graphicsDeviceID => 0;
		public static string graphicsDeviceName => "none";
		public static string graphicsDeviceVendor => "none";
		public static int graphicsMemorySize => 0;
		public static int graphicsShaderLevel => 0;
		public static int processorCount => Environment.ProcessorCount;
		public static bool supportsShadows => false;
		/// <summary>
		/// Gives the memory the .NET garbage collector counts as available, in MB, which can be
		/// below the physical memory that Unity reports.
		/// </summary>
		public static int systemMemorySize => (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024));
	}
}
