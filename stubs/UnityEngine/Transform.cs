// Stand-in for UnityEngine: Transform, a translation-only hierarchy (world position = parent world position + local position).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Transform m_parent;
		internal readonly List<Transform> m_children = new List<Transform>();

		internal Transform()
		{
		}

		public Transform parent
		{
			get => m_parent;
			set => SetParent(value, true);
		}

		internal void SetParent(Transform p, bool worldPositionStays)
		{
			if (ReferenceEquals(p, m_parent) || m_destroyed)
			{
				return;
			}
			for (Transform t = p; t is not null; t = t.m_parent)
			{
				if (ReferenceEquals(t, this))
				{
					Debug.LogError("Cannot make " + name + " a child of itself or of its own child");
					return;
				}
			}
			Vector3 worldPos = position;
			Quaternion worldRot = rotation;
			bool was = m_gameObject.activeInHierarchy;
			m_parent?.m_children.Remove(this);
			m_parent = p;
			p?.m_children.Add(this);
			if (worldPositionStays)
			{
				position = worldPos;
				rotation = worldRot;
			}
			bool now = m_gameObject.activeInHierarchy;
			if (was != now)
			{
				Runtime.PropagateActive(m_gameObject, now);
			}
		}

		public int childCount => m_children.Count;

		public Transform GetChild(int index) => m_children[index];

		public IEnumerator GetEnumerator() => m_children.ToArray().GetEnumerator();

		public Vector3 localPosition { get; set; }

		public Vector3 position
		{
			// Ignores the parent's rotation and scale, which Unity applies.
			get => m_parent is null ? localPosition : m_parent.position + localPosition;
			set => localPosition = m_parent is null ? value : value - m_parent.position;
		}

		public Vector3 localScale { get; set; } = Vector3.one;

		public Quaternion localRotation { get; set; } = Quaternion.identity;

		public Quaternion rotation
		{
			get => m_parent is null ? localRotation : m_parent.rotation * localRotation;
			set => localRotation = m_parent is null ? value : Quaternion.Inverse(m_parent.rotation) * value;
		}

		public Vector3 localEulerAngles
		{
			get => localRotation.eulerAngles;
			set => localRotation = Quaternion.Euler(value);
		}

		/// <summary>
		/// Subtracts the position only; Unity also undoes this transform's rotation and scale.
		/// </summary>
		public Vector3 InverseTransformPoint(Vector3 position) => position - this.position;
	}
}
