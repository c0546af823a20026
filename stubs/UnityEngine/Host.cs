/*
 * Stand-in for the Unity engine (not rebuilt): the host's side. It keeps the scene's objects, builds
 * scenes from the builders the start registers by name, and runs frames: Awake, Start, FixedUpdate
 * in fixed steps of scaled time with the physics after it, Update, coroutines, OnGUI, then the
 * destroys and scene loads asked for during the frame. Taps and keys are fed in for one frame.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal System.Collections.IEnumerator routine;
		internal double resumeAt;
		internal int resumeFrame;
	}

	public static class Host
	{
		public const float fixedStep = 0.02f;
		/// <summary>
		/// Every frame advances time by exactly this much, unlike Unity, where a frame's delta is
		/// the measured time it took. So at time scale 1, each frame runs one FixedUpdate.
		/// </summary>
		public const float frameTime = 0.02f;

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> destroyQueue = new List<Object>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<KeyValuePair<string, bool>> pendingLoads = new List<KeyValuePair<string, bool>>();
		internal static bool building;
		internal static double scaledTime, realTime;
		static double fixedTime;
		internal static int frameCount;
		static Dictionary<string, System.Action> scenes = new Dictionary<string, System.Action>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		public static bool quit;
		public static string currentScene;
		// What the last frame drew with IMGUI.
		public static List<GUI.Drawn> drawn = new List<GUI.Drawn>();

		// A fresh engine: no objects, time and input cleared, the SDK stand-ins' static state cleared.
		public static void Reset()
		{
			objects.Clear();
			destroyQueue.Clear();
			coroutines.Clear();
			pendingLoads.Clear();
			drawn.Clear();
			scenes.Clear();
			building = quit = false;
			scaledTime = realTime = fixedTime = 0;
			frameCount = 0;
			currentScene = null;
			Time.timeScale = 1;
			Input.Clear();
			Physics2D.Reset();
			Soomla.StoreController.Reset();
			FB.FBLoaded.Reset();
			Facebook.FBComponentFactory.Reset();
		}

		public static void RegisterScene(string name, System.Action builder)
		{
			scenes[name] = builder;
		}

		// Takes an object the builder made out of the scene: it becomes a prefab for Instantiate.
		public static void Prefab(GameObject go)
		{
			go.prefab = true;
			objects.Remove(go);
			foreach (Transform child in go.transform.children)
				Prefab(child.gameObject);
		}

		public static void LoadLevel(string name, bool additive = false)
		{
			if (!additive)
				foreach (GameObject go in objects.ToArray())
					if (go.transform.parent == null && !go.keep)
						DestroyNow(go);
			System.Action builder;
			if (!scenes.TryGetValue(name, out builder))
			{
				Debug.Log("Scene not found: " + name);
				return;
			}
			if (!additive)
				currentScene = name;
			building = true;
			int first = objects.Count;
			try
			{
				builder();
			}
			finally
			{
				building = false;
			}
			foreach (GameObject go in objects.Skip(first).ToArray())
				if (go.transform.parent == null)
					go.AwakeAll();
		}

		public static void Tap(float guiX, float guiY)
		{
			Input.tap = new Vector2(guiX, guiY);
		}

		public static void PressKey(KeyCode key)
		{
			Input.keys.Add(key);
		}

		public static void Run(float seconds)
		{
			for (float t = 0; t < seconds - 0.0001f && !quit; t += frameTime)
				Frame();
		}

		public static void Frame()
		{
			frameCount++;
			ForEachScript(c => EnsureStarted(c));
			fixedTime += frameTime * Time.timeScale;
			while (fixedTime >= fixedStep - 0.00001)
			{
				fixedTime -= fixedStep;
				Time.deltaTime = fixedStep;
				Call("FixedUpdate");
				Physics2D.Step(fixedStep);
			}
			Time.deltaTime = frameTime * Time.timeScale;
			Time.unscaledDeltaTime = frameTime;
			scaledTime += Time.deltaTime;
			realTime += frameTime;
			Call("Update");
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (!co.owner)
					coroutines.Remove(co);
				else if (co.resumeFrame <= frameCount && co.resumeAt <= scaledTime + 0.00001)
					Step(co);
			}
			drawn = new List<GUI.Drawn>();
			GUI.skin = null;
			GUILayout.Begin();
			// OnGUI is called once per frame here, whereas Unity calls it once for each GUI event,
			// layout and repaint included, so usually more than once a frame.
			Call("OnGUI");
			Input.Clear();
			foreach (Object o in destroyQueue.ToArray())
				DestroyNow(o);
			destroyQueue.Clear();
			List<KeyValuePair<string, bool>> loads = pendingLoads.ToList();
			pendingLoads.Clear();
			foreach (KeyValuePair<string, bool> load in loads)
				LoadLevel(load.Key, load.Value);
		}

		internal static void Step(Coroutine co)
		{
			coroutines.Remove(co);
			if (!co.routine.MoveNext())
				return;
			WaitForSeconds wait = co.routine.Current as WaitForSeconds;
			// Any yielded value other than WaitForSeconds, including a nested Coroutine, resumes
			// on the next frame. Unity instead waits for a yielded Coroutine to finish.
			co.resumeAt = wait == null ? 0 : scaledTime + wait.seconds;
			co.resumeFrame = frameCount + 1;
			coroutines.Add(co);
		}

		/// <summary>
		/// Unlike Unity, destroying here never calls OnDisable or OnDestroy on the scripts removed.
		/// </summary>
		static void DestroyNow(Object o)
		{
			Component c = o as Component;
			if (c != null && !(c is Transform))
			{
				c.gameObject.components.Remove(c);
				c.destroyed = true;
			}
			GameObject go = o as GameObject;
			if (go == null || go.destroyed)
				return;
			go.destroyed = true;
			objects.Remove(go);
			foreach (Component comp in go.components)
				comp.destroyed = true;
			if (go.transform.parent != null)
				go.transform.parent.children.Remove(go.transform);
			foreach (Transform child in go.transform.children.ToArray())
				DestroyNow(child.gameObject);
		}

		static void ForEachScript(Action<MonoBehaviour> action)
		{
			foreach (GameObject go in objects.ToArray())
				foreach (Component c in go.components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb != null && mb.enabled && !mb.destroyed && go.live)
						action(mb);
				}
		}

		static void Call(string method)
		{
			ForEachScript(c =>
			{
				EnsureStarted(c);
				Invoke(c, method);
			});
		}

		static void EnsureStarted(MonoBehaviour c)
		{
			if (c.started)
				return;
			c.started = true;
			Invoke(c, "Start");
		}

		internal static void Awake(Component c)
		{
			if (c.awoken)
				return;
			c.awoken = true;
			Invoke(c, "Awake");
		}

		// Calls a script method by name, private ones included, as declared by the most derived type.
		internal static void Invoke(Component c, string method, params object[] args)
		{
			Type type = c.GetType();
			string key = type.FullName + "." + method;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
			{
				for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethod(method, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				methods[key] = m;
			}
			if (m == null || m.GetParameters().Length != args.Length)
				return;
			try
			{
				m.Invoke(c, args);
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine("Exception in " + type.Name + "." + method + ": " + e.InnerException);
			}
		}
	}
}
