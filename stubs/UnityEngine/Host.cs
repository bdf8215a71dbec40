// Stand-in for Unity's scripting API: the host that runs the scripts frame by frame as the Unity player
// would (Awake, Start, Update, FixedUpdate, coroutines), with Time, Input, Screen, Random and Mathf.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		class Routine
		{
			public IEnumerator routine;
			public int frame;
			public float wakeTime;
		}

		static List<Routine> routines = new List<Routine>();
		static int frameCount;
		static double elapsed;
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static HashSet<int> buttons = new HashSet<int>();

		public static void Press(KeyCode key) { keys.Add(key); }
		public static void Click(int button) { buttons.Add(button); }

		public static void Frame()
		{
			frameCount++;
			elapsed += Time.deltaTime;
			Time.time = (float)elapsed;
			bool woke = true;
			while (woke)
			{
				woke = false;
				foreach (MonoBehaviour behaviour in Behaviours())
					if (!behaviour.awoken)
					{
						behaviour.awoken = woke = true;
						Call(behaviour, "Awake");
					}
				foreach (MonoBehaviour behaviour in Behaviours())
					if (!behaviour.started && behaviour.enabled)
					{
						behaviour.started = woke = true;
						Call(behaviour, "Start");
					}
			}
			foreach (MonoBehaviour behaviour in Behaviours())
				if (behaviour.started && behaviour.enabled)
				{
					Call(behaviour, "Update");
					// FixedUpdate runs once per frame here, after Update, while Unity runs it on
					// its own fixed timestep ahead of that frame's Update.
					Call(behaviour, "FixedUpdate");
				}
			// Coroutines here keep running while their owner's object is inactive, unlike Unity,
			// which stops them when the object is deactivated.
			foreach (Routine routine in routines.ToArray())
				if (routine.frame < frameCount && Time.time >= routine.wakeTime)
					Step(routine);
			keys.Clear();
			buttons.Clear();
		}

		public static void Run(float seconds)
		{
			float end = Time.time + seconds;
			while (Time.time < end)
				Frame();
		}

		public static void Reset()
		{
			GameObject.all.Clear();
			routines.Clear();
			elapsed = Time.time = 0;
			keys.Clear();
			buttons.Clear();
			PlayerPrefs.DeleteAll();
			Application.loadedLevelName = "";
			AndroidJavaObject.calls.Clear();
		}

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
			foreach (GameObject gameObject in GameObject.all.ToArray())
				if (gameObject.activeInHierarchy)
					foreach (Component component in gameObject.components)
						if (component is MonoBehaviour)
							behaviours.Add((MonoBehaviour)component);
			return behaviours;
		}

		static MethodInfo Find(Type type, string name, int count)
		{
			for (; type != typeof(MonoBehaviour); type = type.BaseType)
				foreach (MethodInfo method in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (method.Name == name && method.GetParameters().Length == count)
						return method;
			return null;
		}

		internal static bool Call(Component target, string name, params object[] args)
		{
			MethodInfo method = Find(target.GetType(), name, args.Length);
			if (method == null)
				return false;
			try
			{
				method.Invoke(target, args);
			}
			catch (TargetInvocationException exception)
			{
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(exception.InnerException).Throw();
			}
			return true;
		}

		// The first step runs at once, as in Unity.
		internal static void StartCoroutine(MonoBehaviour owner, string name)
		{
			Routine routine = new Routine();
			routine.routine = (IEnumerator)Find(owner.GetType(), name, 0).Invoke(owner, null);
			routines.Add(routine);
			Step(routine);
		}

		static void Step(Routine routine)
		{
			routine.frame = frameCount;
			if (!routine.routine.MoveNext())
			{
				routines.Remove(routine);
				return;
			}
			WaitForSeconds wait = routine.routine.Current as WaitForSeconds;
			routine.wakeTime = wait == null ? 0 : Time.time + wait.seconds;
		}
	}

	/// <summary>
	/// Here deltaTime is fixed at 0.02 and time is a writable field, while Unity measures both each
	/// frame and lets scripts only read them.
	/// </summary>
	public static class Time
	{
		public static float time;
		public static float deltaTime = 0.02f;
	}

	public enum KeyCode
	{
		None = 0,
		Escape = 27,
	}

	// True for the frame in which the host presses them.
	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { return Host.keys.Contains(key); }
		public static bool GetMouseButtonDown(int button) { return Host.buttons.Contains(button); }
	}

	/// <summary>
	/// A fixed 960 by 640 screen, where Unity reports the real window size.
	/// </summary>
	public static class Screen
	{
		public static int width = 960;
		public static int height = 640;
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static int seed { set { random = new System.Random(value); } }

		public static int Range(int min, int max) { return random.Next(min, max); }
		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
	}

	public static class Mathf
	{
		public static float Abs(float value) { return Math.Abs(value); }
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class ContextMenu : Attribute
	{
		public ContextMenu(string itemName) { }
	}

	public class ExecuteInEditMode : Attribute { }
}
