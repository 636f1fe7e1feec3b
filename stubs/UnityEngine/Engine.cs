// Stand-in for the Unity engine: not Unity; only what the game's scripts call.
// Engine is the frame driver that plays the player loop; the host (example/, tests/) calls Engine.Frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public float at;
			public float every;
		}

		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public object wait;

			public bool Ready()
			{
				WaitForSeconds seconds = wait as WaitForSeconds;
				AsyncOperation operation = wait as AsyncOperation;
				return seconds != null ? Time.time >= seconds.until : operation == null || operation.isDone;
			}

			public bool Step()
			{
				if (!steps.MoveNext())
					return false;
				wait = steps.Current;
				return true;
			}
		}

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> destroyQueue = new List<Object>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static List<Routine> routines = new List<Routine>();
		internal static List<Action> messages = new List<Action>();
		internal static List<KeyCode> released = new List<KeyCode>();
		internal static List<KeyCode> keysUp = new List<KeyCode>();
		public static int frameCount;

		/// <summary>A GameObject outside the scene, as a prefab: its scripts wake only in its copies.</summary>
		public static GameObject Prefab(string name)
		{
			GameObject prefab = new GameObject(name);
			prefab.asset = true;
			return prefab;
		}

		/// <summary>The host releases a key: Input.GetKeyUp sees it during the next frame.</summary>
		public static void ReleaseKey(KeyCode key)
		{
			released.Add(key);
		}

		/// <summary>Queues work for the start of the next frame, as the host's messages arrive.</summary>
		public static void Post(Action message)
		{
			messages.Add(message);
		}

		/// <summary>Unloads the scene: every object goes at once, with no callbacks, and time starts again.</summary>
		public static void Reset()
		{
			// Objects are only marked destroyed, with no OnDisable or OnDestroy, unlike Unity's
			// scene unload, which calls them.
			foreach (GameObject go in objects)
			{
				go.destroyed = true;
				go.components.ForEach(c => c.destroyed = true);
			}
			objects.Clear();
			destroyQueue.Clear();
			invokes.Clear();
			routines.Clear();
			messages.Clear();
			released.Clear();
			Time.time = 0;
			Time.timeScale = 1;
		}

		/// <summary>One frame of the player loop.</summary>
		public static void Frame(float seconds = 0.02f)
		{
			frameCount++;
			Time.unscaledDeltaTime = seconds;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			keysUp = released;
			released = new List<KeyCode>();
			Action[] arrived = messages.ToArray();
			messages.Clear();
			foreach (Action message in arrived)
				message();
			foreach (MonoBehaviour b in Running())
			{
				if (!b.started && Runs(b))
				{
					b.started = true;
					b.Message("Start");
				}
			}
			foreach (MonoBehaviour b in Running())
			{
				if (b.started && Runs(b))
					b.Message("Update");
			}
			foreach (Invocation i in invokes.ToArray())
			{
				if (i.at > Time.time || !invokes.Contains(i))
					continue;
				if (i.every < 0)
					invokes.Remove(i);
				else
					i.at += i.every;
				i.owner.Message(i.method);
			}
			foreach (Routine r in routines.ToArray())
			{
				if (routines.Contains(r) && r.Ready() && !r.Step())
					routines.Remove(r);
			}
			foreach (GameObject go in objects.ToArray())
			{
				Animation animation = go.GetComponent<Animation>();
				if (animation && animation.enabled && go.activeInHierarchy)
					animation.Advance(Time.deltaTime);
			}
			while (destroyQueue.Count > 0)
			{
				Object obj = destroyQueue[0];
				destroyQueue.RemoveAt(0);
				DestroyNow(obj);
			}
			keysUp.Clear();
		}

		private static List<MonoBehaviour> Running()
		{
			return objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components).OfType<MonoBehaviour>().ToList();
		}

		private static bool Runs(MonoBehaviour b)
		{
			return b && b.enabled && b.gameObject.activeInHierarchy;
		}

		private static void DestroyNow(Object obj)
		{
			if (!obj)
				return;
			GameObject go = obj as GameObject;
			if (go == null)
			{
				Component c = (Component)obj;
				if (c.scriptEnabled && c.gameObject.activeInHierarchy)
					c.Message("OnDisable");
				Release(c);
				c.gameObject.components.Remove(c);
				return;
			}
			foreach (Transform child in go.transform.children.ToArray())
				DestroyNow(child.gameObject);
			if (go.activeInHierarchy)
				go.Activate(false);
			foreach (Component c in go.components)
				Release(c);
			go.destroyed = true;
			go.transform.SetParent(null);
			objects.Remove(go);
		}

		private static void Release(Component c)
		{
			if (c.awoken)
				c.Message("OnDestroy");
			c.destroyed = true;
			invokes.RemoveAll(i => i.owner == c);
			routines.RemoveAll(r => r.owner == c);
		}

		internal static object Call(MethodInfo method, object target, object[] args)
		{
			try
			{
				return method.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}

		/// <summary>Copies a GameObject with its children and components; references inside it point to the copy.</summary>
		internal static Object Clone(Object original, Action<Transform> place)
		{
			Component component = original as Component;
			GameObject source = component != null ? component.gameObject : (GameObject)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CopyTree(source, map);
			copy.name = source.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map)
			{
				if (pair.Key is Component)
					CopyFields(pair.Key, pair.Value, map);
			}
			if (place != null)
				place(copy.transform);
			if (copy.activeInHierarchy)
				copy.Activate(true);
			return map[original];
		}

		private static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name);
			copy.SetActiveRaw(source.activeSelf);
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component c in source.components.Skip(1))
			{
				Component n = (Component)Activator.CreateInstance(c.GetType());
				n.owner = copy;
				copy.components.Add(n);
				map[c] = n;
			}
			foreach (Transform child in source.transform.children)
				CopyTree(child.gameObject, map).transform.SetParent(copy.transform);
			return copy;
		}

		private static void CopyFields(object source, object copy, Dictionary<Object, Object> map)
		{
			for (Type t = source.GetType(); t != typeof(Object) && t != typeof(object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					if ((f.IsPublic && !f.IsDefined(typeof(NonSerializedAttribute))) || f.IsDefined(typeof(SerializeField)))
						f.SetValue(copy, CopyValue(f.GetValue(source), map));
				}
			}
		}

		private static object CopyValue(object value, Dictionary<Object, Object> map)
		{
			Object obj = value as Object;
			Array array = value as Array;
			Type type = value == null ? null : value.GetType();
			if (!ReferenceEquals(obj, null))
				return map.TryGetValue(obj, out Object mapped) ? mapped : obj;
			if (array != null)
			{
				Array copy = (Array)array.Clone();
				for (int i = 0; i < array.Length; i++)
					copy.SetValue(CopyValue(array.GetValue(i), map), i);
				return copy;
			}
			// List fields fail this test because List is in the core assembly, so the copy shares
			// the original's list. Unity's Instantiate gives the copy its own list.
			if (type != null && type.IsDefined(typeof(SerializableAttribute), false) && type.Assembly != typeof(object).Assembly)
			{
				object copy = Activator.CreateInstance(type);
				CopyFields(value, copy, map);
				return copy;
			}
			return value;
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale { get; set; } = 1;
	}

	public enum KeyCode
	{
		/// <summary>
		/// Only Escape exists here; Unity defines every key.
		/// </summary>
		Escape = 27
	}

	public static class Input
	{
		public static bool GetKeyUp(KeyCode key)
		{
			return Engine.keysUp.Contains(key);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			// Messages go to standard output rather than to Unity's console and log.
			Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine("Error: " + message);
		}
	}

	public enum RuntimePlatform
	{
		Android = 11
	}

	/// <summary>The stand-in is the Android player. Scenes are not rebuilt: a level load is only recorded.</summary>
	public static class Application
	{
		public static RuntimePlatform platform
		{
			// This is always Android here, whereas Unity reports the platform it is running on.
			get { return RuntimePlatform.Android; }
		}

		public static bool isPlaying
		{
			// This is always true here.
			get { return true; }
		}

		public static int loadedLevel { get; private set; }

		public static AsyncOperation LoadLevelAsync(int index)
		{
			// Only the index is recorded; no scene is loaded or unloaded, as Unity would do.
			loadedLevel = index;
			return new AsyncOperation();
		}
	}

	public class AsyncOperation
	{
		private int frame = Engine.frameCount;

		public bool isDone
		{
			// The operation counts as done once one more frame has begun, whereas in Unity it
			// finishes when loading completes.
			get { return Engine.frameCount > frame; }
		}
	}

	public class WaitForSeconds
	{
		internal float until;

		public WaitForSeconds(float seconds)
		{
			until = Time.time + seconds;
		}
	}

	/// <summary>Kept in PlayerPrefs.txt in the working folder.</summary>
	public static class PlayerPrefs
	{
		/// <summary>
		/// Only ints are kept, as key=value lines in a text file in the working folder, unlike
		/// Unity's per-platform store.
		/// </summary>
		private const string file = "PlayerPrefs.txt";
		private static Dictionary<string, int> values;

		private static Dictionary<string, int> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, int>();
					if (File.Exists(file))
					{
						foreach (string line in File.ReadAllLines(file))
							values[line.Split('=')[0]] = int.Parse(line.Split('=')[1]);
					}
				}
				return values;
			}
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			return Values.TryGetValue(key, out int value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
		}

		public static void Save()
		{
			// Nothing reaches the file unless Save or DeleteAll runs, whereas Unity also writes
			// prefs when the application quits.
			File.WriteAllLines(file, Values.Select(p => p.Key + "=" + p.Value));
		}

		public static void DeleteAll()
		{
			Values.Clear();
			Save();
		}
	}

	public static class Resources
	{
		/// <summary>A Texture named after the file under Resources/ beside the program; null when there is none.</summary>
		public static Object Load(string path)
		{
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			bool found = Directory.Exists(folder) && Directory.GetFiles(folder, Path.GetFileName(path) + ".*").Length > 0;
			// Any file extension counts, and the result is always a bare Texture named after the
			// file, whereas Unity loads the asset's contents as its own type.
			return found ? new Texture { name = Path.GetFileName(path) } : null;
		}
	}
}
