// Engine stand-in, not the engine: a plain replacement of UnityEngine.Object for this project's
// scripts, worked out from what they call. A destroyed object equals null and tests false.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		static int lastId;
		internal readonly int id = ++lastId;
		internal bool destroyed;
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static implicit operator bool(Object o) { return !(o is null) && !o.destroyed; }

		public static bool operator ==(Object a, Object b)
		{
			bool aGone = !a, bGone = !b;
			if (aGone || bGone) return aGone && bGone;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public override bool Equals(object other) { return other is Object o && this == o; }

		public override int GetHashCode() { return id; }

		public override string ToString() { return name; }

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy(Object obj) { Destroy(obj, 0f); }

		/// <summary>Takes effect at the end of the first frame at least <paramref name="t"/> seconds of game time on.</summary>
		public static void Destroy(Object obj, float t) { if (obj) Engine.doomed.Add((obj, Time.time + t)); }

		public static Object Instantiate(Object original) { return Copy(original, null, null); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Copy(original, position, rotation); }

		/// <summary>
		/// Copies the original's whole object with its children and components into the scene, and
		/// returns the copy of what was given: the object, or the component of that kind on the copy.
		/// </summary>
		static Object Copy(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CopyTree(source, null, map);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position ?? source.transform.position;
			copy.transform.rotation = rotation ?? source.transform.rotation;
			foreach (KeyValuePair<Object, Object> pair in map)
			{
				if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
			}
			return map[original];
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(source.name) { tag = source.tag };
			copy.SetActive(source.activeSelf);
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.parent = parent;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components)
			{
				if (c is Transform) continue;
				var made = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.Attach(made);
				map[c] = made;
			}
			foreach (Transform child in source.transform.children) CopyTree(child.gameObject, copy.transform, map);
			return copy;
		}

		/// <summary>
		/// Copies what the engine would save with a component: every field of the engine's own
		/// components, the public fields of scripts. References into the copied object point at the copies.
		/// </summary>
		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
			{
				if (t == typeof(MonoBehaviour)) continue;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || (!f.IsPublic && t.Assembly != typeof(Object).Assembly)) continue;
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
			}
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o) return map.TryGetValue(o, out Object copy) ? copy : o;
			if (value is Array array && typeof(Object).IsAssignableFrom(array.GetType().GetElementType()))
			{
				var copied = (Array)array.Clone();
				for (int i = 0; i < copied.Length; i++) copied.SetValue(Remap(array.GetValue(i), map), i);
				return copied;
			}
			return value;
		}
	}
}
