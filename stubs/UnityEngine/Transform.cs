// Stand-in for the Unity engine: Transform and RectTransform, positions through the parents' positions and scales.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum Space
	{
		World,
		Self
	}

	public class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion localRotation;

		public Transform parent { get { return parentTransform; } set { SetParent (value); } }
		public int childCount { get { return children.Count; } }

		public IEnumerator GetEnumerator ()
		{
			return children.ToArray ().GetEnumerator ();
		}

		public Transform GetChild (int index)
		{
			return children [index];
		}

		public void SetParent (Transform p)
		{
			SetParent (p, true);
		}

		public void SetParent (Transform p, bool worldPositionStays)
		{
			Vector3 world = position;
			Vector3 scale = lossyScale;
			if (parentTransform != null)
				parentTransform.children.Remove (this);
			else
				Engine.roots.Remove (gameObject);
			parentTransform = p;
			if (p != null)
				p.children.Add (this);
			else if (!gameObject.prefab)
				Engine.roots.Add (gameObject);
			if (worldPositionStays) {
				position = world;
				localScale = Divide (scale, p == null ? Vector3.one : p.lossyScale);
			}
		}

		public Vector3 lossyScale {
			get { return parentTransform == null ? localScale : Multiply (parentTransform.lossyScale, localScale); }
		}

		public Vector3 position {
			// Parents' rotations play no part in this stub; Unity turns the offset by them.
			get { return parentTransform == null ? localPosition : parentTransform.position + Multiply (parentTransform.lossyScale, localPosition); }
			set { localPosition = parentTransform == null ? value : Divide (value - parentTransform.position, parentTransform.lossyScale); }
		}

		public void Translate (Vector3 translation, Space relativeTo)
		{
			// relativeTo is ignored in this stub, so the move is always along world axes; Unity
			// moves along the object's own rotated axes for Space.Self.
			position = position + translation;
		}

		public void Rotate (Vector3 eulers)
		{
			localRotation = Quaternion.Euler (localRotation.eulerAngles + eulers);
		}

		static Vector3 Multiply (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x * b.x, a.y * b.y, a.z * b.z);
		}

		static Vector3 Divide (Vector3 a, Vector3 b)
		{
			return new Vector3 (b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition {
			get { return localPosition; }
			set { localPosition = new Vector3 (value.x, value.y, localPosition.z); }
		}
	}
}
