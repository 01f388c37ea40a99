// Stand-in for the Unity engine's player loop: frames, messages, plain box physics and level loading.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public static class Engine {
	public static Action[] scenes = { };
	public static readonly List<GameObject> objects = new();
	internal static readonly List<GameObject> doomed = new();
	static HashSet<(Collider2D, Collider2D)> touching = new();
	const float e = 1e-4f;

	/// <summary>
	/// Physics runs once per frame here, between Start and Update, whereas Unity steps physics on a
	/// fixed timestep of its own.
	/// </summary>
	public static void Frame(params KeyCode[] keys) {
		Input.before = Input.held;
		Input.held = new(keys);
		foreach (var c in Running()) if (!c.started) { c.started = true; Call(c, "Start"); }
		Physics();
		foreach (var c in Running()) Call(c, "Update");
		EndFrame();
	}

	public static void EndFrame() {
		objects.RemoveAll(doomed.Contains);
		doomed.Clear();
		if (Application.next is int level) {
			Application.next = null;
			objects.RemoveAll(o => !o.kept);
			Application.loadedLevel = level;
			scenes[level]();
		}
	}

	internal static void Call(object target, string method, params object[] args) =>
		target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, args);

	internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation) {
		// The clone starts active even from an inactive original, while Unity's Instantiate keeps
		// the original's active state.
		var clone = new GameObject(original.name + "(Clone)") { tag = original.tag, layer = original.layer };
		clone.components = original.components.Select(c => c.Copy()).ToList();
		foreach (var c in clone.components) { c.gameObject = clone; c.started = false; }
		clone.transform = clone.GetComponent<Transform>();
		clone.transform.parent = null;
		clone.transform.position = position;
		clone.transform.rotation = rotation;
		foreach (var c in clone.components.ToArray()) Call(c, "Awake");
		return clone;
	}

	static bool Live(GameObject o) => o.activeSelf && objects.Contains(o);

	static IEnumerable<Component> Running() => from o in objects.ToArray() from c in o.components.ToArray() where Live(o) select c;

	static bool Overlap(Collider2D a, Collider2D b) =>
		a.min.x <= b.max.x + e && b.min.x <= a.max.x + e && a.min.y <= b.max.y + e && b.min.y <= a.max.y + e;

	static void Physics() {
		var colliders = objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<Collider2D>()).ToList();
		foreach (var body in objects.Where(o => o.activeSelf).Select(o => o.GetComponent<Rigidbody2D>()).Where(b => b != null).ToList()) {
			var box = body.GetComponent<Collider2D>();
			float bottom = box.min.y;
			body.velocity.y -= 9.81f * body.gravityScale * Time.deltaTime;
			body.transform.position += body.velocity * Time.deltaTime;
			// A body that comes down onto a solid collider of an object without a body rests on its top.
			foreach (var c in colliders)
				if (!c.isTrigger && c.GetComponent<Rigidbody2D>() == null && !Physics2D.Ignored(box, c) && bottom >= c.max.y - e && box.min.y <= c.max.y
					&& box.min.x <= c.max.x && c.min.x <= box.max.x) {
					// Unity also separates solids sideways and from below; this push up is the
					// only one here.
					body.transform.position += new Vector3(0, c.max.y - box.min.y);
					body.velocity.y = 0;
				}
		}
		var now = new HashSet<(Collider2D, Collider2D)>();
		for (int i = 0; i < colliders.Count; i++)
			for (int j = i + 1; j < colliders.Count; j++)
				if (colliders[i].gameObject != colliders[j].gameObject && !Physics2D.Ignored(colliders[i], colliders[j]) && Overlap(colliders[i], colliders[j]))
					now.Add((colliders[i], colliders[j]));
		foreach (var (a, b) in now.Where(p => !touching.Contains(p))) {
			if (!Live(a.gameObject) || !Live(b.gameObject) || Physics2D.Ignored(a, b)) continue;
			if (a.isTrigger || b.isTrigger) {
				a.gameObject.SendMessage("OnTriggerEnter2D", b);
				b.gameObject.SendMessage("OnTriggerEnter2D", a);
			} else {
				a.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject, collider = b });
				b.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject, collider = a });
			}
		}
		// Only trigger pairs get an exit message; Unity also sends OnCollisionExit2D and stay
		// messages.
		foreach (var (a, b) in touching.Where(p => !now.Contains(p) && (p.Item1.isTrigger || p.Item2.isTrigger))) {
			if (Live(a.gameObject)) a.gameObject.SendMessage("OnTriggerExit2D", b);
			if (Live(b.gameObject)) b.gameObject.SendMessage("OnTriggerExit2D", a);
		}
		touching = now;
	}
}
