// Stand-in for the Unity engine (UnityEngine.dll), not the engine itself: the scene, messages by
// reflection, Instantiate, the frame loop, levels, and the static services the scripts use
// (Application, Time, Screen, Input, Debug, PlayerPrefs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	internal static class Engine
	{
		internal static List<GameObject> sObjects = new List<GameObject>();
		internal static List<MonoBehaviour> sBehaviours = new List<MonoBehaviour>();
		internal static List<Tuple<MonoBehaviour, IEnumerator>> sCoroutines = new List<Tuple<MonoBehaviour, IEnumerator>>();
		internal static List<GameObject> sPendingDestroy = new List<GameObject>();
		internal static Action[] sLevels = new Action[0];
		internal static int sLevelToLoad = -1;
		internal static AsyncOperation sLoading;
		internal static bool sBuilding;

		internal static Component Add(GameObject go, Type type)
		{
			Component component = (Component)Activator.CreateInstance(type, true);
			component.mGameObject = go;
			go.mComponents.Add(component);
			if (component is MonoBehaviour)
				sBehaviours.Add((MonoBehaviour)component);
			return component;
		}

		static bool Live(MonoBehaviour b)
		{
			return !b.mDestroyed && b.mAwoken && b.enabled && b.gameObject.activeInHierarchy;
		}

		// Awake on every component of an active object that has not had it, unless a level is being built.
		internal static void AwakeAll()
		{
			if (sBuilding)
				return;
			foreach (MonoBehaviour b in sBehaviours.ToArray())
				if (!b.mAwoken && !b.mDestroyed && b.gameObject.activeInHierarchy)
				{
					b.mAwoken = true;
					Call(b, "Awake", null);
				}
		}

		static MethodInfo Method(Type type, string name)
		{
			for (; type != typeof(MonoBehaviour); type = type.BaseType)
			{
				MethodInfo method = type.GetMethod(name, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method != null)
					return method;
			}
			return null;
		}

		// Calls a message on a script; as in Unity, an exception is logged and the game goes on.
		internal static object Call(MonoBehaviour b, string name, object value)
		{
			MethodInfo method = Method(b.GetType(), name);
			if (method == null)
				return null;
			try
			{
				return method.Invoke(b, method.GetParameters().Length == 0 ? null : new object[] { value });
			}
			catch (TargetInvocationException e)
			{
				Player.Errors++;
				Console.Error.WriteLine(e.InnerException);
				return null;
			}
		}

		// Instantiate as Unity does it: the whole hierarchy, serialised fields only, references into the
		// source pointed at their counterparts, then Awake on the clone's active components.
		internal static GameObject Clone(GameObject original, bool place, Vector3 position, Quaternion rotation)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			bool building = sBuilding;
			sBuilding = true;
			GameObject clone = CloneObject(original, map);
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component)
					CopyFields((Component)pair.Key, (Component)pair.Value, map);
			clone.name = original.name + "(Clone)";
			if (place)
			{
				clone.transform.position = position;
				clone.transform.rotation = rotation;
			}
			sBuilding = building;
			AwakeAll();
			return clone;
		}

		static GameObject CloneObject(GameObject original, Dictionary<Object, Object> map)
		{
			GameObject clone = new GameObject(original.name);
			clone.tag = original.tag;
			clone.layer = original.layer;
			clone.SetActive(original.activeSelf);
			map[original] = clone;
			foreach (Component c in original.mComponents)
				map[c] = c is Transform ? clone.transform : Add(clone, c.GetType());
			foreach (Transform child in original.transform.mChildren)
				CloneObject(child.gameObject, map).transform.Attach(clone.transform);
			return clone;
		}

		static void CopyFields(Component source, Component target, Dictionary<Object, Object> map)
		{
			for (Type type = source.GetType(); type != typeof(Component); type = type.BaseType)
			{
				bool engine = type.Assembly == typeof(Engine).Assembly;
				foreach (FieldInfo field in type.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if ((field.Attributes & FieldAttributes.NotSerialized) == 0 && (engine || (field.IsPublic && Serialised(field.FieldType))))
						field.SetValue(target, CopyValue(field.GetValue(source), map));
			}
		}

		static bool Serialised(Type type)
		{
			if (type.IsArray)
				type = type.GetElementType();
			else if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
				type = type.GetGenericArguments()[0];
			return type.IsValueType || type == typeof(string) || typeof(Object).IsAssignableFrom(type);
		}

		static object CopyValue(object value, Dictionary<Object, Object> map)
		{
			Object obj = value as Object;
			if (!ReferenceEquals(obj, null))
				return map.ContainsKey(obj) ? map[obj] : obj;
			IList list = value as IList;
			if (list == null)
				return value;
			IList copy = value is Array ? Array.CreateInstance(value.GetType().GetElementType(), list.Count) : (IList)Activator.CreateInstance(value.GetType());
			for (int i = 0; i < list.Count; i++)
				if (value is Array)
					copy[i] = CopyValue(list[i], map);
				else
					copy.Add(CopyValue(list[i], map));
			return copy;
		}

		static void DestroyNow(GameObject go)
		{
			foreach (Transform child in go.transform.mChildren.ToArray())
				DestroyNow(child.gameObject);
			if (go.transform.parent)
				go.transform.parent.mChildren.Remove(go.transform);
			go.mDestroyed = true;
			foreach (Component c in go.mComponents)
				c.mDestroyed = true;
			sObjects.Remove(go);
		}

		internal static void Reset(Action[] levels)
		{
			foreach (GameObject go in sObjects.ToArray())
				if (!go.transform.parent)
					DestroyNow(go);
			sBehaviours.Clear();
			sCoroutines.Clear();
			sPendingDestroy.Clear();
			sLevels = levels;
			sLevelToLoad = levels.Length > 0 ? 0 : -1;
			Input.Release();
			AudioListener.volume = 1f;
			Application.sQuit = false;
			LoadPendingLevel();
		}

		static void LoadPendingLevel()
		{
			if (sLevelToLoad < 0)
				return;
			int level = sLevelToLoad;
			sLevelToLoad = -1;
			foreach (GameObject go in sObjects.ToArray())
				if (!go.mDestroyed && !go.transform.parent && !go.mKeep)
					DestroyNow(go);
			sBehaviours.RemoveAll(b => b.mDestroyed);
			sBuilding = true;
			sLevels[level]();
			sBuilding = false;
			AwakeAll();
			if (sLoading != null)
				sLoading.progress = 1f;
			sLoading = null;
		}

		// One frame: pending Starts, Update, OnGUI, coroutines, rigidbodies, destroys, level load.
		internal static void Frame()
		{
			// Only Start, Update and OnGUI are sent here. Unlike Unity, this stub never sends
			// FixedUpdate or LateUpdate, and it calls OnGUI once per frame rather than once per
			// GUI event.
			for (int i = 0; i < sBehaviours.Count; i++)
				if (!sBehaviours[i].mStarted && Live(sBehaviours[i]))
				{
					sBehaviours[i].mStarted = true;
					Call(sBehaviours[i], "Start", null);
				}
			foreach (string message in new[] { "Update", "OnGUI" })
				foreach (MonoBehaviour b in sBehaviours.ToArray())
					if (b.mStarted && Live(b))
						Call(b, message, null);
			// Each coroutine steps once a frame whatever it yielded, so in this stub a yielded
			// wait of any length lasts one frame, unlike Unity, which honours WaitForSeconds and
			// similar yield instructions.
			foreach (Tuple<MonoBehaviour, IEnumerator> routine in sCoroutines.ToArray())
				if (!Live(routine.Item1) || !routine.Item2.MoveNext())
					sCoroutines.Remove(routine);
			foreach (GameObject go in sObjects.ToArray())
				if (go.rigidbody && !go.rigidbody.isKinematic && go.activeInHierarchy)
					go.rigidbody.Step(Time.deltaTime);
			foreach (GameObject go in sPendingDestroy.ToArray())
				if (go)
					DestroyNow(go);
			sPendingDestroy.Clear();
			sBehaviours.RemoveAll(b => b.mDestroyed);
			LoadPendingLevel();
			Input.EndFrame();
		}
	}

	public class AsyncOperation
	{
		public float progress;
	}

	public static class Application
	{
		internal static bool sQuit;
		public static int targetFrameRate;

		public static void LoadLevel(int index)
		{
			Engine.sLevelToLoad = index;
		}

		public static AsyncOperation LoadLevelAsync(int index)
		{
			LoadLevel(index);
			return Engine.sLoading = new AsyncOperation();
		}

		public static void ExternalCall(string functionName, params object[] args)
		{
			HostPage.Call(functionName, args);
		}

		public static void Quit()
		{
			sQuit = true;
		}
	}

	public static class Time
	{
		/// <summary>
		/// This stub always returns a fixed 1/60 s, unlike Unity, where deltaTime is the measured
		/// time of the last frame. It also ignores timeScale, which Unity multiplies in, so setting
		/// timeScale to 0 pauses nothing here.
		/// </summary>
		public static float deltaTime { get { return 1f / 60f; } }
		public static float timeScale = 1f;
	}

	public static class Screen
	{
		/// <summary>
		/// Width and height are fixed at 1024 by 768 in this stub, whereas Unity reports the actual
		/// window or display size.
		/// </summary>
		public static int width { get { return 1024; } }
		public static int height { get { return 768; } }
	}

	public enum KeyCode
	{
		Escape = 27
	}

	public static class Input
	{
		internal static bool sHeld, sDown, sUp, sEscape;
		public static Vector3 mousePosition;
		public static bool multiTouchEnabled = true;

		/// <summary>
		/// The button argument is ignored in this stub, so the right and middle buttons read the
		/// same as the left; Unity tracks each button separately.
		/// </summary>
		public static bool GetMouseButton(int button) { return sHeld; }
		public static bool GetMouseButtonDown(int button) { return sDown; }
		public static bool GetMouseButtonUp(int button) { return sUp; }
		/// <summary>
		/// The key argument is ignored, so any key reads as the Escape state here, while Unity
		/// reports the key that was asked for.
		/// </summary>
		public static bool GetKeyDown(KeyCode key) { return sEscape; }

		internal static void EndFrame()
		{
			sDown = sUp = sEscape = false;
		}

		internal static void Release()
		{
			EndFrame();
			sHeld = false;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.Error.WriteLine(message);
		}
	}

	// Kept in PlayerPrefs.txt in the working folder, one KEY=VALUE a line: loaded at start, written on change.
	public static class PlayerPrefs
	{
		const string File = "PlayerPrefs.txt";
		static Dictionary<string, string> sValues;

		static Dictionary<string, string> Values
		{
			get
			{
				if (sValues == null)
				{
					sValues = new Dictionary<string, string>();
					if (System.IO.File.Exists(File))
						foreach (string line in System.IO.File.ReadAllLines(File))
							if (line.Contains("="))
								sValues[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
				}
				return sValues;
			}
		}

		static void Save()
		{
			System.IO.File.WriteAllLines(File, Values.Select(pair => pair.Key + "=" + pair.Value));
		}

		public static int GetInt(string key)
		{
			int value;
			int.TryParse(GetString(key), out value);
			return value;
		}

		public static string GetString(string key)
		{
			string value;
			return Values.TryGetValue(key, out value) ? value : "";
		}

		public static void SetInt(string key, int value)
		{
			SetString(key, value.ToString());
		}

		public static void SetString(string key, string value)
		{
			Values[key] = value;
			Save();
		}

		public static void DeleteAll()
		{
			Values.Clear();
			Save();
		}
	}
}
