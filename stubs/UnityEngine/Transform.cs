// Stand-in for Unity's Transform and RectTransform (UnityEngine): a parent chain with local and
// world position, rotation and scale. UI objects get a RectTransform, as in Unity.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		[System.NonSerialized] internal readonly List<Transform> children = new List<Transform> ();
		Transform parentTransform;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		internal RectTransform ToRect ()
		{
			RectTransform r = new RectTransform { gameObject = gameObject, localPosition = localPosition, localRotation = localRotation, localScale = localScale, parentTransform = parentTransform };
			r.children.AddRange (children);
			foreach (Transform c in children)
				c.parentTransform = r;
			if (parentTransform != null)
				parentTransform.children [parentTransform.children.IndexOf (this)] = r;
			return r;
		}

		public Transform parent {
			get { return parentTransform; }
			set { SetParent (value); }
		}

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild (int index) { return children [index]; }

		public void SetParent (Transform p) { SetParent (p, true); }

		public void SetParent (Transform p, bool worldPositionStays)
		{
			Vector3 pos = position, scale = lossyScale;
			Quaternion rot = rotation;
			if (parentTransform != null)
				parentTransform.children.Remove (this);
			parentTransform = p;
			if (p != null)
				p.children.Add (this);
			if (worldPositionStays) {
				position = pos;
				rotation = rot;
				Vector3 ps = p == null ? Vector3.one : p.lossyScale;
				localScale = new Vector3 (scale.x / ps.x, scale.y / ps.y, scale.z / ps.z);
			}
			Host.Sync (gameObject, true);
		}

		internal void Detach ()
		{
			if (parentTransform != null)
				parentTransform.children.Remove (this);
			parentTransform = null;
		}

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint (localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint (value); }
		}

		public Quaternion rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse (parentTransform.rotation) * value; }
		}

		/// <summary>
		/// lossyScale here multiplies the local scales axis by axis and ignores rotation, so a
		/// rotated child under a parent with unequal axis scales can get a different value than in
		/// Unity, which derives it from the full world matrix; SetParent keeping the world scale
		/// relies on this value.
		/// </summary>
		public Vector3 lossyScale { get { return parentTransform == null ? localScale : Vector3.Scale (parentTransform.lossyScale, localScale); } }

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler (value); }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public Vector3 TransformPoint (Vector3 p)
		{
			Vector3 local = localPosition + localRotation * Vector3.Scale (localScale, p);
			return parentTransform == null ? local : parentTransform.TransformPoint (local);
		}

		public Vector3 InverseTransformPoint (Vector3 p)
		{
			Vector3 q = (parentTransform == null ? p : parentTransform.InverseTransformPoint (p)) - localPosition;
			q = Quaternion.Inverse (localRotation) * q;
			return new Vector3 (q.x / localScale.x, q.y / localScale.y, q.z / localScale.z);
		}

		public void LookAt (Vector3 worldPosition) { rotation = Quaternion.LookRotation (worldPosition - position, Vector3.up); }
	}

	public class RectTransform : Transform
	{
		public Vector2 anchorMin, anchorMax;
	}
}
