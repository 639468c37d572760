// Stand-in for UnityEngine: the engine core (clock, frame loop, messages, coroutines, destroy, Instantiate, scene builds).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Runtime
	{
		internal sealed class InvokeEntry
		{
			internal MonoBehaviour owner;
			internal string methodName;
			internal double due;
		}

		const BindingFlags kDeclared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		const int kMaxPlaceholderDepth = 3;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
		internal static readonly List<Animation> animations = new List<Animation>();
		internal static readonly List<Object> pendingDestroy = new List<Object>();
		internal static readonly List<(string name, bool additive, AsyncOperation op)> pendingLoads = new List<(string, bool, AsyncOperation)>();
		internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		internal static HashSet<KeyCode> keysPending = new HashSet<KeyCode>();
		internal static List<Component> buildRecord;
		internal static double time;
		internal static float deltaTime;
		internal static int frame;
		internal static bool quitRequested;
		internal static string currentScene;

		static readonly Dictionary<(Type, string), MethodInfo[]> s_methods = new Dictionary<(Type, string), MethodInfo[]>();

		internal static bool IsEngineBase(Type t) => t == typeof(MonoBehaviour) || t == typeof(Behaviour) || t == typeof(Component) || t == typeof(Object) || t == typeof(object);

		// Methods of that name with at most one parameter, the most derived first (non-public and inherited ones too).
		static MethodInfo[] Methods(Type type, string name)
		{
			if (s_methods.TryGetValue((type, name), out MethodInfo[] found))
			{
				return found;
			}
			List<MethodInfo> list = new List<MethodInfo>();
			for (Type t = type; t is not null && !IsEngineBase(t); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(kDeclared))
				{
					if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1)
					{
						list.Add(m);
					}
				}
			}
			found = list.ToArray();
			s_methods[(type, name)] = found;
			return found;
		}

		static MethodInfo Select(MethodInfo[] methods, object value, bool allowArgument)
		{
			foreach (MethodInfo m in methods)
			{
				ParameterInfo[] ps = m.GetParameters();
				if (ps.Length == 0 && (!allowArgument || value is null))
				{
					return m;
				}
				if (ps.Length == 1 && allowArgument && (value is null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(value)))
				{
					return m;
				}
			}
			return allowArgument && value is not null ? Select(methods, null, false) : null;
		}

		static object Call(object target, MethodInfo m, object value)
		{
			object[] args = m.GetParameters().Length == 0 ? null : new[] { value };
			return m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		// Calls a parameterless message; an exception is logged and the frame goes on.
		internal static void Message(MonoBehaviour mb, string name)
		{
			MethodInfo m = Select(Methods(mb.GetType(), name), null, false);
			if (m is null)
			{
				return;
			}
			try
			{
				Call(mb, m, null);
			}
			catch (Exception e)
			{
				Debug.LogException(e);
			}
		}

		internal static bool SendToBehaviour(MonoBehaviour mb, string name, object value, bool allowArgument)
		{
			MethodInfo m = Select(Methods(mb.GetType(), name), value, allowArgument);
			if (m is null)
			{
				return false;
			}
			try
			{
				object result = Call(mb, m, value);
				if (result is IEnumerator routine && mb.gameObject.activeInHierarchy)
				{
					StartCoroutine(mb, routine, null);
				}
			}
			catch (Exception e)
			{
				Debug.LogException(e);
			}
			return true;
		}

		internal static IEnumerator CallForEnumerator(MonoBehaviour mb, string name, object value)
		{
			foreach (MethodInfo m in Methods(mb.GetType(), name))
			{
				if (!typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
				{
					continue;
				}
				ParameterInfo[] ps = m.GetParameters();
				if (ps.Length == 1 || value is null)
				{
					return (IEnumerator)Call(mb, m, ps.Length == 1 ? value : null);
				}
			}
			return null;
		}

		// ---- lifecycle ----

		internal static void Attach(GameObject go, Component c)
		{
			c.m_gameObject = go;
			go.m_components.Add(c);
			if (c is MonoBehaviour mb)
			{
				behaviours.Add(mb);
			}
		}

		// A component just created at run time gets Awake/OnEnable now; during a scene build it is recorded and waits.
		internal static void Created(Component c)
		{
			if (buildRecord is not null)
			{
				buildRecord.Add(c);
				if (c is MonoBehaviour deferred)
				{
					deferred.m_deferred = true;
				}
			}
			else if (c is MonoBehaviour mb)
			{
				Activate(mb);
			}
		}

		internal static void Activate(MonoBehaviour mb)
		{
			if (mb.m_deferred || mb.m_destroyed || !mb.gameObject.activeInHierarchy)
			{
				return;
			}
			if (!mb.m_awoken)
			{
				mb.m_awoken = true;
				Message(mb, "Awake");
				if (mb.m_destroyed || !mb.gameObject.activeInHierarchy)
				{
					return;
				}
			}
			if (mb.m_enabled && !mb.m_enableNotified)
			{
				mb.m_enableNotified = true;
				Message(mb, "OnEnable");
			}
		}

		internal static void Deactivate(MonoBehaviour mb, bool stopCoroutines)
		{
			if (mb.m_enableNotified)
			{
				mb.m_enableNotified = false;
				Message(mb, "OnDisable");
			}
			if (stopCoroutines)
			{
				StopAllCoroutines(mb);
			}
		}

		internal static void PropagateActive(GameObject go, bool active)
		{
			foreach (Component c in go.m_components.ToArray())
			{
				if (c is MonoBehaviour mb && !mb.m_destroyed)
				{
					if (active)
					{
						Activate(mb);
					}
					else
					{
						Deactivate(mb, true);
					}
				}
			}
			foreach (Transform child in go.transform.m_children.ToArray())
			{
				if (child.m_gameObject.m_activeSelf && !child.m_destroyed)
				{
					PropagateActive(child.m_gameObject, active);
				}
			}
		}

		// ---- coroutines and Invoke ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (routine is null)
			{
				return null;
			}
			if (owner.m_destroyed || !owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine { m_owner = owner, m_routine = routine, m_methodName = methodName };
			coroutines.Add(co);
			Resume(co);
			return co;
		}

		static void Resume(Coroutine co)
		{
			if (co.m_done)
			{
				return;
			}
			object current;
			try
			{
				if (!co.m_routine.MoveNext())
				{
					Finish(co);
					return;
				}
				current = co.m_routine.Current;
			}
			catch (Exception e)
			{
				Debug.LogException(e);
				Finish(co);
				return;
			}
			if (co.m_done)
			{
				return;
			}
			if (current is IEnumerator nested)
			{
				current = StartCoroutine(co.m_owner, nested, null);
			}
			co.m_waitFor = current;
			co.m_waitFrame = frame;
			if (current is WaitForSeconds wait)
			{
				co.m_waitUntil = time + wait.m_Seconds;
			}
			else if (current is Coroutine child && !child.m_done)
			{
				child.m_waiters.Add(co);
			}
		}

		static void Finish(Coroutine co)
		{
			co.m_done = true;
			coroutines.Remove(co);
			foreach (Coroutine waiter in co.m_waiters.ToArray())
			{
				if (!waiter.m_done && ReferenceEquals(waiter.m_waitFor, co))
				{
					Resume(waiter);
				}
			}
		}

		internal static void StopCoroutine(Coroutine co)
		{
			co.m_done = true;
			coroutines.Remove(co);
		}

		internal static void StopAllCoroutines(MonoBehaviour owner)
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (ReferenceEquals(co.m_owner, owner))
				{
					StopCoroutine(co);
				}
			}
		}

		static bool Ready(Coroutine co)
		{
			if (co.m_waitFrame >= frame)
			{
				return false;
			}
			switch (co.m_waitFor)
			{
				case WaitForSeconds _:
					return time >= co.m_waitUntil - 1e-6;
				case Coroutine child:
					return child.m_done;
				case AsyncOperation op:
					return op.isDone;
				default:
					return true;
			}
		}

		static void RunCoroutines()
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (!co.m_done && !co.m_owner.m_destroyed && Ready(co))
				{
					Resume(co);
				}
			}
		}

		static void RunInvokes()
		{
			foreach (InvokeEntry entry in invokes.ToArray())
			{
				if (time < entry.due - 1e-6 || !invokes.Remove(entry) || entry.owner.m_destroyed)
				{
					continue;
				}
				if (!SendToBehaviour(entry.owner, entry.methodName, null, false))
				{
					Debug.LogError("Trying to Invoke method: " + entry.owner.GetType().Name + "." + entry.methodName + " couldn't be called.");
				}
			}
		}

		// ---- destroy ----

		internal static void QueueDestroy(Object obj)
		{
			if (Object.IsAlive(obj) && !pendingDestroy.Contains(obj))
			{
				pendingDestroy.Add(obj);
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if (!Object.IsAlive(obj))
			{
				return;
			}
			if (obj is GameObject go)
			{
				List<GameObject> all = new List<GameObject>();
				CollectHierarchy(go, all);
				foreach (GameObject g in all)
				{
					foreach (Component c in g.m_components.ToArray())
					{
						if (c is MonoBehaviour mb)
						{
							Deactivate(mb, true);
						}
					}
				}
				foreach (GameObject g in all)
				{
					foreach (Component c in g.m_components.ToArray())
					{
						if (c is MonoBehaviour mb && mb.m_awoken)
						{
							Message(mb, "OnDestroy");
						}
					}
				}
				foreach (GameObject g in all)
				{
					foreach (Component c in g.m_components)
					{
						c.m_destroyed = true;
					}
					g.m_destroyed = true;
					objects.Remove(g);
				}
				go.transform.m_parent?.m_children.Remove(go.transform);
			}
			else if (obj is Transform)
			{
				Debug.LogError("Destroying the transform component is not allowed.");
			}
			else if (obj is Component comp)
			{
				if (comp is MonoBehaviour mb)
				{
					Deactivate(mb, true);
					if (mb.m_awoken)
					{
						Message(mb, "OnDestroy");
					}
				}
				comp.m_destroyed = true;
				comp.m_gameObject.m_components.Remove(comp);
			}
			else
			{
				obj.m_destroyed = true;
			}
			behaviours.RemoveAll(b => b.m_destroyed);
			invokes.RemoveAll(e => e.owner.m_destroyed);
		}

		static void CollectHierarchy(GameObject go, List<GameObject> all)
		{
			all.Add(go);
			foreach (Transform child in go.transform.m_children.ToArray())
			{
				CollectHierarchy(child.m_gameObject, all);
			}
		}

		// ---- Instantiate ----

		internal static Object Instantiate(Object original)
		{
			if (!Object.IsAlive(original))
			{
				throw new ArgumentException("The Object you want to instantiate is null.");
			}
			if (original is GameObject || original is Component)
			{
				GameObject source = original as GameObject ?? ((Component)original).gameObject;
				Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
				List<(Component from, Component to)> pairs = new List<(Component, Component)>();
				GameObject clone = CloneStructure(source, null, map, pairs);
				clone.name = source.name + "(Clone)";
				clone.transform.position = source.transform.position;
				clone.transform.rotation = source.transform.rotation;
				foreach ((Component from, Component to) in pairs)
				{
					CopyFields(from, to, map);
				}
				foreach ((Component _, Component to) in pairs)
				{
					Created(to);
				}
				return map[original];
			}
			Object copy = (Object)Activator.CreateInstance(original.GetType(), true);
			CopyFields(original, copy, null);
			copy.name = original.name + "(Clone)";
			return copy;
		}

		static GameObject CloneStructure(GameObject source, Transform parent, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
		{
			GameObject clone = new GameObject(source.name);
			clone.m_activeSelf = source.m_activeSelf;
			clone.tag = source.tag;
			map[source] = clone;
			map[source.transform] = clone.transform;
			if (parent is not null)
			{
				clone.transform.m_parent = parent;
				parent.m_children.Add(clone.transform);
			}
			clone.transform.localPosition = source.transform.localPosition;
			clone.transform.localRotation = source.transform.localRotation;
			clone.transform.localScale = source.transform.localScale;
			foreach (Component c in source.m_components)
			{
				if (c is Transform || c.m_destroyed)
				{
					continue;
				}
				Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
				Attach(clone, copy);
				map[c] = copy;
				pairs.Add((c, copy));
			}
			foreach (Transform child in source.transform.m_children.ToArray())
			{
				CloneStructure(child.m_gameObject, clone.transform, map, pairs);
			}
			return clone;
		}

		// Shallow copy of the fields, arrays and lists copied, references into the cloned hierarchy remapped; delegates are not copied.
		static void CopyFields(object from, object to, Dictionary<Object, Object> map)
		{
			if (from is Behaviour b)
			{
				((Behaviour)to).m_enabled = b.m_enabled;
			}
			// Every instance field that is not readonly and not a delegate is copied, including
			// private ones without SerializeField. Unity's Instantiate carries over only
			// serialized fields and leaves the rest at their defaults.
			for (Type t = from.GetType(); !IsEngineBase(t); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(kDeclared))
				{
					if (f.IsInitOnly || typeof(Delegate).IsAssignableFrom(f.FieldType))
					{
						continue;
					}
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
			}
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o)
			{
				return map is not null && map.TryGetValue(o, out Object mapped) ? mapped : o;
			}
			if (value is Array array)
			{
				Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++)
				{
					copy.SetValue(Remap(array.GetValue(i), map), i);
				}
				return copy;
			}
			if (value is IList list && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list)
				{
					copy.Add(Remap(item, map));
				}
				return copy;
			}
			// Any other object, such as an instance of a plain serializable class, is shared by
			// reference between the original and the clone. Unity gives the clone its own copy of
			// a serialized class field.
			return value;
		}

		// ---- scenes ----

		internal static void LoadScene(string name, bool additive)
		{
			if (name is null || !scenes.TryGetValue(name, out Action build))
			{
				Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
				return;
			}
			if (!additive)
			{
				foreach (GameObject root in RootObjects())
				{
					if (!root.m_dontDestroyOnLoad)
					{
						DestroyNow(root);
					}
				}
				currentScene = name;
			}
			List<Component> outer = buildRecord;
			List<Component> record = new List<Component>();
			buildRecord = record;
			try
			{
				build();
				int count = record.Count;
				for (int i = 0; i < count; i++)
				{
					if (!record[i].m_destroyed)
					{
						FillPlaceholders(record[i], new List<Type> { record[i].GetType() }, 0);
					}
				}
			}
			catch (Exception e)
			{
				Debug.LogException(e);
			}
			finally
			{
				buildRecord = outer;
			}
			foreach (Component c in record)
			{
				if (c is MonoBehaviour mb)
				{
					mb.m_deferred = false;
				}
			}
			foreach (Component c in record)
			{
				if (c is MonoBehaviour mb)
				{
					Activate(mb);
				}
			}
		}

		internal static List<GameObject> RootObjects() => objects.FindAll(go => !go.m_destroyed && go.transform.m_parent is null);

		static bool IsSerialized(FieldInfo f)
		{
			if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false))
			{
				return false;
			}
			return f.IsPublic || f.IsDefined(typeof(SerializeField), true);
		}

		static void FillPlaceholders(Component comp, List<Type> chain, int depth)
		{
			for (Type t = comp.GetType(); !IsEngineBase(t); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(kDeclared))
				{
					if (IsSerialized(f) && f.GetValue(comp) is null)
					{
						object placeholder = Placeholder(f.FieldType, f.Name, comp, chain, depth);
						if (placeholder is not null)
						{
							f.SetValue(comp, placeholder);
						}
					}
				}
			}
		}

		static object Placeholder(Type type, string fieldName, Component owner, List<Type> chain, int depth)
		{
			if (type == typeof(string))
			{
				return "";
			}
			if (type.IsArray)
			{
				return Array.CreateInstance(type.GetElementType(), 0);
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				return Activator.CreateInstance(type);
			}
			if (!typeof(Object).IsAssignableFrom(type) || type.IsAbstract || type.ContainsGenericParameters)
			{
				return null;
			}
			// A null serialized field of GameObject or component type gets a new child object
			// named after the field. This goes at most three levels deep and never repeats a type
			// along the chain, so scene scripts find the reference filled. Unity leaves an
			// unassigned reference null.
			if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
			{
				if (depth >= kMaxPlaceholderDepth || chain.Contains(type) || IsEngineBase(type))
				{
					return null;
				}
				GameObject child = new GameObject(fieldName);
				child.transform.SetParent(owner.transform, false);
				if (type == typeof(GameObject))
				{
					return child;
				}
				if (type == typeof(Transform))
				{
					return child.transform;
				}
				Component c = child.AddComponent(type);
				List<Type> next = new List<Type>(chain) { type };
				FillPlaceholders(c, next, depth + 1);
				return c;
			}
			// Any other Object type that can be built without arguments, such as an asset, gets a
			// fresh instance named after the field, where Unity would keep the field null.
			if (type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) is null)
			{
				return null;
			}
			Object asset = (Object)Activator.CreateInstance(type, true);
			asset.name = fieldName;
			return asset;
		}

		// ---- frames ----

		internal static void Step()
		{
			frame++;
			deltaTime = EngineHost.FrameTime;
			time += deltaTime;
			keysDown = keysPending;
			keysPending = new HashSet<KeyCode>();
			MonoBehaviour[] snapshot = behaviours.ToArray();
			foreach (MonoBehaviour mb in snapshot)
			{
				if (!mb.m_started && mb.m_awoken && !mb.m_deferred && !mb.m_destroyed && mb.m_enabled && mb.gameObject.activeInHierarchy)
				{
					mb.m_started = true;
					// Message drops the return value, so a Start written as an IEnumerator never
					// runs its body here. Unity runs such a Start as a coroutine.
					Message(mb, "Start");
				}
			}
			foreach (MonoBehaviour mb in snapshot)
			{
				if (mb.m_started && !mb.m_destroyed && mb.m_enabled && mb.gameObject.activeInHierarchy)
				{
					Message(mb, "Update");
				}
			}
			RunCoroutines();
			RunInvokes();
			foreach (Animation anim in animations.ToArray())
			{
				anim.Advance();
			}
			EngineHost.RaiseTick(deltaTime);
			while (pendingDestroy.Count > 0)
			{
				Object obj = pendingDestroy[0];
				pendingDestroy.RemoveAt(0);
				DestroyNow(obj);
			}
			while (pendingLoads.Count > 0)
			{
				(string name, bool additive, AsyncOperation op) = pendingLoads[0];
				pendingLoads.RemoveAt(0);
				LoadScene(name, additive);
				op.isDone = true;
			}
			keysDown.Clear();
		}

		internal static void Reset()
		{
			foreach (GameObject root in RootObjects())
			{
				DestroyNow(root);
			}
			objects.Clear();
			behaviours.Clear();
			coroutines.Clear();
			invokes.Clear();
			animations.Clear();
			pendingDestroy.Clear();
			pendingLoads.Clear();
			keysDown = new HashSet<KeyCode>();
			keysPending = new HashSet<KeyCode>();
			buildRecord = null;
			time = 0;
			deltaTime = 0f;
			frame = 0;
			quitRequested = false;
			currentScene = null;
			Resources.ClearCache();
		}
	}
}
