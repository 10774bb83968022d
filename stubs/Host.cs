// Stand-in for the Unity engine: the host side. It runs the simulated frame loop (fixed steps,
// physics, Start, Update, coroutines, Invoke timers, destroys, scene loads), sends messages by name,
// clones prefabs, and gives example/ and tests/ a small API: scenes, frames, input and messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public const float FrameTime = 1f / 60, FixedStep = 0.02f;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
		internal static bool building;
		internal static int? pendingLoad;
		internal static AsyncOperation pendingAsync;
		static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
		static readonly Dictionary<string, int> sceneIndex = new Dictionary<string, int>();
		static readonly Queue<Action> inputQueue = new Queue<Action>();
		static float fixedClock;
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		/// <summary>True once Application.Quit has run.</summary>
		public static bool Quitted { get; internal set; }

		/// <summary>Destroys every object (OnDisable and OnDestroy are sent) and sets time, input, scenes
		/// and the quit flag back.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.Where(g => g.transform.parent == null).ToList()) DestroyNow(go);
			// What those messages made (a Persistent instance, say) goes too, without messages.
			foreach (GameObject go in objects)
			{
				go.destroyed = true;
				foreach (Component c in go.components) c.destroyed = true;
			}
			objects.Clear();
			Physics.Reset();
			destroyQueue.Clear();
			builders.Clear();
			sceneIndex.Clear();
			inputQueue.Clear();
			pendingLoad = null;
			pendingAsync = null;
			Time.Reset();
			fixedClock = 0;
			Input.Clear();
			Quitted = false;
			Application.loadedLevel = 0;
			PlayerPrefs.Reload();
		}

		public static void Seed(int seed) { Random.InitState(seed); }

		public static void RegisterScene(int index, string name, Action build)
		{
			builders[index] = build;
			sceneIndex[name] = index;
		}
		internal static int IndexOf(string name) { return sceneIndex[name]; }

		/// <summary>Replaces the scene now: all but the kept objects are destroyed, then the builder runs,
		/// then the new objects wake in the order they were made.</summary>
		public static void LoadScene(int index)
		{
			foreach (GameObject go in objects.Where(g => g.transform.parent == null && !g.kept).ToList()) DestroyNow(go);
			destroyQueue.RemoveAll(d => d.Key.destroyed);
			Application.loadedLevel = index;
			int before = objects.Count;
			building = true;
			try { builders[index](); }
			finally { building = false; }
			foreach (GameObject go in objects.Skip(before).ToList())
				if (go.InScene && go.activeInHierarchy) Wake(go);
		}

		/// <summary>Takes the tree out of the scene: it gets no messages and serves as a prefab.</summary>
		public static void MarkPrefab(GameObject root) { root.prefab = true; }

		public static void SetField(object target, string field, object value)
		{
			for (Type t = target.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(field, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
				if (f != null) { f.SetValue(target, value); return; }
			}
			throw new MissingFieldException(target.GetType().Name, field);
		}

		/// <summary>Calls a message on every component of the object, as the engine does.</summary>
		public static void Send(GameObject go, string message, object arg = null)
		{
			foreach (Component c in go.components.ToArray()) Call(c, message, arg);
		}

		/// <summary>Input for the next frame: a touch of finger 0 that also drives the mouse.</summary>
		public static void Touch(Vector2 position, TouchPhase phase)
		{
			inputQueue.Enqueue(() => Input.SetTouch(position, phase));
		}
		/// <summary>A quick swipe from the middle of the screen, over three frames.</summary>
		public static void Swipe(Vector2 delta)
		{
			Vector2 start = new Vector2(Screen.width / 2, Screen.height / 2);
			Touch(start, TouchPhase.Began);
			Touch(start + delta * 0.5f, TouchPhase.Moved);
			Touch(start + delta, TouchPhase.Ended);
			Step(); Step(); Step();
		}
		public static void Key(KeyCode key) { inputQueue.Enqueue(() => Input.SetKey(key)); }

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / FrameTime); i > 0 && !Quitted; i--) Step();
		}

		/// <summary>One frame of 1/60 s.</summary>
		public static void Step()
		{
			Input.Clear();
			if (inputQueue.Count > 0) inputQueue.Dequeue()();
			Time.BeginFrame(FrameTime);
			fixedClock += Time.deltaTime;
			while (fixedClock >= FixedStep - 1e-6f)
			{
				fixedClock -= FixedStep;
				Time.inFixed = true;
				Starts();
				Broadcast("FixedUpdate");
				Physics.Step(FixedStep);
				Time.inFixed = false;
			}
			Starts();
			Broadcast("Update");
			foreach (MonoBehaviour m in Behaviours().OfType<MonoBehaviour>())
			{
				foreach (Coroutine c in m.coroutines.ToArray())
					if (Ready(c.waitFor)) Resume(c);
				foreach (var inv in m.invokes.Where(i => i.Value <= Time.time + 1e-5f).ToList())
				{
					m.invokes.Remove(inv);
					if (m.gameObject.activeInHierarchy) Call(m, inv.Key);
				}
			}
			Broadcast("LateUpdate");
			foreach (MonoBehaviour m in Behaviours().OfType<MonoBehaviour>())
				foreach (Coroutine c in m.coroutines.ToArray())
					if (c.waitFor is WaitForEndOfFrame) Resume(c);
			foreach (var d in destroyQueue.Where(d => d.Value <= Time.time + 1e-5f).ToList())
			{
				destroyQueue.Remove(d);
				DestroyNow(d.Key);
			}
			if (pendingAsync != null) pendingAsync.Advance();
			if (pendingLoad != null && !Quitted)
			{
				int i = pendingLoad.Value;
				pendingLoad = null;
				pendingAsync = null;
				LoadScene(i);
			}
		}

		/// <summary>null waits a frame, a float (from WaitForSeconds) until that time; WaitForEndOfFrame
		/// resumes at the end of the frame instead.</summary>
		static bool Ready(object w)
		{
			return w is float ? (float)w <= Time.time + 1e-5f : !(w is WaitForEndOfFrame);
		}

		/// <summary>Runs a coroutine to its next yield.</summary>
		internal static void Resume(Coroutine c)
		{
			if (c.done) return;
			if (c.routine.MoveNext())
			{
				object y = c.routine.Current;
				c.waitFor = y is WaitForSeconds ? (object)(Time.time + ((WaitForSeconds)y).seconds) : y;
				return;
			}
			c.done = true;
			c.owner.coroutines.Remove(c);
		}

		static IEnumerable<Behaviour> Behaviours()
		{
			return objects.Where(g => g.activeInHierarchy && g.InScene).SelectMany(g => g.components.OfType<Behaviour>()).ToList()
				.Where(b => b.awoken && b.enabledSelf && !b.destroyed && b.gameObject.activeInHierarchy);
		}

		static void Starts()
		{
			foreach (Behaviour b in Behaviours())
				if (!b.started)
				{
					b.started = true;
					Call(b, "Start");
				}
		}

		static void Broadcast(string message)
		{
			foreach (Behaviour b in Behaviours()) if (b.started) Call(b, message);
		}

		/// <summary>The objects of the loaded scene and those kept across loads.</summary>
		public static IEnumerable<GameObject> Objects() { return objects.Where(g => g.InScene).ToList(); }

		/// <summary>Awake (the first time) and OnEnable for each component of an active object.</summary>
		internal static void Wake(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
			{
				Behaviour b = c as Behaviour;
				if (b == null || c.destroyed || !go.activeInHierarchy) continue;
				if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
				if (b.enabledSelf && go.activeInHierarchy) Call(b, "OnEnable");
			}
		}

		internal static MethodInfo Find(Type type, string message)
		{
			string key = type.FullName + ":" + message;
			MethodInfo m;
			if (methods.TryGetValue(key, out m)) return m;
			for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == message && x.GetParameters().Length <= 1);
			return methods[key] = m;
		}

		/// <summary>Calls the message on one component if its type has it.</summary>
		internal static void Call(Component c, string message, object arg = null)
		{
			MethodInfo m = Find(c.GetType(), message);
			if (m == null) return;
			try { m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg }); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			GameObject go = obj as GameObject;
			if (go == null)
			{
				Component c = (Component)obj;
				if (c is Transform) return;
				Behaviour b = c as Behaviour;
				if (b != null && b.awoken && c.gameObject.activeInHierarchy && b.enabledSelf && c.gameObject.InScene) Call(b, "OnDisable");
				if (b != null && b.awoken) Call(b, "OnDestroy");
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				return;
			}
			if (go.InScene && go.activeInHierarchy) go.SetActive(false);
			foreach (Transform t in go.transform.Tree().Reverse().ToList())
			{
				foreach (Component c in t.gameObject.components.ToArray())
				{
					if (c is Behaviour && ((Behaviour)c).awoken && go.InScene) Call(c, "OnDestroy");
					if (c is MonoBehaviour) ((MonoBehaviour)c).StopAllCoroutines();
					c.destroyed = true;
				}
				t.gameObject.destroyed = true;
				objects.Remove(t.gameObject);
			}
			if (go.transform.parentT != null) go.transform.parentT.children.Remove(go.transform);
		}

		/// <summary>Clones a whole object tree as the engine does for prefabs: fields that point inside
		/// the tree point at the clones.</summary>
		internal static Object Clone(Object original, Vector3? position, Quaternion rotation = default(Quaternion))
		{
			GameObject src = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			bool wasBuilding = building;
			building = true;
			GameObject copy = CloneTree(src.transform, null, map).gameObject;
			building = wasBuilding;
			foreach (var pair in map.ToList())
			{
				if (!(pair.Key is Component) || pair.Key is Transform) continue;
				for (Type t = pair.Key.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue(pair.Value, Remap(f.GetValue(pair.Key), map));
				var b = pair.Value as Behaviour;
				if (b != null) b.awoken = b.started = false;
				var mb = pair.Value as MonoBehaviour;
				if (mb != null) { mb.coroutines = new List<Coroutine>(); mb.invokes = new List<KeyValuePair<string, float>>(); }
			}
			copy.name = src.name + "(Clone)";
			if (position != null)
			{
				copy.transform.position = position.Value;
				copy.transform.rotation = rotation;
			}
			if (copy.activeInHierarchy && copy.InScene && !building)
				foreach (Transform t in copy.transform.Tree().ToList()) if (t.gameObject.activeInHierarchy) Wake(t.gameObject);
			return (Object)map[original];
		}

		static Transform CloneTree(Transform src, Transform parent, Dictionary<object, object> map)
		{
			var go = new GameObject(src.gameObject.name) { tag = src.gameObject.tag, active = src.gameObject.active };
			if (src is RectTransform) go.AddComponent<RectTransform>().sizeDelta = ((RectTransform)src).sizeDelta;
			map[src.gameObject] = go;
			map[src] = go.transform;
			go.transform.localPosition = src.localPosition;
			go.transform.localScale = src.localScale;
			go.transform.rotation = src.rotation;
			if (parent != null) { go.transform.parentT = parent; parent.children.Add(go.transform); }
			foreach (Component c in src.gameObject.components.Where(c => !(c is Transform)))
			{
				var copy = (Component)Activator.CreateInstance(c.GetType());
				copy.gameObject = go;
				go.components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in src.children) CloneTree(child, go.transform, map);
			return go.transform;
		}

		static object Remap(object value, Dictionary<object, object> map)
		{
			object mapped;
			if (value != null && map.TryGetValue(value, out mapped)) return mapped;
			Array a = value as Array;
			if (a != null && a.GetType().GetElementType().IsSubclassOf(typeof(Object)))
			{
				Array b = (Array)a.Clone();
				for (int i = 0; i < b.Length; i++) b.SetValue(Remap(a.GetValue(i), map), i);
				return b;
			}
			IList l = value as IList;
			if (l != null && l.GetType().IsGenericType && typeof(Object).IsAssignableFrom(l.GetType().GetGenericArguments()[0]))
			{
				IList m = (IList)Activator.CreateInstance(l.GetType());
				foreach (object o in l) m.Add(Remap(o, map));
				return m;
			}
			if (value is IList && value.GetType().IsGenericType) return Activator.CreateInstance(value.GetType(), value);
			return value;
		}
	}
}
