// Stand-in for the Unity engine's objects, components and runtime services (UnityEngine): game
// objects with their transforms, placeholder assets, time, screen, paths, saved prefs and the log.
// The host (tests or the runner) sets Time, Screen and Application.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
	public class Object
	{
		public string name = string.Empty;

		// As in the engine, an object tests true while it exists.
		public static implicit operator bool(Object exists)
		{
			return !ReferenceEquals(exists, null);
		}
	}

	public class GameObject : Object
	{
		List<Component> components = new List<Component>();
		public bool activeSelf = true;
		public Transform transform;

		public GameObject(string name = "GameObject")
		{
			this.name = name;
			transform = AddComponent<Transform>();
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		/// <summary>
		/// Unlike Unity, no Awake or other callback runs here, so callers must run Start
		/// themselves.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component component in components)
			{
				if (component is T)
					return (T)component;
			}
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}
	}

	public class MonoBehaviour : Component
	{
	}

	public class ScriptableObject : Object
	{
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Vector3 lossyScale
		{
			get { return localScale; }
		}

		public Vector3 forward
		{
			get { return rotation * Vector3.forward; }
			set
			{
				if (value.sqrMagnitude < 1e-10f)
					return;
				Vector3 dir = value.normalized;
				float fYaw = (float)(Math.Atan2(dir.x, dir.z) * 180.0 / Math.PI);
				float fPitch = (float)(-Math.Asin(dir.y) * 180.0 / Math.PI);
				rotation = Quaternion.Euler(new Vector3(fPitch, fYaw, 0));
			}
		}

		public Vector3 right
		{
			get { return rotation * Vector3.right; }
		}

		public Vector3 TransformDirection(Vector3 direction)
		{
			return rotation * direction;
		}
	}

	public class CharacterController : Component
	{
		public float radius = 0.5f;

		/// <summary>
		/// Moves by the full motion with no collision and returns nothing, unlike Unity's Move,
		/// which collides and returns CollisionFlags.
		/// </summary>
		public void Move(Vector3 motion)
		{
			transform.position = transform.position + motion;
		}
	}

	// Art and sound are blank placeholders that carry only the name they were loaded by.
	public class Texture2D : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public static class AudioSource
	{
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			Console.Error.WriteLine("play " + clip.name);
		}
	}

	public static class Resources
	{
		/// <summary>
		/// Always returns a new blank asset named by the whole path, where Unity returns null for a
		/// missing asset.
		/// </summary>
		public static Object Load(string path, Type type)
		{
			Object asset = (Object)Activator.CreateInstance(type);
			asset.name = path;
			return asset;
		}
	}

	public static class Time
	{
		public static float time;
		public static float deltaTime;
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public static class Application
	{
		public static string streamingAssetsPath = "data";
		public static string persistentDataPath = "save";
	}

	// Kept in a file in persistentDataPath, so saved state outlives the process.
	public static class PlayerPrefs
	{
		static string FilePath
		{
			get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); }
		}

		static Dictionary<string, string> Load()
		{
			if (!File.Exists(FilePath))
				return new Dictionary<string, string>();
			return JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(FilePath));
		}

		public static string GetString(string key, string defaultValue = "")
		{
			string value;
			return Load().TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			Dictionary<string, string> prefs = Load();
			prefs[key] = value;
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllText(FilePath, JsonConvert.SerializeObject(prefs));
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void LogWarning(object message) { Console.Error.WriteLine("warning: " + message); }
		public static void LogError(object message) { Console.Error.WriteLine("error: " + message); }
	}
}
