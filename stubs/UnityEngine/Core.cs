// Stand-in for the Unity engine (UnityEngine), which can't be had here: only the members that the
// project calls. A component's Awake runs when it is added to an active GameObject, or when its
// GameObject is activated; Object.Destroy runs OnDestroy.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; } = "";

		/// <summary>
		/// Destruction happens at once here, and destroying a GameObject leaves its child objects
		/// alone; Unity defers destruction to the end of the frame and also destroys the children.
		/// </summary>
		public static void Destroy(Object obj)
		{
			foreach (Component component in obj is GameObject go ? go.components.ToArray() : new[] { (Component)obj })
			{
				Call(component, "OnDestroy");
				component.gameObject.components.Remove(component);
			}
		}

		internal static void Call(object target, string method) =>
			target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(target, null);
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new();
		private readonly HashSet<Component> awoken = new();

		public GameObject(string name = "")
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
		}

		public Transform transform { get; }
		public bool activeSelf { get; private set; } = true;

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type)!;
			component.gameObject = this;
			components.Add(component);
			if (activeSelf) Wake();
			return component;
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
			if (value) Wake();
		}

		private void Wake()
		{
			foreach (Component component in components.ToArray())
				if (awoken.Add(component))
					Call(component, "Awake");
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T GetComponentInChildren<T>(bool includeInactive) => GetComponentsInChildren<T>(includeInactive).FirstOrDefault();

		public T[] GetComponentsInChildren<T>(bool includeInactive) =>
			activeSelf || includeInactive
				? components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>(includeInactive))).ToArray()
				: Array.Empty<T>();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; } = null!;
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component
	{
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new();
		public Vector3 position;

		/// <summary>
		/// Unlike Unity, this only appends to the new parent's list: the old parent keeps the
		/// transform too, and a null parent throws.
		/// </summary>
		public void SetParent(Transform parent) => parent.children.Add(this);
	}

	public struct Vector3
	{
	}

	public struct Quaternion
	{
		public static Quaternion identity => new();
	}

	public static class Mathf
	{
		/// <summary>
		/// Math.Clamp throws when min is greater than max, while Unity's Mathf.Clamp does not.
		/// </summary>
		public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
		public static float Clamp01(float value) => Math.Clamp(value, 0f, 1f);
		public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
	}

	public static class Random
	{
		private static readonly System.Random random = new();
		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
	}

	public static class Time
	{
		public static float fixedDeltaTime = 0.02f;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
	}

	public static class PlayerPrefs
	{
		// No preference is saved on this machine.
		public static string GetString(string key, string defaultValue) => defaultValue;
	}

	public class AudioSource : Component
	{
		public Audio.AudioMixerGroup outputAudioMixerGroup;
	}
}

namespace UnityEngine.Audio
{
	public class AudioMixerGroup : Object
	{
	}
}
