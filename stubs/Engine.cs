// Stand-in for the Unity engine's player loop: one static world, the frame with fixed steps and
// scaled time, messages by name, Invoke, coroutines, deferred Destroy, Instantiate and scene loads.
// Reset, Load, MakePrefab, FindAny, Frame, Run, Call, buildScene, said and errors are the host's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		internal class Invocation { public MonoBehaviour target; public string method; public double time; public float rate; }
		class Routine { public MonoBehaviour owner; public IEnumerator body; public double wakeAt; public int frame; }

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Invocation> invokes = new List<Invocation>();
		static List<Routine> routines = new List<Routine>();
		static List<KeyValuePair<Object, double>> toDestroy = new List<KeyValuePair<Object, double>>();
		static int loading;
		static int frameCount;
		static double fixedTime;
		static int sceneToLoad = -1;

		/// <summary>The host builds the scene of this index (in Load) when the scripts load it.</summary>
		public static Action<int> buildScene;
		/// <summary>Everything printed by the scripts and recorded by the stand-ins, in order.</summary>
		public static List<string> said = new List<string>();
		/// <summary>The exceptions thrown by the scripts' messages, as written to standard error.</summary>
		public static List<string> errors = new List<string>();
		public static bool quit;

		static void Error(string text) {
			errors.Add(text);
			Console.Error.WriteLine(text);
		}

		public static void Say(string line) {
			said.Add(line);
			Console.WriteLine(line);
		}

		/// <summary>A fresh world: no objects, time 0, PlayerPrefs read again from their file.</summary>
		public static void Reset() {
			objects.Clear(); invokes.Clear(); routines.Clear(); toDestroy.Clear(); said.Clear(); errors.Clear();
			Physics.pairs.Clear();
			Time.time = 0; Time.timeScale = 1f; fixedTime = 0; frameCount = 0;
			sceneToLoad = -1; quit = false; loading = 0;
			PlayerPrefs.values = null;
			Input.Clear();
			Resources.assets.Clear();
			AdMob_Manager.Instance = new AdMob_Manager();
			IAS_Manager.Instance = new IAS_Manager();
		}

		/// <summary>Builds objects as a scene does: all fields set first, then Awake and OnEnable.</summary>
		public static void Load(Action build) {
			HashSet<GameObject> before = new HashSet<GameObject>(objects);
			loading++;
			try { build(); } finally { loading--; }
			foreach (GameObject o in objects.FindAll(o => !before.Contains(o)))
				if (o.transform.parent is null && o.activeInHierarchy) ActiveChanged(o, true);
		}

		/// <summary>The host's lookup for its commands: by name, inactive objects too, active ones first.</summary>
		public static GameObject FindAny(string name) {
			return GameObject.Find(name) ?? objects.Find(o => o.name == name);
		}

		/// <summary>Takes an object out of the world, to stand as a prefab or asset for Instantiate.</summary>
		public static GameObject MakePrefab(GameObject o) {
			objects.Remove(o);
			foreach (Transform c in o.transform) MakePrefab(c.gameObject);
			return o;
		}

		internal static void ActiveChanged(GameObject o, bool active) {
			if (loading > 0 || !objects.Contains(o)) return;
			foreach (Component c in o.components.ToArray()) {
				if (active) Wake(c);
				else if (c is MonoBehaviour && ((MonoBehaviour)c).enabled) Send((MonoBehaviour)c, "OnDisable");
			}
			if (!active) routines.RemoveAll(r => r.owner.gameObject == o);
			foreach (Transform t in o.transform)
				if (t.gameObject.selfActive) ActiveChanged(t.gameObject, active);
		}

		internal static void Wake(Component c) {
			MonoBehaviour b = c as MonoBehaviour;
			if (loading > 0 || b == null || !objects.Contains(c.gameObject)) return;
			if (!b.awoken) {
				b.awoken = true;
				Send(b, "Awake");
			}
			if (b.enabled && !b.destroyed) Send(b, "OnEnable");
		}

		internal static void EnabledChanged(Behaviour b) {
			MonoBehaviour m = b as MonoBehaviour;
			if (loading > 0 || m == null || !m.awoken) return;
			Send(m, m.enabled ? "OnEnable" : "OnDisable");
		}

		// Messages: found by name on the script's own classes, private ones too.
		internal static MethodInfo Method(Type type, string name, int args) {
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType) {
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= args) return m;
			}
			return null;
		}

		internal static bool Send(MonoBehaviour b, string name, params object[] args) {
			MethodInfo m = Method(b.GetType(), name, args.Length);
			if (m == null) return false;
			Call(b, m, m.GetParameters().Length == 0 ? null : args);
			return true;
		}

		/// <summary>Calls a script method; an exception is written to standard error and the loop goes on.</summary>
		public static object Call(object target, MethodInfo m, object[] args) {
			try {
				return m.Invoke(target, args);
			} catch (TargetInvocationException e) {
				Error(e.InnerException.ToString());
				return null;
			}
		}

		internal static void AddInvoke(MonoBehaviour b, string method, float time, float rate) {
			invokes.Add(new Invocation { target = b, method = method, time = Time.time + time, rate = rate });
		}

		internal static void StartRoutine(MonoBehaviour owner, IEnumerator body) {
			Routine r = new Routine { owner = owner, body = body };
			if (Step(r)) routines.Add(r);
		}

		static bool Step(Routine r) {
			r.frame = frameCount;
			try {
				if (!r.body.MoveNext()) return false;
			} catch (Exception e) {
				Error(e.ToString());
				return false;
			}
			WaitForSeconds w = r.body.Current as WaitForSeconds;
			// Any yielded value other than WaitForSeconds, a nested coroutine or
			// WaitForFixedUpdate among them, resumes on the next frame here, unlike Unity, which
			// waits for that coroutine to end or for the next fixed step.
			r.wakeAt = w == null ? Time.time : Time.time + w.seconds;
			return true;
		}

		internal static void DestroyLater(Object o, float t) {
			toDestroy.Add(new KeyValuePair<Object, double>(o, Time.time + t));
		}

		/// <summary>
		/// Neither this nor DestroyTree sends OnDestroy, unlike Unity, which calls it on each
		/// script of a destroyed object or component.
		/// </summary>
		static void DestroyNow(Object o) {
			if (o.destroyed) return;
			GameObject g = o as GameObject;
			if (g != null) {
				if (!(g.transform.parent is null)) g.transform.parent.children.Remove(g.transform);
				DestroyTree(g);
				return;
			}
			Component c = (Component)o;
			if (c is MonoBehaviour && ((MonoBehaviour)c).isActiveAndEnabled) Send((MonoBehaviour)c, "OnDisable");
			c.gameObject.components.Remove(c);
			c.destroyed = true;
			invokes.RemoveAll(i => i.target == c);
		}

		static void DestroyTree(GameObject g) {
			if (g.activeInHierarchy) ActiveChanged(g, false);
			foreach (Transform t in g.transform) DestroyTree(t.gameObject);
			g.destroyed = true;
			foreach (Component c in g.components) c.destroyed = true;
			objects.Remove(g);
			invokes.RemoveAll(i => i.target.gameObject == g);
			routines.RemoveAll(r => r.owner.gameObject == g);
		}

		internal static void LoadScene(int index) {
			Say("LoadScene " + index);
			sceneToLoad = index;
		}

		// The enabled components of type T on active objects.
		internal static List<T> Enabled<T>() where T : Behaviour {
			List<T> all = new List<T>();
			foreach (GameObject o in objects)
				if (o.activeInHierarchy)
					foreach (T c in o.GetComponents<T>())
						if (c.enabled) all.Add(c);
			return all;
		}

		static void StartAll() {
			foreach (MonoBehaviour b in Enabled<MonoBehaviour>()) {
				if (b.started || !b.enabled || b.destroyed) continue;
				b.started = true;
				Send(b, "Start");
			}
		}

		static void Broadcast(string message) {
			foreach (MonoBehaviour b in Enabled<MonoBehaviour>())
				if (b.started && b.isActiveAndEnabled && !b.destroyed) Send(b, message);
		}

		/// <summary>One frame of dt seconds: fixed steps with physics, Update, Invokes, coroutines, Destroy.</summary>
		public static void Frame(float dt) {
			frameCount++;
			StartAll();
			double end = Time.time + dt * Time.timeScale;
			while (fixedTime + Time.fixedDeltaTime <= end + 1e-6) {
				fixedTime += Time.fixedDeltaTime;
				Time.time = (float)fixedTime;
				Time.inFixedStep = true;
				Broadcast("FixedUpdate");
				Physics.Step(Time.fixedDeltaTime);
				Time.inFixedStep = false;
			}
			Time.time = (float)end;
			Time.frameDelta = dt * Time.timeScale;
			StartAll();
			// LateUpdate is never sent, unlike Unity, which calls it on each active script after
			// Update every frame.
			Broadcast("Update");
			foreach (Behaviour b in Enabled<Behaviour>()) b.Tick(Time.deltaTime);

			List<Invocation> due = invokes.FindAll(i => i.time <= Time.time);
			due.Sort((a, b) => a.time.CompareTo(b.time));
			foreach (Invocation i in due) {
				if (!invokes.Contains(i)) continue;
				if (i.rate > 0) i.time += i.rate;
				else invokes.Remove(i);
				MethodInfo m = Method(i.target.GetType(), i.method, 0);
				if (m == null) Error("Trying to Invoke method: " + i.target.GetType().Name + "." + i.method + " couldn't be called.");
				else Call(i.target, m, null);
			}
			foreach (Routine r in routines.ToArray())
				if (r.frame < frameCount && r.wakeAt <= Time.time && routines.Contains(r) && !Step(r)) routines.Remove(r);

			Input.EndFrame();
			foreach (KeyValuePair<Object, double> d in toDestroy.FindAll(d => d.Value <= Time.time)) {
				toDestroy.Remove(d);
				DestroyNow(d.Key);
			}
			if (sceneToLoad >= 0) {
				int index = sceneToLoad;
				sceneToLoad = -1;
				foreach (GameObject o in objects.ToArray())
					if (o.transform.parent is null && !o.destroyed) DestroyNow(o);
				invokes.Clear(); routines.Clear(); toDestroy.Clear(); Physics.pairs.Clear();
				if (buildScene != null) Load(() => buildScene(index));
			}
		}

		/// <summary>Runs frames of dt seconds for the given time.</summary>
		public static void Run(float seconds, float dt = 0.02f) {
			for (float t = 0; t < seconds - 1e-4f && !quit; t += dt) Frame(dt);
		}

		// Instantiate: copies the hierarchy with its components, named "name(Clone)"; references inside
		// the copied hierarchy point at their copies. Scripts' private fields keep their initial values.
		internal static Object Copy(Object original, Vector3? position, Quaternion? rotation) {
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject copy;
			loading++;
			try {
				copy = CloneTree(source, null, map);
				foreach (KeyValuePair<Object, Object> p in map)
					if (p.Key is Component) CopyFields(p.Key, p.Value, map);
				copy.name = source.name + "(Clone)";
				if (position.HasValue) {
					copy.transform.position = position.Value;
					copy.transform.rotation = rotation.Value;
				}
			} finally { loading--; }
			if (copy.activeInHierarchy) ActiveChanged(copy, true);
			return map[original];
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map) {
			GameObject copy = source.transform is RectTransform ? new GameObject(source.name, typeof(RectTransform)) : new GameObject(source.name);
			copy.tag = source.tag;
			copy.selfActive = source.selfActive;
			map[source] = copy;
			map[source.transform] = copy.transform;
			if (!(parent is null)) {
				copy.transform.parentT = parent;
				parent.children.Add(copy.transform);
			}
			foreach (Component c in source.components) {
				if (c is Transform) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType());
				n.gameObject = copy;
				copy.components.Add(n);
				map[c] = n;
			}
			foreach (Transform t in source.transform) CloneTree(t.gameObject, copy.transform, map);
			return copy;
		}

		static void CopyFields(Object from, Object to, Dictionary<Object, Object> map) {
			bool script = from.GetType().Assembly != typeof(Engine).Assembly;
			for (Type t = from.GetType(); t != typeof(Object); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					// A private field marked SerializeField is skipped as well, unlike Unity,
					// which copies it into the clone.
					if (f.IsNotSerialized || (script && t.Assembly != typeof(Engine).Assembly && !f.IsPublic)) continue;
					f.SetValue(to, MapValue(f.GetValue(from), map));
				}
			}
		}

		static object MapValue(object v, Dictionary<Object, Object> map) {
			Object o = v as Object;
			if (!(o is null)) return map.ContainsKey(o) ? map[o] : o;
			Array a = v as Array;
			if (a != null) {
				Array n = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) n.SetValue(MapValue(a.GetValue(i), map), i);
				return n;
			}
			IList list = v as IList;
			if (list != null && v.GetType().IsGenericType) {
				IList n = (IList)Activator.CreateInstance(v.GetType());
				foreach (object e in list) n.Add(MapValue(e, map));
				return n;
			}
			// Any other reference, such as an instance of a script's own serializable class, is
			// shared with the original, whereas Unity gives the clone its own copy.
			return v;
		}
	}
}
