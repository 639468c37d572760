// Stand-in for UnityEngine: MonoBehaviour with coroutines and Invoke, and the yield instructions, on the simulated clock.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Unlike Unity's MonoBehaviour, there is no InvokeRepeating or CancelInvoke here, and
	/// StopCoroutine takes only a method name.
	/// </summary>
	public class MonoBehaviour : Behaviour
	{
		internal bool m_deferred;
		internal bool m_awoken;
		internal bool m_enableNotified;
		internal bool m_started;

		public Coroutine StartCoroutine(IEnumerator routine) => Runtime.StartCoroutine(this, routine, null);

		public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);

		public Coroutine StartCoroutine(string methodName, object value)
		{
			IEnumerator routine = Runtime.CallForEnumerator(this, methodName, value);
			if (routine is null)
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			return Runtime.StartCoroutine(this, routine, methodName);
		}

		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine co in Runtime.coroutines.ToArray())
			{
				if (ReferenceEquals(co.m_owner, this) && co.m_methodName == methodName)
				{
					Runtime.StopCoroutine(co);
				}
			}
		}

		public void StopAllCoroutines() => Runtime.StopAllCoroutines(this);

		public void Invoke(string methodName, float time)
		{
			Runtime.invokes.Add(new Runtime.InvokeEntry { owner = this, methodName = methodName, due = Runtime.time + time });
		}
	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float m_Seconds;

		public WaitForSeconds(float seconds)
		{
			m_Seconds = seconds;
		}
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour m_owner;
		internal IEnumerator m_routine;
		internal string m_methodName;
		internal bool m_done;
		internal object m_waitFor;
		internal int m_waitFrame;
		internal double m_waitUntil;
		internal readonly List<Coroutine> m_waiters = new List<Coroutine>();

		internal Coroutine()
		{
		}
	}

	/// <summary>
	/// Unity's AsyncOperation also has progress, allowSceneActivation and completed; this one has
	/// only isDone.
	/// </summary>
	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
	}
}
