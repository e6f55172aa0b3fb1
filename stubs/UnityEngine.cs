// A plain stand-in for the Unity engine, the host of the menu scripts, which can't run here.
// It keeps a scene of named objects with components, delivers messages to them by name as Unity
// does, and keeps in memory what the real engine would hand to the system (URLs, scene changes,
// screenshots, preferences, quality level).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;
	}

	public class GameObject : Object {
		/// <summary>The scene's live objects, in the order made.</summary>
		public static readonly List<GameObject> scene = new List<GameObject>();

		private readonly List<Component> components = new List<Component>();
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name) {
			this.name = name;
			scene.Add(this);
		}

		public static GameObject Find(string name) {
			return scene.FirstOrDefault(go => go.activeSelf && go.name == name);
		}

		public T AddComponent<T>() where T : Component {
			return (T)AddComponent(typeof(T));
		}

		private Component AddComponent(Type type) {
			foreach (RequireComponent required in type.GetCustomAttributes<RequireComponent>(true)) {
				if (!components.Any(required.type.IsInstanceOfType)) {
					AddComponent(required.type);
				}
			}
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			component.name = name;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() {
			return components.OfType<T>().FirstOrDefault();
		}

		public void SetActive(bool value) {
			bool wasActive = activeSelf;
			activeSelf = value;
			if (wasActive && !value) {
				foreach (Component component in components.ToArray()) {
					Call(component, "OnDisable", null);
				}
			}
		}

		/// <summary>Calls the named method, public or not, on each component that has one.</summary>
		public void SendMessage(string methodName, object value = null) {
			if (!activeSelf) {
				return;
			}
			foreach (Component component in components.ToArray()) {
				Call(component, methodName, value);
			}
		}

		private static void Call(Component component, string methodName, object value) {
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			for (Type type = component.GetType(); type != null; type = type.BaseType) {
				MethodInfo method = type.GetMethod(methodName, flags);
				if (method != null) {
					ParameterInfo[] parameters = method.GetParameters();
					method.Invoke(component, parameters.Length == 0 ? null
						: new[] { Convert.ChangeType(value ?? 0, parameters[0].ParameterType) });
					return;
				}
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
	}

	public class BoxCollider : Component {
	}

	public class Sprite : Object {
	}

	public class Texture2D : Object {
	}

	public struct Color {
		public float r, g, b, a;
		public static readonly Color white = new Color { r = 1f, g = 1f, b = 1f, a = 1f };
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}

		public static void LogError(object message, Object context = null) {
			Console.WriteLine("ERROR: " + message);
		}
	}

	public static class Mathf {
		public static int RoundToInt(float f) {
			return (int)Math.Round(f);
		}

		public static int Clamp(int value, int min, int max) {
			return Math.Max(min, Math.Min(max, value));
		}
	}

	/// <summary>The host advances both between frames.</summary>
	public static class Time {
		public static float deltaTime;
		public static float time;
	}

	public static class Application {
		public static string loadedLevelName = string.Empty;
		public static string lastOpenedURL;
		public static string lastScreenshot;

		public static void OpenURL(string url) {
			Debug.Log("Open URL: " + url);
			lastOpenedURL = url;
		}

		public static void LoadLevel(string name) {
			loadedLevelName = name;
		}

		public static void CaptureScreenshot(string filename) {
			Debug.Log("Screenshot: " + filename);
			lastScreenshot = filename;
		}
	}

	public static class PlayerPrefs {
		private static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue = 0) {
			int value;
			return ints.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value) {
			ints[key] = value;
		}

		public static void DeleteAll() {
			ints.Clear();
		}
	}

	public static class QualitySettings {
		// The level that the engine starts at.
		private static int level = 2;

		public static int GetQualityLevel() {
			return level;
		}

		public static void SetQualityLevel(int index) {
			level = index;
		}
	}

	/// <summary>The game's art is missing, so every load gives a blank placeholder named by its path.</summary>
	public static class Resources {
		public static T Load<T>(string path) where T : Object, new() {
			return new T { name = path };
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute {
		public Type type;

		public RequireComponent(Type type) {
			this.type = type;
		}
	}

	public class ExecuteInEditMode : Attribute {
	}

	public class DisallowMultipleComponent : Attribute {
	}
}
