// Stand-in for the Unity engine, which these machines lack: only the members the game's scripts call.
// Objects live in memory, Start is the loader's to call, and PlayerPrefs is a file in the working folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		float destroyAt = float.MaxValue;

		public static implicit operator bool(Object obj) => obj != null && Time.time < obj.destroyAt;

		/// <summary>
		/// Only records a deadline after which the object tests false and Find skips it; unlike
		/// Unity, which removes the object, it stays in every list and keeps its components.
		/// </summary>
		public static void Destroy(Object obj, float delay) => obj.destroyAt = Time.time + delay;
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component { public bool enabled = true; }
	public class MonoBehaviour : Behaviour { }
	public class Transform : Component { public Vector3 position; }
	public class AudioClip : Object { public float length; }
	public class Light : Behaviour { public LightShadows shadows; }
	public enum LightShadows { None, Hard, Soft }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;

		public void Play() => Debug.Log("Plays " + clip.name);
	}

	public class GameObject : Object
	{
		const BindingFlags Methods = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		static readonly List<GameObject> all = new();
		readonly List<Component> components = new();
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			all.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			typeof(T).GetMethod("Awake", Methods)?.Invoke(component, null);
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		// The newest live object of that name.
		public static GameObject Find(string name) => all.LastOrDefault(obj => obj && obj.name == name);

		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			foreach (Component component in components.ToList())
			{
				MethodInfo method = component.GetType().GetMethod(methodName, Methods);
				received |= method != null;
				method?.Invoke(component, value == null ? null : new[] { value });
			}
			if (!received)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
	}

	public struct Vector3 { public static Vector3 zero => default; }

	public struct Color
	{
		public float r, g, b, a;

		public static Color grey => new Color { r = 0.5f, g = 0.5f, b = 0.5f, a = 1 };
	}

	public static class Time
	{
		static readonly DateTime start = DateTime.Now;

		/// <summary>
		/// Wall-clock seconds since this class was initialized, read fresh on each use; Unity's
		/// Time.time counts from the game's start and holds still within a frame.
		/// </summary>
		public static float time => (float)(DateTime.Now - start).TotalSeconds;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
		public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
	}

	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		static readonly Dictionary<string, int> ints = File.Exists(file)
			? File.ReadAllLines(file).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1]))
			: new();

		public static int GetInt(string key, int defaultValue = 0) => ints.GetValueOrDefault(key, defaultValue);
		public static void SetInt(string key, int value) => ints[key] = value;
		public static void Save() => File.WriteAllLines(file, ints.Select(pair => pair.Key + "=" + pair.Value));
	}

	public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
}
