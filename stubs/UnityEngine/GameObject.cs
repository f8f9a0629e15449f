// Engine stand-in, not the engine: scene objects and their components, as this project's scripts
// use them. An inactive object and its children get no messages and are not found.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool active = true;

		public string tag = "Untagged";

		/// <summary>A new object stands in the scene, unless the host makes it a prefab (<see cref="Engine.Prefab"/>).</summary>
		public GameObject(string name)
		{
			this.name = name;
			Attach(new Transform());
			Engine.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value) { active = value; }

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		internal void Attach(Component c)
		{
			c.owner = this;
			components.Add(c);
		}

		/// <summary>As the engine saves scripts, a public array field starts empty, not null.</summary>
		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T();
			foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				if (f.FieldType.IsArray && f.GetValue(c) == null) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
			}
			Attach(c);
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components) if (c is T found && !c.destroyed) return found;
			return null;
		}

		public T[] GetComponents<T>() where T : Component
		{
			var found = new List<T>();
			Collect(found, false);
			return found.ToArray();
		}

		/// <summary>Searches this object, then its children depth first, among active objects only.</summary>
		public T GetComponentInChildren<T>() where T : Component
		{
			T[] found = GetComponentsInChildren<T>();
			return found.Length > 0 ? found[0] : null;
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			var found = new List<T>();
			Collect(found, true);
			return found.ToArray();
		}

		void Collect<T>(List<T> found, bool children) where T : Component
		{
			if (children && !activeInHierarchy) return;
			foreach (Component c in components) if (c is T t && !c.destroyed) found.Add(t);
			if (children) foreach (Transform child in transform.children) child.gameObject.Collect(found, true);
		}

		/// <summary>Calls the method of that name, at any access level, on every script of this object.</summary>
		public void SendMessage(string methodName) { SendMessage(methodName, null); }

		public void SendMessage(string methodName, object value)
		{
			if (!activeInHierarchy) return;
			foreach (Component c in components.ToArray()) if (c is MonoBehaviour b) Engine.Call(b, methodName, value);
		}

		/// <summary>SendMessage to this object and every active object below it.</summary>
		public void BroadcastMessage(string methodName, object value)
		{
			if (!activeInHierarchy) return;
			SendMessage(methodName, value);
			foreach (Transform child in transform.children.ToArray()) child.gameObject.BroadcastMessage(methodName, value);
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject go in Engine.objects) if (go.name == name && go.activeInHierarchy) return go;
			return null;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			GameObject[] found = FindGameObjectsWithTag(tag);
			return found.Length > 0 ? found[0] : null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.objects.FindAll(go => go.tag == tag && go.activeInHierarchy).ToArray();
		}
	}
}
