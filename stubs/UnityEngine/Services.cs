// Stand-in for the Unity engine (not Unity's code): log, saved settings, application, screen, resources.
//
// Host API: Application.platform and Application.internetReachability are settable;
// Application.persistentDataPath comes from the environment variable POLANDBALL_DATA (default a
// folder under the temp dir); Screen.width/height are settable; Resources.Register(path, obj)
// makes Resources.Load(path) return obj (Resources.NewPrefab(path) makes and registers a blank
// prefab to fill); Debug.logged sees every log line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum LogType
	{
		Error,
		Warning,
		Log
	}

	public static class Debug
	{
		// Host hook: every log line, after it is written.
		public static event Action<LogType, string> logged;

		public static void Log(object message) { Write(LogType.Log, message); }
		public static void LogWarning(object message) { Write(LogType.Warning, message); }
		public static void LogError(object message) { Write(LogType.Error, message); }
		// Draws nothing.
		public static void DrawLine(Vector3 start, Vector3 end) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }

		static void Write(LogType type, object message)
		{
			string text = message?.ToString() ?? "Null";
			if (type == LogType.Log)
			{
				Console.Out.WriteLine(text);
			}
			else
			{
				Console.Error.WriteLine(type + ": " + text);
			}
			logged?.Invoke(type, text);
		}
	}

	// Saved to PlayerPrefs.txt in Application.persistentDataPath: one "type key value" line each.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		static string loadedFrom;
		static bool dirty;

		// Unsaved changes are written when the program ends (unless their folder was removed).
		static PlayerPrefs()
		{
			AppDomain.CurrentDomain.ProcessExit += (s, e) =>
			{
				if (dirty && Directory.Exists(Application.DataFolder()))
				{
					Save();
				}
			};
		}

		static string FilePath { get { return Path.Combine(Application.DataFolder(), "PlayerPrefs.txt"); } }

		// Reads the file on first use and whenever the data folder changed.
		static Dictionary<string, object> Values
		{
			get
			{
				string path = FilePath;
				if (path == loadedFrom)
				{
					return values;
				}
				values.Clear();
				loadedFrom = path;
				dirty = false;
				if (!File.Exists(path))
				{
					return values;
				}
				foreach (string line in File.ReadAllLines(path))
				{
					string[] p = line.Split('\t');
					if (p.Length != 3)
					{
						continue;
					}
					string key = Uri.UnescapeDataString(p[1]), v = Uri.UnescapeDataString(p[2]);
					values[key] = p[0] == "int" ? int.Parse(v, CultureInfo.InvariantCulture)
						: p[0] == "float" ? float.Parse(v, CultureInfo.InvariantCulture) : (object)v;
				}
				return values;
			}
		}

		static void Set(string key, object value)
		{
			Values[key] = value;
			dirty = true;
		}
		static T Get<T>(string key, T defaultValue)
		{
			return Values.TryGetValue(key, out object v) && v is T t ? t : defaultValue;
		}

		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value ?? ""); }
		public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
		public static float GetFloat(string key, float defaultValue = 0f) { return Get(key, defaultValue); }
		public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key)
		{
			Values.Remove(key);
			dirty = true;
		}
		public static void DeleteAll()
		{
			Values.Clear();
			dirty = true;
		}

		public static void Save()
		{
			var lines = Values.Select(p => (p.Value is int ? "int" : p.Value is float ? "float" : "string") + "\t"
				+ Uri.EscapeDataString(p.Key) + "\t"
				+ Uri.EscapeDataString(Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
			Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
			File.WriteAllLines(FilePath, lines);
			dirty = false;
		}
	}

	public enum RuntimePlatform
	{
		WindowsPlayer,
		IPhonePlayer,
		Android
	}

	public enum NetworkReachability
	{
		NotReachable,
		ReachableViaCarrierDataNetwork,
		ReachableViaLocalAreaNetwork
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.WindowsPlayer;
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		// Host reads: Quit was asked.
		public static bool quitRequested;

		public static string persistentDataPath
		{
			get
			{
				string dir = DataFolder();
				Directory.CreateDirectory(dir);
				return dir;
			}
		}
		internal static string DataFolder()
		{
			string dir = Environment.GetEnvironmentVariable("POLANDBALL_DATA");
			return string.IsNullOrEmpty(dir) ? Path.Combine(Path.GetTempPath(), "polandball") : Path.GetFullPath(dir);
		}
		// The game's assets folder (with its Resources folder): under the data folder, as nothing ships here.
		public static string dataPath
		{
			get
			{
				string dir = Path.Combine(persistentDataPath, "Assets");
				Directory.CreateDirectory(Path.Combine(dir, "Resources"));
				return dir;
			}
		}

		public static void OpenURL(string url) { Debug.Log("[OpenURL] " + url); }
		public static void Quit()
		{
			Debug.Log("[Quit]");
			quitRequested = true;
			PlayerPrefs.Save();
		}

		internal static void Reset()
		{
			platform = RuntimePlatform.WindowsPlayer;
			internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			quitRequested = false;
		}
	}

	public static class Screen
	{
		public static int width = 720;
		public static int height = 1280;
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> registered = new Dictionary<string, Object>();
		static readonly Dictionary<string, Object> placeholders = new Dictionary<string, Object>();

		// Host: Load(path) returns obj. A GameObject becomes an asset (out of the scene).
		public static void Register(string path, Object obj)
		{
			if (obj is GameObject g)
			{
				World.MakeAsset(g);
			}
			registered[path] = obj;
		}

		// Host: a blank prefab (out of the scene, so its scripts never wake) registered under path;
		// children parented to it become part of it.
		public static GameObject NewPrefab(string path)
		{
			GameObject g = World.Asset(path.Substring(path.LastIndexOf('/') + 1));
			registered[path] = g;
			return g;
		}

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
		// A registered object, else a blank placeholder of the asked type named by the path.
		public static Object Load(string path, Type type)
		{
			if (registered.TryGetValue(path, out Object o) && type.IsInstanceOfType(o))
			{
				return o;
			}
			string key = type.FullName + ":" + path;
			if (placeholders.TryGetValue(key, out o) && o)
			{
				return o;
			}
			if (type == typeof(Object) || type == typeof(GameObject))
			{
				o = World.Asset(path);
			}
			else
			{
				o = (Object)Activator.CreateInstance(type, true);
				o.name = path;
			}
			placeholders[key] = o;
			return o;
		}

		public static T[] FindObjectsOfTypeAll<T>() where T : Object
		{
			return World.objects.SelectMany(g => g.components.Cast<Object>().Prepend(g)).OfType<T>()
				.Concat(registered.Values.OfType<T>()).Distinct().ToArray();
		}

		internal static void Reset()
		{
			registered.Clear();
			placeholders.Clear();
		}
	}

	// Resets the services' state for PlayerLoop.Reset.
	internal static class Services
	{
		internal static void Reset()
		{
			Application.Reset();
			SceneManagement.SceneManager.Reset();
			Advertisements.Advertisement.Reset();
			EventSystems.EventSystem.pointerOverUI = false;
		}
	}
}
