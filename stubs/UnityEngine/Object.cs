// Stand-in for the Unity engine: Object with Unity's null, Instantiate and Destroy.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed;
			bool bNull = b is null || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return !(o is null) && !o.destroyed; }

		public override bool Equals(object other) { return other is Object o && this == o; }

		public override int GetHashCode() { return base.GetHashCode(); }

		public static T Instantiate<T>(T original) where T : Object
		{
			Transform t = original is GameObject g ? g.transform : ((Component)(Object)original).transform;
			return Instantiate(original, t.position, t.rotation);
		}

		/// <summary>
		/// Clones the original's whole object with its children; public fields of the clones that point
		/// into the copied hierarchy point at the copies, as Unity does.
		/// </summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject source = original is GameObject g ? g : ((Component)(Object)original).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject copy = CloneTree(source, null, map);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (KeyValuePair<Object, Object> pair in map)
			{
				// Every public instance field is copied and arrays are cloned, but private fields
				// start at their defaults. Unity copies serialized fields, including private ones
				// marked SerializeField, and skips public fields marked NonSerialized.
				if (pair.Key is Component from && !(from is Transform))
				{
					CopyFields(from, (Component)pair.Value, map);
				}
			}
			foreach (Object made in map.Values)
			{
				if (made is GameObject madeObject) Engine.Awake(madeObject);
			}
			return (T)map[original];
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.active = source.active;
			map[source] = copy;
			map[source.transform] = copy.transform;
			if (parent != null) copy.transform.SetParentLocal(parent);
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components)
			{
				if (c is Transform) continue;
				var made = (Component)Activator.CreateInstance(c.GetType());
				made.gameObject = copy;
				copy.components.Add(made);
				map[c] = made;
			}
			foreach (Transform child in source.transform.children.ToArray())
			{
				CloneTree(child.gameObject, copy.transform, map);
			}
			return copy;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			foreach (FieldInfo field in from.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				object value = field.GetValue(from);
				if (value is Object o && map.TryGetValue(o, out Object mapped))
				{
					value = mapped;
				}
				else if (value is Array array)
				{
					var cloned = (Array)array.Clone();
					for (int i = 0; i < cloned.Length; i++)
					{
						if (cloned.GetValue(i) is Object item && map.TryGetValue(item, out Object mappedItem))
						{
							cloned.SetValue(mappedItem, i);
						}
					}
					value = cloned;
				}
				field.SetValue(to, value);
			}
		}

		/// <summary>
		/// Destruction takes effect at once, so the object reads as null on the very next line.
		/// Unity delays it until the end of the current frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj is GameObject g)
			{
				g.transform.SetParentLocal(null);
				DestroyTree(g);
			}
			else if (obj is Component c && obj)
			{
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
		}

		static void DestroyTree(GameObject g)
		{
			g.destroyed = true;
			Engine.objects.Remove(g);
			foreach (Component c in g.components)
			{
				c.destroyed = true;
			}
			foreach (Transform child in g.transform.children.ToArray())
			{
				DestroyTree(child.gameObject);
			}
		}
	}
}
