// Stand-in for the Unity engine's player loop: Awake, Start, FixedUpdate, Update, coroutines, end-of-frame Destroy and the
// application pause messages, driven by the host program one frame at a time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Advertisements;

namespace UnityEngine
{
	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal Func<bool> ready;
		internal bool done;
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Engine
	{
		internal static List<Transform> roots = new List<Transform>();
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static List<Object> doomed = new List<Object>();
		static List<Coroutine> routines = new List<Coroutine>();
		static float time, fixedTime;

		// Unloads the scene and starts the clock again, as a new start of the app does.
		public static void Reset(int width, int height)
		{
			roots.Clear();
			behaviours.Clear();
			doomed.Clear();
			routines.Clear();
			time = fixedTime = 0;
			Time.time = Time.deltaTime = 0;
			Time.fixedDeltaTime = 0.02f;
			Screen.width = width;
			Screen.height = height;
			PlayerPrefs.Load();
			Advertisement.isInitialized = false;
			Utilities.dialog = null;
		}

		public static void Frame(float deltaTime)
		{
			time += deltaTime;
			Time.time = fixedTime;
			foreach (MonoBehaviour m in Live(false)) {
				m.started = true;
				Call(m, "Start", new object[0]);
			}
			while (fixedTime + Time.fixedDeltaTime <= time) {
				fixedTime += Time.fixedDeltaTime;
				Time.time = fixedTime;
				Time.deltaTime = Time.fixedDeltaTime;
				foreach (MonoBehaviour m in Live(true)) Call(m, "FixedUpdate", new object[0]);
			}
			Time.time = time;
			Time.deltaTime = deltaTime;
			foreach (MonoBehaviour m in Live(true)) Call(m, "Update", new object[0]);
			foreach (Coroutine c in routines.ToList()) {
				if (c.done) continue;
				if (!c.owner || !c.owner.gameObject.activeInHierarchy) c.done = true;
				else if (c.ready()) Step(c);
			}
			routines.RemoveAll(c => c.done);
			foreach (Object o in doomed.ToList()) Object.DestroyImmediate(o);
			doomed.Clear();
		}

		public static void Pause(bool paused)
		{
			foreach (MonoBehaviour m in Live(true)) Call(m, "OnApplicationPause", new object[] { paused });
		}

		static List<MonoBehaviour> Live(bool started)
		{
			behaviours.RemoveAll(m => m.destroyed);
			return behaviours.FindAll(m => m.started == started && m.isActiveAndEnabled);
		}

		internal static void Wake(MonoBehaviour m)
		{
			if (m.awoken) return;
			m.awoken = true;
			Call(m, "Awake", new object[0]);
		}

		internal static void Wake(Transform t)
		{
			if (!t.gameObject.activeInHierarchy) return;
			foreach (MonoBehaviour m in t.gameObject.GetComponents<MonoBehaviour>()) Wake(m);
			foreach (Transform child in t.children.ToList()) Wake(child);
		}

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = owner, routine = routine };
			routines.Add(c);
			Step(c);
			return c;
		}

		/// <summary>
		/// Any yielded value other than WaitForSeconds, WWW, Coroutine or IEnumerator, null
		/// included, is ready at the next coroutine pass. A routine started during this frame's
		/// Start or Update that yields null is therefore stepped again in the same frame, whereas
		/// Unity resumes it on the next frame.
		/// </summary>
		static void Step(Coroutine c)
		{
			bool more;
			try {
				more = c.routine.MoveNext();
			} catch (Exception e) {
				Debug.LogError(e.ToString());
				more = false;
			}
			if (!more) {
				c.done = true;
				return;
			}
			object y = c.routine.Current;
			float start = time;
			if (y is WaitForSeconds w) c.ready = () => time >= start + w.seconds;
			else if (y is WWW www) c.ready = () => www.Wait();
			else if (y is Coroutine inner) c.ready = () => inner.done;
			else if (y is IEnumerator nested) {
				Coroutine n = Start(c.owner, nested);
				c.ready = () => n.done;
			}
			else c.ready = () => true;
		}

		static Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

		// Calls a script's message method, public or private, as Unity does; an exception is logged and the frame goes on.
		internal static bool Call(MonoBehaviour m, string name, object[] args)
		{
			var key = (m.GetType(), name, args.Length);
			if (!methods.TryGetValue(key, out MethodInfo method)) {
				for (Type t = m.GetType(); t != null && method == null; t = t.BaseType) {
					method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length);
				}
				methods[key] = method;
			}
			if (method == null) return false;
			try {
				method.Invoke(m, args);
			} catch (TargetInvocationException e) {
				Debug.LogError(e.InnerException.ToString());
			}
			return true;
		}
	}
}
