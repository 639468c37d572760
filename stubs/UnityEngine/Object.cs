// Stand-in for UnityEngine: the object model base classes Object, Component, Behaviour and the script attributes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		static int s_nextId;

		internal readonly int m_instanceId = ++s_nextId;
		internal bool m_destroyed;
		string m_name = "";

		public string name
		{
			get => this is Component c && c.m_gameObject is not null ? c.m_gameObject.name : m_name;
			set
			{
				if (this is Component c && c.m_gameObject is not null)
				{
					c.m_gameObject.name = value;
				}
				else
				{
					m_name = value ?? "";
				}
			}
		}

		internal static bool IsAlive(Object o) => o is not null && !o.m_destroyed;

		public static bool operator ==(Object x, Object y)
		{
			bool xAlive = IsAlive(x), yAlive = IsAlive(y);
			if (!xAlive || !yAlive)
			{
				return !xAlive && !yAlive;
			}
			return ReferenceEquals(x, y);
		}

		public static bool operator !=(Object x, Object y) => !(x == y);

		public static implicit operator bool(Object exists) => IsAlive(exists);

		public override bool Equals(object other)
		{
			if (other is Object o)
			{
				return this == o;
			}
			return other == null && m_destroyed;
		}

		public override int GetHashCode() => m_instanceId;

		public override string ToString() => name + " (" + GetType().FullName + ")";

		public static T Instantiate<T>(T original) where T : Object => (T)Runtime.Instantiate(original);

		public static void Destroy(Object obj) => Runtime.QueueDestroy(obj);

		public static void DestroyImmediate(Object obj) => Runtime.DestroyNow(obj);

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go is null)
			{
				return;
			}
			// The mark goes on the root of the hierarchy, so calling this on a child keeps its
			// whole tree across loads. Unity works only on root objects and warns when given a
			// child.
			Transform root = go.transform;
			while (root.parent is not null)
			{
				root = root.parent;
			}
			root.gameObject.m_dontDestroyOnLoad = true;
		}
	}

	public class Component : Object
	{
		internal GameObject m_gameObject;

		public GameObject gameObject => m_gameObject;

		public Transform transform => m_gameObject?.transform;

		public T GetComponent<T>() => m_gameObject.GetComponent<T>();

		public T[] GetComponentsInChildren<T>(bool includeInactive = false) => m_gameObject.GetComponentsInChildren<T>(includeInactive);
	}

	public class Behaviour : Component
	{
		internal bool m_enabled = true;

		public bool enabled
		{
			get => m_enabled;
			set
			{
				if (m_enabled == value)
				{
					return;
				}
				m_enabled = value;
				if (this is MonoBehaviour mb && !m_destroyed)
				{
					if (value)
					{
						Runtime.Activate(mb);
					}
					else
					{
						Runtime.Deactivate(mb, false);
					}
				}
			}
		}
	}

	public enum SendMessageOptions
	{
		RequireReceiver = 0,
		DontRequireReceiver = 1
	}

	[AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
	public sealed class SerializeField : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
	public sealed class RangeAttribute : Attribute
	{
		public readonly float min;
		public readonly float max;

		public RangeAttribute(float min, float max)
		{
			this.min = min;
			this.max = max;
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0;

		public RequireComponent(Type requiredComponent)
		{
			m_Type0 = requiredComponent;
		}
	}
}
