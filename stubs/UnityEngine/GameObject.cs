// Stand-in for UnityEngine: GameObject with components, active state, tags, lookup and SendMessage (no rendering).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_components = new List<Component>();
		internal bool m_activeSelf = true;
		internal bool m_dontDestroyOnLoad;
		readonly Transform m_transform;
		string m_tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			m_transform = new Transform();
			m_transform.m_gameObject = this;
			m_components.Add(m_transform);
			Runtime.objects.Add(this);
		}

		public Transform transform => m_transform;

		public GameObject gameObject => this;

		public string tag
		{
			get => m_tag;
			// Any string is accepted as a tag here, and null becomes Untagged. Unity refuses a tag
			// that is not defined in the Tag Manager.
			set => m_tag = value ?? "Untagged";
		}

		public bool activeSelf => m_activeSelf;

		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = m_transform; t is not null; t = t.m_parent)
				{
					if (!t.m_gameObject.m_activeSelf || t.m_gameObject.m_destroyed)
					{
						return false;
					}
				}
				return true;
			}
		}

		public void SetActive(bool value)
		{
			if (m_activeSelf == value || m_destroyed)
			{
				return;
			}
			bool was = activeInHierarchy;
			m_activeSelf = value;
			if (was != activeInHierarchy)
			{
				Runtime.PropagateActive(this, !was);
			}
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type componentType)
		{
			if (componentType == typeof(Transform))
			{
				return m_transform;
			}
			if (!typeof(Component).IsAssignableFrom(componentType) || componentType.IsAbstract)
			{
				Debug.LogError("AddComponent asking for invalid type " + componentType?.FullName);
				return null;
			}
			foreach (RequireComponent req in componentType.GetCustomAttributes<RequireComponent>(true))
			{
				if (req.m_Type0 is not null && GetComponent(req.m_Type0) is null)
				{
					AddComponent(req.m_Type0);
				}
			}
			Component c = (Component)Activator.CreateInstance(componentType, true);
			Runtime.Attach(this, c);
			Runtime.Created(c);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in m_components)
			{
				if (c is T t && !c.m_destroyed)
				{
					return t;
				}
			}
			return default;
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in m_components)
			{
				if (type.IsInstanceOfType(c) && !c.m_destroyed)
				{
					return c;
				}
			}
			return null;
		}

		public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);

		public T GetComponentInChildren<T>(bool includeInactive)
		{
			T[] found = GetComponentsInChildren<T>(includeInactive);
			return found.Length > 0 ? found[0] : default;
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			List<T> result = new List<T>();
			CollectInChildren(this, includeInactive, result);
			return result.ToArray();
		}

		static void CollectInChildren<T>(GameObject go, bool includeInactive, List<T> result)
		{
			if (!includeInactive && !go.activeInHierarchy)
			{
				return;
			}
			foreach (Component c in go.m_components)
			{
				if (c is T t && !c.m_destroyed)
				{
					result.Add(t);
				}
			}
			foreach (Transform child in go.m_transform.m_children.ToArray())
			{
				CollectInChildren(child.m_gameObject, includeInactive, result);
			}
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			if (!m_destroyed && activeInHierarchy)
			{
				foreach (Component c in m_components.ToArray())
				{
					if (c is MonoBehaviour mb && !mb.m_destroyed)
					{
						received |= Runtime.SendToBehaviour(mb, methodName, value, true);
					}
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}

		public static GameObject Find(string name)
		{
			if (string.IsNullOrEmpty(name))
			{
				return null;
			}
			bool fromRoot = name[0] == '/';
			string[] parts = name.Trim('/').Split('/');
			foreach (GameObject go in Runtime.objects.ToArray())
			{
				if (go.m_destroyed || !go.activeInHierarchy)
				{
					continue;
				}
				Transform t = go.m_transform;
				int i = parts.Length - 1;
				while (i >= 0 && t is not null && t.m_gameObject.name == parts[i])
				{
					t = t.m_parent;
					i--;
				}
				if (i < 0 && (!fromRoot || t is null))
				{
					return go;
				}
			}
			return null;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject go in Runtime.objects.ToArray())
			{
				// A tag that no object carries just finds nothing here, while Unity throws when
				// the tag is not defined.
				if (!go.m_destroyed && go.m_tag == tag && go.activeInHierarchy)
				{
					return go;
				}
			}
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> result = new List<GameObject>();
			foreach (GameObject go in Runtime.objects.ToArray())
			{
				if (!go.m_destroyed && go.m_tag == tag && go.activeInHierarchy)
				{
					result.Add(go);
				}
			}
			return result.ToArray();
		}
	}
}
