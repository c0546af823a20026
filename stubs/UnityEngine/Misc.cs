/*
 * Stand-in for the Unity engine (not rebuilt): log, application, time, screen, input, waits, and
 * Android's Java bridge (the ad service behind it is not there: calls are printed).
 */
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Application
	{
		public static string persistentDataPath = ".";

		public static void LoadLevel(string name)
		{
			Host.pendingLoads.Add(new KeyValuePair<string, bool>(name, false));
		}

		public static void LoadLevelAdditive(string name)
		{
			Host.pendingLoads.Add(new KeyValuePair<string, bool>(name, true));
		}

		public static void Quit()
		{
			Host.quit = true;
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float unscaledDeltaTime;
		public static float timeScale = 1;
	}

	public static class Screen
	{
		/// <summary>
		/// The screen size is fixed at 1920 by 1080 here, whereas Unity reports the real display.
		/// </summary>
		public static int width = 1920;
		public static int height = 1080;
	}

	public enum KeyCode
	{
		None,
		Escape
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input
	{
		// A tap in GUI points (origin top left), seen for one frame.
		internal static Vector2? tap;
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();

		internal static void Clear()
		{
			tap = null;
			keys.Clear();
		}

		public static Touch[] touches
		{
			get
			{
				if (tap == null)
					return new Touch[0];
				return new Touch[] { new Touch { phase = TouchPhase.Began, position = new Vector2(tap.Value.x, Screen.height - tap.Value.y) } };
			}
		}

		public static bool GetMouseButton(int button)
		{
			return button == 0 && tap != null;
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return keys.Contains(key);
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class AndroidJavaObject : IDisposable
	{
		protected string className;
		bool disposed;

		public AndroidJavaObject(string className, params object[] args)
		{
			this.className = className;
			Debug.Log("AndroidJavaObject " + className + "(" + string.Join(", ", args) + ")");
		}

		public T GetStatic<T>(string field)
		{
			// Unlike Unity, which reads the Java static field, this returns a new logging object
			// named after the field whatever T is, so a T that an AndroidJavaObject cannot be cast
			// to throws.
			return (T)(object)new AndroidJavaObject(className + "." + field);
		}

		public void Call(string method, params object[] args)
		{
			if (disposed)
				throw new ObjectDisposedException(className);
			Debug.Log("AndroidJavaObject " + className + "." + method + "(" + string.Join(", ", args) + ")");
		}

		public void Dispose()
		{
			disposed = true;
		}

		public override string ToString()
		{
			return className;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}
	}
}
