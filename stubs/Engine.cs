// Stand-in for the Unity engine's player loop (not rebuilt here): the host's entry to load a scene,
// run its frames (Start, Update, coroutines, Invoke) and reset; messages found by name; printed lines.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FRAME = 0.02f;
		public static readonly List<GameObject> objects = new List<GameObject>();
		// Every line printed, for the tests to read.
		public static readonly List<string> log = new List<string>();
		internal static readonly List<Coroutine> routines = new List<Coroutine>();
		internal static readonly List<(MonoBehaviour owner, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
		internal static bool loading;
		internal static int frameCount;

		public static void Print(string line)
		{
			Console.WriteLine(line);
			log.Add(line);
		}

		// Builds a scene inactive, then wakes its active objects and runs its first frame.
		public static void Load(Action build)
		{
			loading = true;
			try { build(); }
			finally { loading = false; }
			foreach (GameObject go in objects.ToArray())
				if (go.activeInHierarchy)
					foreach (Component c in go.components.ToArray())
						(c as Behaviour)?.Wake();
			Frame();
		}

		public static void Advance(float seconds)
		{
			for (int n = (int)Math.Round(seconds / FRAME); n > 0; n--)
				Frame();
		}

		// Disables every behaviour (so static events lose their subscribers), then clears the scene.
		public static void Reset()
		{
			foreach (GameObject go in objects)
				foreach (Component c in go.components)
					if (c is Behaviour b)
						b.enabled = false;
			foreach (GameObject go in objects)
			{
				go.destroyed = true;
				go.components.ForEach(c => c.destroyed = true);
			}
			objects.Clear();
			routines.Clear();
			invokes.Clear();
			PlayerPrefs.DeleteAll();
			Time.Reset();
			Application.loadedLevelName = null;
			frameCount = 0;
			log.Clear();
		}

		static void Frame()
		{
			frameCount++;
			Time.deltaTime = FRAME * Time.timeScale;
			Time.now += Time.deltaTime;
			foreach (GameObject go in objects.ToArray())
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour b && b.enabled && go.activeInHierarchy)
					{
						if (!b.started)
						{
							b.started = true;
							Message(b, "Start");
						}
						Message(b, "Update");
					}
			foreach (Coroutine routine in routines.ToArray())
				if (!routine.done && routine.frame < frameCount && Time.now >= routine.wakeAt - 1e-6)
					routine.Step();
			routines.RemoveAll(r => r.done);
			foreach (var invoke in invokes.ToArray())
				if (Time.now >= invoke.due - 1e-6)
				{
					invokes.Remove(invoke);
					if (!Message(invoke.owner, invoke.method))
						Debug.LogError("Trying to Invoke method: " + invoke.owner.GetType().Name + "." + invoke.method + " couldn't be called.");
				}
		}

		internal static Coroutine Start(MonoBehaviour owner, string name, System.Collections.IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = owner, name = name };
			c.stack.Push(routine);
			routines.Add(c);
			c.Step();
			return c;
		}

		internal static MethodInfo Find(object target, string name)
		{
			return target.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
		}

		// Calls the named method, public or private, with the arguments its parameters take.
		internal static object Call(object target, MethodInfo method, params object[] args)
		{
			object[] given = new object[method.GetParameters().Length];
			Array.Copy(args, given, Math.Min(args.Length, given.Length));
			try { return method.Invoke(target, given); }
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}

		internal static bool Message(object target, string name, params object[] args)
		{
			MethodInfo method = Find(target, name);
			if (method != null)
				Call(target, method, args);
			return method != null;
		}
	}
}
