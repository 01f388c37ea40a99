// Stand-in for the Unity engine's vectors, rotation, time, input and application state.
using System;
using System.Collections.Generic;

namespace UnityEngine;

public struct Vector2 {
	public float x, y;
	public Vector2(float x, float y) { this.x = x; this.y = y; }
	public static Vector2 left => new(-1, 0);
	public static Vector2 right => new(1, 0);
	public static Vector2 operator +(Vector2 a, Vector2 b) => new(a.x + b.x, a.y + b.y);
	public static Vector2 operator *(Vector2 a, float f) => new(a.x * f, a.y * f);
	public static Vector2 operator /(Vector2 a, float f) => new(a.x / f, a.y / f);
	public static implicit operator Vector3(Vector2 v) => new(v.x, v.y, 0);
}

public struct Vector3 {
	public float x, y, z;
	public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
	public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
	public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
}

public struct Quaternion {
	/// <summary>
	/// Angles stay as given, negative or past 360, while Unity reports eulerAngles between 0 and
	/// 360.
	/// </summary>
	public Vector3 eulerAngles;
	public static Quaternion identity => default;
	// Turns about z, then x, then y, as Unity applies Euler angles; Back undoes it.
	public static Vector3 operator *(Quaternion q, Vector3 v) => Turn(Turn(Turn(v, 2, q.eulerAngles.z), 0, q.eulerAngles.x), 1, q.eulerAngles.y);
	internal Vector3 Back(Vector3 v) => Turn(Turn(Turn(v, 1, -eulerAngles.y), 0, -eulerAngles.x), 2, -eulerAngles.z);
	static Vector3 Turn(Vector3 v, int axis, float degrees) {
		float c = MathF.Cos(degrees * MathF.PI / 180), s = MathF.Sin(degrees * MathF.PI / 180);
		return axis == 2 ? new(v.x * c - v.y * s, v.x * s + v.y * c, v.z) : axis == 0 ? new(v.x, v.y * c - v.z * s, v.y * s + v.z * c) : new(v.x * c + v.z * s, v.y, v.z * c - v.x * s);
	}
}

public static class Mathf {
	public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
}

public static class Time {
	/// <summary>
	/// Fixed at 0.02 s for every frame, while Unity measures each frame's real time.
	/// </summary>
	public static float deltaTime => 0.02f;
}

public enum KeyCode { Space, Z, UpArrow, DownArrow, LeftArrow, RightArrow }

public static class Input {
	internal static HashSet<KeyCode> held = new(), before = new();
	public static bool GetKey(KeyCode key) => held.Contains(key);
	public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !before.Contains(key);
	public static bool GetKeyUp(KeyCode key) => !held.Contains(key) && before.Contains(key);
}

public static class Application {
	internal static int? next;
	public static int loadedLevel { get; internal set; }
	public static void LoadLevel(int index) => next = index;
}

public static class Debug {
	public static void Log(object message) => Console.WriteLine(message);
}
