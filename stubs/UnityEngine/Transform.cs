// Stand-in for the Unity engine (not Unity's code): the transform hierarchy (pose, parent, children).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum Space
	{
		World,
		Self
	}

	public class Transform : Component, IEnumerable
	{
		[NonSerialized] internal Transform m_parent;
		[NonSerialized] internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		// A RectTransform replacing this one keeps its pose and links.
		internal void TakeOver(Transform old)
		{
			localPosition = old.localPosition;
			localRotation = old.localRotation;
			localScale = old.localScale;
			m_parent = old.m_parent;
			if (m_parent != null)
			{
				m_parent.children[m_parent.children.IndexOf(old)] = this;
			}
			children.AddRange(old.children);
			foreach (Transform c in children)
			{
				c.m_parent = this;
			}
		}

		public Transform parent
		{
			get { return m_parent; }
			set { SetParent(value, true); }
		}
		public void SetParent(Transform p) { SetParent(p, true); }
		public void SetParent(Transform p, bool worldPositionStays)
		{
			Vector3 pos = position, scale = lossyScale;
			Quaternion rot = rotation;
			bool wasActive = gameObject.activeInHierarchy;
			m_parent?.children.Remove(this);
			m_parent = p;
			p?.children.Add(this);
			if (p != null && !p.gameObject.inScene && gameObject.inScene)
			{
				World.MakeAsset(gameObject);
			}
			if (worldPositionStays)
			{
				position = pos;
				rotation = rot;
				Vector3 ps = p != null ? p.lossyScale : Vector3.one;
				localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
			}
			if (wasActive != gameObject.activeInHierarchy)
			{
				World.HierarchyChanged(gameObject, !wasActive);
			}
		}
		static float Div(float a, float b) { return b == 0f ? 0f : a / b; }

		public Transform root { get { return m_parent == null ? this : m_parent.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }

		// A child by name, or a path "a/b" below this transform.
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				t = t.children.FirstOrDefault(c => c.name == part);
				if (t == null)
				{
					return null;
				}
			}
			return t;
		}
		public Transform FindChild(string path) { return Find(path); }

		public Vector3 lossyScale
		{
			// Multiplies the scales component by component up the parent chain, ignoring rotation;
			// Unity's lossyScale also accounts for rotation, so a rotated parent with uneven scale
			// can give other values here than in Unity.
			get { return m_parent == null ? localScale : Vector3.Scale(m_parent.lossyScale, localScale); }
		}
		public Vector3 position
		{
			get { return m_parent == null ? localPosition : m_parent.TransformPoint(localPosition); }
			set { localPosition = m_parent == null ? value : m_parent.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return m_parent == null ? localRotation : m_parent.rotation * localRotation; }
			set { localRotation = m_parent == null ? value : Quaternion.Inverse(m_parent.rotation) * value; }
		}
		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}
		// Setting up turns the object the shortest way so that its y axis points along the value.
		public Vector3 up
		{
			get { return rotation * Vector3.up; }
			set
			{
				Vector3 b = value.normalized;
				float d = Vector3.Dot(Vector3.up, b);
				Vector3 c = Vector3.Cross(Vector3.up, b);
				Quaternion q = d < -0.99999f ? new Quaternion(0f, 0f, 1f, 0f) : new Quaternion(c.x, c.y, c.z, 1f + d);
				float m = Mathf.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
				rotation = new Quaternion(q.x / m, q.y / m, q.z / m, q.w / m);
			}
		}
		/// <summary>
		/// Only a getter in this stub, whereas Unity's Transform.right can also be set.
		/// </summary>
		public Vector3 right { get { return rotation * Vector3.right; } }

		/// <summary>
		/// Private in this stub, while Unity's TransformPoint and InverseTransformPoint are public.
		/// </summary>
		Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
		Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 s = lossyScale, q = Quaternion.Inverse(rotation) * (p - position);
			return new Vector3(Div(q.x, s.x), Div(q.y, s.y), Div(q.z, s.z));
		}

		// Moves along the own axes (Space.Self) or the world axes.
		public void Translate(Vector3 v, Space relativeTo = Space.Self)
		{
			position += relativeTo == Space.Self ? rotation * v : v;
		}
	}
}
