// Engine stand-in, not the engine: components, scripts and coroutines as this project's scripts
// use them. The frame loop that drives them is in Engine.cs.
using System.Collections;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }

		public Rigidbody rigidbody { get { return owner.rigidbody; } }
		public Collider collider { get { return owner.collider; } }
		public Renderer renderer { get { return owner.renderer; } }
		public Camera camera { get { return owner.camera; } }

		public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }
		public T[] GetComponents<T>() where T : Component { return owner.GetComponents<T>(); }
		public T GetComponentInChildren<T>() where T : Component { return owner.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() where T : Component { return owner.GetComponentsInChildren<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	/// <summary>
	/// A script. The engine calls its Awake, Start, Update, LateUpdate, OnGUI and collision methods by
	/// name, at any access level (<see cref="Engine"/>).
	/// </summary>
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		/// <summary>Runs the routine at once up to its first yield, then each frame as it asks.</summary>
		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartRoutine(this, routine); }

		/// <summary>Stops what was started by this name. Routines here start only from an IEnumerator, which no name stops.</summary>
		public void StopCoroutine(string methodName) { }

		public static void print(object message) { Debug.Log(message); }
	}

	/// <summary>A running routine; yielding it waits until it ends.</summary>
	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done;
		internal int resumeFrame;
		internal float resumeTime;
		internal Coroutine waitFor;
	}

	/// <summary>Yielded, waits that many seconds of game time.</summary>
	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
