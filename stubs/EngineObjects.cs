// Stand-in for the Unity engine: objects, components, the transform tree, messages and coroutines.
// A plain stand-in that lets the game's scripts run; the frame loop and scene loading are in Host.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static bool operator ==(Object a, Object b)
		{
			bool an = ReferenceEquals(a, null) || a.destroyed, bn = ReferenceEquals(b, null) || b.destroyed;
			return an || bn ? an == bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return ReferenceEquals(this, o) || o == null && destroyed; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		public static T Instantiate<T>(T original) where T : Object { return (T)Host.Clone(original, null); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return (T)Host.Clone(original, new Vector3?(position), rotation);
		}

		public static void Destroy(Object obj) { Destroy(obj, 0); }
		public static void Destroy(Object obj, float t)
		{
			if (obj != null) Host.destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
			if (go != null) go.transform.root.gameObject.kept = true;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			foreach (GameObject go in Host.Objects())
			{
				if (!go.activeInHierarchy) continue;
				if (go is T) return go as T;
				foreach (Component c in go.components) if (c is T) return c as T;
			}
			return null;
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool active = true, kept, prefab;
		/// <summary>
		/// Any string is taken as a tag here, unlike Unity, which throws when a tag not defined in
		/// the project is set.
		/// </summary>
		public string tag = "Untagged";
		public Transform transform;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Host.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		internal bool InScene { get { return !destroyed && !transform.root.gameObject.prefab; } }

		public void SetActive(bool value)
		{
			if (active == value) return;
			bool was = activeInHierarchy;
			active = value;
			if (was == activeInHierarchy || !InScene) return;
			foreach (GameObject go in transform.Tree().Where(t => t == transform || t.gameObject.activeSelf).Select(t => t.gameObject))
			{
				if (value) Host.Wake(go);
				else
				{
					foreach (Component c in go.components.ToArray())
					{
						Behaviour b = c as Behaviour;
						if (b != null && b.awoken && b.enabledSelf) Host.Call(b, "OnDisable");
						if (c is MonoBehaviour) ((MonoBehaviour)c).StopAllCoroutines();
					}
				}
			}
		}

		public bool CompareTag(string t) { return tag == t; }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			if (c is Transform) UseTransform((Transform)c);
			if (activeInHierarchy && InScene && !Host.building) Host.Wake(this);
			return c;
		}

		/// <summary>A RectTransform added to an object takes the place of its transform.</summary>
		internal void UseTransform(Transform t)
		{
			Transform old = transform;
			t.localPosition = old.localPosition;
			t.localScale = old.localScale;
			t.rotation = old.rotation;
			t.parentT = old.parentT;
			t.children = old.children;
			foreach (Transform child in t.children) child.parentT = t;
			if (old.parentT != null) old.parentT.children[old.parentT.children.IndexOf(old)] = t;
			components.Remove(old);
			transform = t;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type); }
		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
		public T GetComponentInChildren<T>()
		{
			return transform.Tree().Where(t => t.gameObject.activeInHierarchy).SelectMany(t => t.gameObject.components.OfType<T>()).FirstOrDefault();
		}
		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				T c = t.gameObject.GetComponent<T>();
				if (c != null) return c;
			}
			return default(T);
		}

		public static GameObject Find(string name)
		{
			return Host.Objects().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Host.Objects().Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public new string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
		public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }
		public bool CompareTag(string t) { return gameObject.CompareTag(t); }
		public override string ToString() { return gameObject.name + " (" + GetType().Name + ")"; }
	}

	public class Transform : Component
	{
		internal Transform parentT;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		/// <summary>
		/// The rotation belongs to this transform alone and is never combined with the parent's,
		/// unlike Unity, where rotation is the world rotation built from the parents' rotations.
		/// </summary>
		public Quaternion rotation = Quaternion.identity;

		public Transform parent
		{
			get { return parentT; }
			set
			{
				if (parentT != null) parentT.children.Remove(this);
				Vector3 p = position;
				parentT = value;
				if (value != null) value.children.Add(this);
				position = p;
			}
		}
		public Transform root { get { return parentT == null ? this : parentT.root; } }
		public Vector3 position
		{
			// World position is the sum of local positions up the tree, ignoring each parent's
			// rotation and scale, unlike Unity, which transforms localPosition by them; a child at
			// local (1, 0, 0) under a parent at (5, 0, 0) scaled by 2 is at (6, 0, 0) here, not
			// (7, 0, 0).
			get { return parentT == null ? localPosition : parentT.position + localPosition; }
			set { localPosition = parentT == null ? value : value - parentT.position; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public void Rotate(float x, float y, float z) { rotation = rotation * Quaternion.Euler(x, y, z); }
		/// <summary>
		/// The move is along world axes whatever the rotation, unlike Unity, whose Translate with
		/// these arguments moves along the object's own rotated axes.
		/// </summary>
		public void Translate(float x, float y, float z) { position = position + new Vector3(x, y, z); }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int i) { return children[i]; }
		public Transform FindChild(string n) { return Find(n); }
		/// <summary>A child by name, or by a path of names split by '/'.</summary>
		public Transform Find(string n)
		{
			Transform t = this;
			foreach (string part in n.Split('/'))
			{
				t = t.children.FirstOrDefault(c => c.gameObject.name == part);
				if (t == null) return null;
			}
			return t;
		}
		internal IEnumerable<Transform> Tree()
		{
			yield return this;
			foreach (Transform c in children.ToList()) foreach (Transform t in c.Tree()) yield return t;
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
	}

	public class Behaviour : Component
	{
		internal bool awoken, started, enabledSelf = true;
		public bool enabled
		{
			get { return enabledSelf; }
			set
			{
				if (enabledSelf == value) return;
				enabledSelf = value;
				if (awoken && gameObject.activeInHierarchy && gameObject.InScene) Host.Call(this, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class Coroutine : YieldInstruction
	{
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal object waitFor;
		internal bool done;
	}
	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public class MonoBehaviour : Behaviour
	{
		internal List<Coroutine> coroutines = new List<Coroutine>();
		internal List<KeyValuePair<string, float>> invokes = new List<KeyValuePair<string, float>>();

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var c = new Coroutine { owner = this, routine = routine };
			coroutines.Add(c);
			Host.Resume(c);
			return c;
		}
		public void StopAllCoroutines()
		{
			foreach (Coroutine c in coroutines) c.done = true;
			coroutines.Clear();
		}
		public void Invoke(string method, float time) { invokes.Add(new KeyValuePair<string, float>(method, Time.time + time)); }
		public void CancelInvoke(string method) { invokes.RemoveAll(i => i.Key == method); }
		public static void print(object message) { Debug.Log(message); }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)]
	public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
}
