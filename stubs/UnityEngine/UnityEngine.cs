// Plain stand-in for the Unity engine: only what the scripts and the example call. Host is the host's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public struct Vector3
{
	public float x, y, z;
	public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
	public static Vector3 down => new Vector3(0, -1, 0);
	public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
	public float this[int i] => i == 0 ? x : i == 1 ? y : z;
}

public class Object
{
	internal bool dead;
	static bool Gone(Object o) => o is null || o.dead || o is Component c && c.gameObject.dead;
	public static bool operator ==(Object a, Object b) => Gone(a) ? Gone(b) : (object)a == b;
	public static bool operator !=(Object a, Object b) => !(a == b);
	public static implicit operator bool(Object o) => !Gone(o);
	/// <summary>
	/// Marks the object dead at once, so it equals null straight away; Unity destroys it only after
	/// the current frame.
	/// </summary>
	public static void Destroy(Object o) => o.dead = true;
	public static T FindObjectOfType<T>() => Host.Active().SelectMany(g => g.components.OfType<T>()).FirstOrDefault();

	public static GameObject Instantiate(GameObject original, Transform parent)
	{
		var copy = new GameObject(original.name) { tag = original.tag };
		// Copies only the object's own components, not its children, and a clone keeps its
		// behaviours' started flag; Unity copies the whole hierarchy and starts each clone.
		original.components.ForEach(c => copy.AddComponent((Component)c.MemberwiseClone()));
		copy.transform.parent = parent;
		return copy;
	}
}

public class GameObject : Object
{
	public string name, tag = "Untagged";
	public bool activeSelf = true;
	public readonly Transform transform;
	internal List<Component> components = new();

	public GameObject(string name)
	{
		(this.name, transform) = (name, new Transform { gameObject = this });
		Host.objects.Add(this);
	}

	public bool activeInHierarchy => activeSelf && !dead && (transform.parent?.gameObject.activeInHierarchy ?? true);
	/// <summary>
	/// The transform is not in components, so GetComponent&lt;Transform&gt;() gives null here,
	/// unlike Unity.
	/// </summary>
	public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
	public T AddComponent<T>() where T : Component, new() => (T)AddComponent(new T());

	internal Component AddComponent(Component c)
	{
		c.gameObject = this;
		components.Add(c);
		Enable(c);
		return c;
	}

	public void SetActive(bool value)
	{
		bool was = activeInHierarchy;
		activeSelf = value;
		if (!was) components.ToList().ForEach(Enable);
	}

	static void Enable(Component c)
	{
		// Only OnEnable is sent here: this stub never calls Awake or OnDisable, which Unity does.
		if (c is MonoBehaviour m && m.enabled && c.gameObject.activeInHierarchy) m.Call("OnEnable");
	}

	public static GameObject Find(string name) => Host.Active().FirstOrDefault(g => g.name == name);
	public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
	public static GameObject[] FindGameObjectsWithTag(string tag) => Host.Active().Where(g => g.tag == tag).ToArray();
}

public class Component : Object
{
	public GameObject gameObject;
	public bool enabled = true;
	public Transform transform => gameObject.transform;
	public T GetComponent<T>() => gameObject.GetComponent<T>();
	public bool CompareTag(string tag) => gameObject.tag == tag;
}

public class Transform : Component
{
	Transform up;
	internal List<Transform> children = new();
	public Vector3 localPosition, eulerAngles;
	public Transform root => up == null ? this : up.root;
	public int childCount => children.Count;
	public Transform GetChild(int index) => children[index];

	public Transform parent
	{
		get => up;
		set
		{
			var p = position;
			up?.children.Remove(this);
			up = value;
			up?.children.Add(this);
			position = p;
		}
	}

	public Vector3 position
	{
		get => (up?.position ?? default) + localPosition;
		set => localPosition = value - (up?.position ?? default);
	}

	// Turns by eulerAngles: Z, then X, then Y.
	public Vector3 TransformDirection(Vector3 v)
	{
		(v.x, v.y) = Turn(v.x, v.y, eulerAngles.z);
		(v.y, v.z) = Turn(v.y, v.z, eulerAngles.x);
		(v.z, v.x) = Turn(v.z, v.x, eulerAngles.y);
		return v;
	}

	static (float, float) Turn(float a, float b, float degrees)
	{
		float r = degrees * MathF.PI / 180, c = MathF.Cos(r), s = MathF.Sin(r);
		return (a * c - b * s, a * s + b * c);
	}
}

public class MonoBehaviour : Component
{
	internal bool started;

	internal void Call(string method, params object[] args) =>
		GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);

	public void Invoke(string method, float seconds) => Host.Later(seconds, () => Call(method));

	public void StartCoroutine(IEnumerator routine)
	{
		if (routine.MoveNext()) Host.Later((routine.Current as WaitForSeconds)?.seconds ?? 0, () => StartCoroutine(routine));
	}
}

public class WaitForSeconds
{
	internal float seconds;
	public WaitForSeconds(float seconds) => this.seconds = seconds;
}

public class Collider : Component { public bool isTrigger; }
public class Rigidbody : Component { public bool isKinematic; }
public class FixedJoint : Component { public Rigidbody connectedBody; }

public class BoxCollider : Collider
{
	public Vector3 size = new Vector3(1, 1, 1);

	// Whether this box and the box of that centre and size touch.
	internal bool Meets(Vector3 centre, Vector3 other) =>
		Enumerable.Range(0, 3).All(i => Math.Abs(centre[i] - transform.position[i]) * 2 <= size[i] + other[i]);
}

public static class Physics
{
	// Hits enabled solid boxes within maxDistance, but not one that holds the origin.
	public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance) =>
		Host.Boxes().Any(b => !b.isTrigger && !b.Meets(origin, default) && Hits(b, origin, direction, maxDistance));

	/// <summary>
	/// The ray reaches maxDistance times the length of direction, since direction is not normalized
	/// as in Unity.
	/// </summary>
	static bool Hits(BoxCollider b, Vector3 o, Vector3 d, float far)
	{
		float near = 0;
		for (int i = 0; i < 3; i++)
		{
			float p = b.transform.position[i], h = b.size[i] / 2, t1 = (p - h - o[i]) / d[i], t2 = (p + h - o[i]) / d[i];
			near = Math.Max(near, Math.Min(t1, t2));
			far = Math.Min(far, Math.Max(t1, t2));
		}
		return near <= far;
	}
}

public static class Time { public static float time, timeScale = 1; }
public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

public static class PlayerPrefs
{
	static readonly Dictionary<string, int> ints = new();
	/// <summary>
	/// Values live only in memory and survive NewLevel; Unity stores them on disk.
	/// </summary>
	public static int GetInt(string key) => ints.GetValueOrDefault(key);
	public static void SetInt(string key, int value) => ints[key] = value;
}

// The host program's part: Frame runs one frame, NewLevel clears the scene and the clock.
public static class Host
{
	internal static readonly List<GameObject> objects = new();
	static readonly List<(float at, Action run)> due = new();
	static readonly HashSet<(Collider, Collider)> touching = new();
	internal static List<GameObject> Active() => objects.Where(g => g.activeInHierarchy).ToList();
	internal static IEnumerable<BoxCollider> Boxes() => Active().SelectMany(g => g.components.OfType<BoxCollider>()).Where(b => b.enabled);
	internal static void Later(float seconds, Action run) => due.Add((Time.time + seconds, run));

	static void Each(string method, Func<MonoBehaviour, bool> which)
	{
		foreach (var b in Active().SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(which).ToList())
			if (b.enabled && b && b.gameObject.activeInHierarchy) b.Call(method);
	}

	public static void NewLevel()
	{
		objects.Clear();
		due.Clear();
		touching.Clear();
		(Time.time, Time.timeScale) = (0, 1);
	}

	public static void Frame()
	{
		Each("Start", b => b.enabled && !b.started && (b.started = true));
		Each("FixedUpdate", b => true);
		var boxes = Boxes().ToList();
		// Any touching pair with a trigger sends OnTriggerEnter to the first box's behaviours,
		// with no Rigidbody needed and no Stay or Exit message, unlike Unity.
		foreach (var a in boxes)
			foreach (var b in boxes)
				if (a == b || !a.isTrigger && !b.isTrigger || !a.Meets(b.transform.position, b.size)) touching.Remove((a, b));
				else if (touching.Add((a, b))) a.gameObject.components.OfType<MonoBehaviour>().ToList().ForEach(m => m.Call("OnTriggerEnter", b));
		Each("Update", b => true);
		foreach (var d in due.Where(d => d.at <= Time.time).ToList())
		{
			due.Remove(d);
			d.run();
		}
		Time.time += 0.02f * Time.timeScale;
	}
}
