// Stand-in for the Unity engine's objects, components and 2D physics types.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class Object {
	public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) => Engine.Clone(original, position, rotation);
	public static void Destroy(GameObject obj) => Engine.doomed.Add(obj);
	public static void DestroyImmediate(GameObject obj) => Engine.objects.Remove(obj);
	public static void DontDestroyOnLoad(GameObject obj) => obj.kept = true;
}

public class GameObject : Object {
	public string name, tag = "Untagged";
	public int layer;
	public bool activeSelf = true;
	internal bool kept;
	internal List<Component> components = new();
	public Transform transform;

	public GameObject(string name) {
		this.name = name;
		transform = AddComponent<Transform>();
		Engine.objects.Add(this);
	}
	public void SetActive(bool value) => activeSelf = value;
	public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
	public T AddComponent<T>() where T : Component, new() {
		var component = new T { gameObject = this };
		components.Add(component);
		// Awake runs only if the object is active at this moment, and SetActive(true) never calls
		// it later, while Unity runs Awake when an inactive object is first activated.
		if (activeSelf) Engine.Call(component, "Awake");
		return component;
	}
	/// <summary>
	/// With no receiver nothing happens, while Unity's default SendMessage logs an error.
	/// </summary>
	public void SendMessage(string method, params object[] args) {
		foreach (var component in components.ToArray()) Engine.Call(component, method, args);
	}
	public static GameObject Find(string name) => Engine.objects.Find(o => o.activeSelf && o.name == name);
}

public class Component : Object {
	public GameObject gameObject;
	internal bool started;
	public Transform transform => gameObject.transform;
	public string tag => gameObject.tag;
	public T GetComponent<T>() => gameObject.GetComponent<T>();
	internal Component Copy() => (Component)MemberwiseClone();
}

public class MonoBehaviour : Component { }

public class Transform : Component {
	public Transform parent;
	public Vector3 localPosition, localEulerAngles;
	public Vector3 position {
		get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
		set => localPosition = parent == null ? value : parent.rotation.Back(value - parent.position);
	}
	public Quaternion rotation {
		// Parent and local Euler angles are summed, whereas Unity composes the two rotations, so
		// results can differ when they turn about different axes.
		get => new() { eulerAngles = parent == null ? localEulerAngles : parent.rotation.eulerAngles + localEulerAngles };
		set => localEulerAngles = parent == null ? value.eulerAngles : value.eulerAngles - parent.rotation.eulerAngles;
	}
	public void Translate(Vector3 translation) => position += rotation * translation;
}

public class Animator : Component {
	public string state;
	public Dictionary<string, bool> bools = new();
	public void Play(string stateName) => state = stateName;
	public void SetBool(string name, bool value) => bools[name] = value;
	public bool GetBool(string name) => bools.GetValueOrDefault(name);
}

public enum ForceMode2D { Force, Impulse }

public class Rigidbody2D : Component {
	public Vector2 velocity;
	public float gravityScale = 1, mass = 1;
	public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force) => velocity += force / mass * (mode == ForceMode2D.Impulse ? 1 : Time.deltaTime);
}

public class Collider2D : Component {
	public Vector2 size = new(1, 1);
	public bool isTrigger;
	internal Vector3 min => transform.position - (Vector3)(size / 2);
	internal Vector3 max => transform.position + (Vector3)(size / 2);
}

public class Collision2D {
	public GameObject gameObject;
	public Collider2D collider;
}

public static class Physics2D {
	static readonly HashSet<(object, object)> ignored = new();
	public static void IgnoreCollision(Collider2D a, Collider2D b, bool ignore = true) => Set(a, b, ignore);
	public static bool GetIgnoreCollision(Collider2D a, Collider2D b) => ignored.Contains((a, b));
	public static void IgnoreLayerCollision(int a, int b, bool ignore = true) => Set(a, b, ignore);
	public static bool GetIgnoreLayerCollision(int a, int b) => ignored.Contains((a, b));
	internal static bool Ignored(Collider2D a, Collider2D b) => GetIgnoreCollision(a, b) || GetIgnoreLayerCollision(a.gameObject.layer, b.gameObject.layer);
	static void Set(object a, object b, bool ignore) {
		if (ignore) { ignored.Add((a, b)); ignored.Add((b, a)); }
		else { ignored.Remove((a, b)); ignored.Remove((b, a)); }
	}
}
