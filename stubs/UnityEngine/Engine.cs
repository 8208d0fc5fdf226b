// Stand-in for the Unity engine's player loop and services: the frame step the host calls, Time,
// coroutines, InvokeRepeating, delayed Destroy, trigger contacts, Application's scene name,
// Debug and PlayerPrefs (kept in memory), with only what the game's scripts and the start call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		// Each timer runs its owner's work at its time and gives its next time, or null when done.
		class Timer { public Object owner; public float at; public Func<float?> run; }
		static List<Timer> timers = new List<Timer>();
		static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();

		/// <summary>
		/// Runs one frame of the given seconds: Start on behaviours new to the frame, trigger
		/// contacts, Update, then the coroutines, invokes and delayed destroys that are due.
		/// </summary>
		public static void Step(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (Behaviour behaviour in Active<Behaviour>().Where(b => !b.started))
			{
				behaviour.started = true;
				Send(behaviour, "Start");
			}
			Triggers();
			foreach (Behaviour behaviour in Active<Behaviour>().Where(b => b.started))
				if (behaviour.alive && behaviour.gameObject.activeSelf)
					Send(behaviour, "Update");
			foreach (Timer timer in timers.ToList())
			{
				if (timer.owner.alive && timer.at > Time.time)
					continue;
				float? next = timer.owner.alive ? timer.run() : null;
				if (next == null)
					timers.Remove(timer);
				else
					timer.at = next.Value;
			}
		}

		static List<T> Active<T>() { return objects.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<T>().ToList(); }

		static void Triggers()
		{
			List<SphereCollider> colliders = Active<SphereCollider>();
			HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					SphereCollider a = colliders[i], b = colliders[j];
					if (a.gameObject == b.gameObject || Vector3.Distance(a.transform.position, b.transform.position) >= a.radius + b.radius)
						continue;
					Tuple<Collider, Collider> pair = Tuple.Create<Collider, Collider>(a, b);
					now.Add(pair);
					if (!touching.Contains(pair))
					{
						Enter(a, b);
						Enter(b, a);
					}
				}
			touching = now;
		}

		static void Enter(Collider self, Collider other)
		{
			foreach (Behaviour behaviour in self.gameObject.components.OfType<Behaviour>().ToList())
				if (behaviour.alive && other.alive)
					Send(behaviour, "OnTriggerEnter", other);
		}

		/// <summary>
		/// Calls the named message on a component if its class declares it, as the engine does.
		/// </summary>
		internal static void Send(Component component, string message, params object[] args)
		{
			MethodInfo method = component.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null && method.GetParameters().Length == args.Length)
				method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		static void Schedule(Object owner, float at, Func<float?> run) { timers.Add(new Timer { owner = owner, at = at, run = run }); }

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			// A coroutine runs at once up to its first yield.
			Func<float?> resume = () => routine.MoveNext() ? Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0) : (float?)null;
			float? next = resume();
			if (next != null)
				Schedule(owner, next.Value, resume);
		}

		internal static void InvokeRepeating(MonoBehaviour owner, string methodName, float time, float repeatRate)
		{
			float at = Time.time + time;
			Schedule(owner, at, () =>
			{
				Send(owner, methodName);
				return at += repeatRate;
			});
		}

		internal static void Destroy(Object obj, float t)
		{
			if (t > 0)
				Schedule(obj, Time.time + t, () => { Destroy(obj, 0); return null; });
			else if (obj.alive)
			{
				obj.destroyed = true;
				if (obj is GameObject gameObject)
					objects.Remove(gameObject);
				else
					((Component)obj).gameObject.components.Remove((Component)obj);
			}
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Application
	{
		public static string loadedLevelName { get; private set; }

		/// <summary>
		/// Removes every object not kept by DontDestroyOnLoad and names the new scene; the host
		/// then builds the scene's objects.
		/// </summary>
		public static void LoadLevel(string name)
		{
			foreach (GameObject gameObject in Engine.objects.Where(o => !o.kept).ToList())
				Object.Destroy(gameObject);
			loadedLevelName = name;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, string> values = new Dictionary<string, string>();

		public static string GetString(string key, string defaultValue = "") { string value; return values.TryGetValue(key, out value) ? value : defaultValue; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }
	}
}
