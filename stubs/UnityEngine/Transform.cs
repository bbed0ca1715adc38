// Stand-in for the Unity engine: position and hierarchy, without rotation or scale.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Transform : Component, IEnumerable {
		private readonly List<Transform> children = new List<Transform>();
		private Transform parentTransform;
		internal Vector3 localPosition;

		/// <summary>
		/// World position: children move with their parent.
		/// </summary>
		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : Offset(value, parentTransform.position); }
		}

		/// <summary>
		/// Setting it keeps the world position.
		/// </summary>
		public Transform parent {
			get { return parentTransform; }
			set { SetParentLocal(value, Offset(position, value == null ? new Vector3(0, 0, 0) : value.position)); }
		}

		internal void SetParentLocal(Transform newParent, Vector3 newLocalPosition) {
			if (parentTransform != null) {
				parentTransform.children.Remove(this);
			}
			parentTransform = newParent;
			if (newParent != null) {
				newParent.children.Add(this);
			}
			localPosition = newLocalPosition;
		}

		private static Vector3 Offset(Vector3 point, Vector3 origin) {
			return new Vector3(point.x - origin.x, point.y - origin.y, point.z - origin.z);
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index) {
			return children[index];
		}

		public Transform Find(string name) {
			return children.Find(child => child.name == name);
		}

		public void Translate(float x, float y, float z) {
			localPosition = localPosition + new Vector3(x, y, z);
		}

		/// <summary>
		/// Walks a copy of the children, so a loop may reparent or destroy them.
		/// </summary>
		public IEnumerator GetEnumerator() {
			return new List<Transform>(children).GetEnumerator();
		}
	}
}
