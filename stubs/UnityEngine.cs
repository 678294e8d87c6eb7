// Stand-in for the Unity 4 engine: what the scripts and the host use.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

public struct Vector2 {
	public float x, y;
	public Vector2 (float x, float y) { this.x = x; this.y = y; }
	public float magnitude => ((Vector3)this).magnitude;
	public void Normalize () { this = this * (1 / magnitude); }
	public static Vector2 Lerp (Vector2 a, Vector2 b, float t) => new Vector2(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t);
	public static Vector2 operator * (Vector2 v, float d) => new Vector2(v.x * d, v.y * d);
	public static implicit operator Vector3 (Vector2 v) => new Vector3(v.x, v.y, 0);
}

public struct Vector3 {
	public float x, y, z;
	public static readonly Vector3 zero;
	public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
	/// <summary>
	/// A zero vector gives NaN components here, while Unity returns the zero vector.
	/// </summary>
	public Vector3 normalized => this * (1 / magnitude);
	public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator - (Vector3 a, Vector3 b) => a + b * -1;
	public static Vector3 operator * (Vector3 v, float d) => new Vector3(v.x * d, v.y * d, v.z * d);
	public override string ToString () => $"({x:F2}, {y:F2}, {z:F2})";
}

public struct Color {
	public float r, g, b;
	public static readonly Color black;
	public Color (float r, float g, float b) { this.r = r; this.g = g; this.b = b; }
	public static Color Lerp (Color a, Color b, float t) => new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t);
}

public static class Mathf {
	public const float PI = MathF.PI;
	public static float Cos (float f) => MathF.Cos(f);
	public static float Sin (float f) => MathF.Sin(f);
	public static float Pow (float f, float p) => MathF.Pow(f, p);
}

public static class Random {
	/// <summary>
	/// The upper bound is never returned here, while Unity's float Range includes it.
	/// </summary>
	public static float Range (float min, float max) => min + (max - min) * System.Random.Shared.NextSingle();
}

/// <summary>
/// Fixed at 0.02 seconds here, unlike Unity, where it is each frame's measured duration.
/// </summary>
public static class Time { public static float deltaTime = 0.02f; }

public static class Input {
	public static string[] held = {};
	public static bool anyKey => held.Length > 0;
	public static bool GetButton (string name) => held.Contains(name);
	public static float GetAxis (string name) => float.Parse(held.FirstOrDefault(w => w.StartsWith(name + "="))?.Split('=')[1] ?? "0");
}

public static class Application {
	public static string loadedLevelName;
	/// <summary>
	/// The name changes at once here, while Unity finishes the current frame before the level
	/// loads.
	/// </summary>
	public static void LoadLevel (string name) { loadedLevelName = name; }
}

public class GameObject {
	public string name;
	public Transform transform => GetComponent<Transform>();
	List<Component> components = new();

	public GameObject (string name, params Type[] types) {
		this.name = name;
		foreach(var type in types.Prepend(typeof(Transform)))
		{
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
		}
	}

	public T GetComponent<T> () => components.OfType<T>().FirstOrDefault();
	public T[] GetComponentsInChildren<T> () => components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();
	public T GetComponentInChildren<T> () => GetComponentsInChildren<T>().FirstOrDefault();

	public void SendMessage (string methodName, object value = null) {
		foreach(var script in components.OfType<MonoBehaviour>())
		{
			var method = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if(method != null)
				method.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { value });
		}
	}
}

public class Component {
	public GameObject gameObject;
	public string name => gameObject.name;
	public Transform transform => gameObject.transform;
	public Rigidbody rigidbody => gameObject.GetComponent<Rigidbody>();
	public Collider collider => gameObject.GetComponent<Collider>();
}

public class Transform : Component {
	public List<Transform> children = new();
	/// <summary>
	/// Setting a parent does not remove this transform from a previous parent's children, unlike
	/// Unity.
	/// </summary>
	public Transform parent { get; set { field = value; value.children.Add(this); } }
	public Vector3 localPosition;
	public Vector3 position {
		get => localPosition + (parent?.position ?? Vector3.zero);
		set => localPosition = value - (parent?.position ?? Vector3.zero);
	}
}

public class Behaviour : Component { public bool enabled = true; }

public class MonoBehaviour : Behaviour {}
public class Collider : Behaviour {}
public class Light : Behaviour {}
public class AudioClip {}

public class ParticleEmitter : Component { public bool emit = true; }

public class TrailRenderer : Component { public float time; }

public class Rigidbody : Component {
	public Vector3 force;
	public void AddForce (Vector3 force) { this.force = this.force + force; }
}

public class AudioSource : Component {
	public static int played;
	public void Play () { played++; }
	public void PlayOneShot (AudioClip clip) { played++; }
}

public class Material {
	public Color color;
	public void SetColor (string name, Color color) { this.color = color; }
}

public class Collision {
	public Vector3 relativeVelocity;
	public Rigidbody rigidbody;
	public Transform transform;
}

}
