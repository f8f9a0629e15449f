// Engine stand-in, not the engine: the frame loop that the real engine runs, here called by the
// host (the example, the tests). Each frame: Awake and Start for what has not had them, physics,
// Update, coroutines, LateUpdate, OnGUI, then the destroys that are due and a level load.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>A frame's length in seconds before timeScale.</summary>
		public const float FrameSeconds = 1f / 60;

		/// <summary>What scripts threw, in order; each is written out too, and the frame goes on.</summary>
		public static readonly List<Exception> errors = new List<Exception>();

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(Object obj, float at)> doomed = new List<(Object, float)>();
		static readonly List<Coroutine> routines = new List<Coroutine>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static int frame;

		/// <summary>Takes the object and all below it out of the scene: not found, not run, only copied.</summary>
		public static GameObject Prefab(GameObject go)
		{
			objects.Remove(go);
			foreach (Transform child in go.transform.children) Prefab(child.gameObject);
			return go;
		}

		/// <summary>Empties the scene and the engine's state, and names the scene the host builds next.</summary>
		public static void Reset(string levelName = "")
		{
			foreach (GameObject go in objects.ToArray()) Kill(go);
			objects.Clear();
			doomed.Clear();
			routines.Clear();
			errors.Clear();
			Debug.messages.Clear();
			Physics.Reset();
			Input.Reset();
			Time.timeScale = 1;
			Time.time = Time.deltaTime = Time.timeSinceLevelLoad = 0;
			Screen.showCursor = true;
			Screen.lockCursor = false;
			Application.levelToLoad = null;
			Application.quitRequested = false;
			Application.loadedLevelName = levelName;
			Random.source = new System.Random(0);
			frame = 0;
		}

		public static void Frame(int count = 1)
		{
			for (int i = 0; i < count; i++) RunFrame();
		}

		static void RunFrame()
		{
			frame++;
			Time.deltaTime = FrameSeconds * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			ForEachScript(b => { if (!b.awoken) { b.awoken = true; Call(b, "Awake", null); } }, false);
			ForEachScript(b => { if (b.awoken && !b.started && b.enabled) { b.started = true; Call(b, "Start", null); } }, false);
			Physics.Step(Time.deltaTime);
			ForEachScript(b => Call(b, "Update", null), true);
			foreach (Coroutine c in routines.ToArray()) if (Due(c)) Step(c);
			ForEachScript(b => Call(b, "LateUpdate", null), true);
			ForEachScript(b => Call(b, "OnGUI", null), true);
			List<(Object obj, float at)> due = doomed.FindAll(d => d.at <= Time.time);
			doomed.RemoveAll(d => d.at <= Time.time);
			foreach ((Object obj, float at) d in due) Kill(d.obj);
			if (Application.levelToLoad != null)
			{
				foreach (GameObject go in objects.ToArray()) if (go.transform.parent is null) Kill(go);
				Application.loadedLevelName = Application.levelToLoad;
				Application.levelToLoad = null;
				Time.timeSinceLevelLoad = 0;
			}
			Input.EndFrame();
		}

		/// <summary>Each script on each active object, in the order they were made; running ones only when asked.</summary>
		static void ForEachScript(Action<MonoBehaviour> action, bool runningOnly)
		{
			foreach (GameObject go in objects.ToArray())
			{
				foreach (Component c in go.components.ToArray())
				{
					if (c is MonoBehaviour b && go.activeInHierarchy && !b.destroyed && (!runningOnly || (b.started && b.enabled))) action(b);
				}
			}
		}

		/// <summary>Calls the method of that name at any access level, with the value if it takes one.</summary>
		internal static void Call(MonoBehaviour target, string name, object value)
		{
			MethodInfo method = Method(target.GetType(), name);
			if (method == null) return;
			try
			{
				ParameterInfo[] parameters = method.GetParameters();
				object[] arguments = null;
				if (parameters.Length == 1)
				{
					Type type = parameters[0].ParameterType;
					arguments = new[] { value ?? (type.IsValueType ? Activator.CreateInstance(type) : null) };
				}
				if (method.Invoke(target, arguments) is IEnumerator routine) target.StartCoroutine(routine);
			}
			catch (TargetInvocationException e)
			{
				Report(e.InnerException);
			}
		}

		static MethodInfo Method(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
			for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name == name && m.GetParameters().Length <= 1) found = m;
				}
			}
			return methods[(type, name)] = found;
		}

		static void Report(Exception e)
		{
			errors.Add(e);
			Console.Error.WriteLine("Script error: " + e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n')[0].Trim());
		}

		internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine)
		{
			var c = new Coroutine { owner = owner, routine = routine };
			routines.Add(c);
			Step(c);
			return c;
		}

		static bool Due(Coroutine c)
		{
			if (c.done) return false;
			if (!c.owner) { routines.Remove(c); return false; }
			if (!c.owner.gameObject.activeInHierarchy || c.waitFor != null) return false;
			return c.routine.Current is WaitForSeconds ? Time.time >= c.resumeTime : frame >= c.resumeFrame;
		}

		/// <summary>Runs the routine to its next yield and notes what it waits for; one that ends wakes whoever waits on it.</summary>
		static void Step(Coroutine c)
		{
			bool more;
			try
			{
				more = c.routine.MoveNext();
			}
			catch (Exception e)
			{
				Report(e);
				more = false;
			}
			if (!more)
			{
				c.done = true;
				routines.Remove(c);
				foreach (Coroutine waiting in routines.ToArray())
				{
					if (waiting.waitFor != c) continue;
					waiting.waitFor = null;
					if (waiting.owner) Step(waiting);
				}
				return;
			}
			object current = c.routine.Current;
			if (current is WaitForSeconds wait) c.resumeTime = Time.time + wait.seconds;
			else if (current is Coroutine child && !child.done) c.waitFor = child;
			else c.resumeFrame = frame + 1;
		}

		/// <summary>Destroys now: the object with all below it, or the one component.</summary>
		static void Kill(Object obj)
		{
			if (obj.destroyed) return;
			obj.destroyed = true;
			if (obj is Component component)
			{
				component.owner.components.Remove(component);
				return;
			}
			var go = (GameObject)obj;
			foreach (Transform child in go.transform.children.ToArray()) Kill(child.gameObject);
			foreach (Component c in go.components) c.destroyed = true;
			go.transform.parent?.children.Remove(go.transform);
			objects.Remove(go);
		}
	}
}
