// Stand-in for Unity's Transform: hierarchy, local and world position, z rotation and scale, 2D only.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public sealed class Transform : Component, IEnumerable {
		Transform _parent;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		internal float localAngle;

		internal override Component CloneTo(GameObject go) {
			Transform t = new Transform();
			t.gameObject = go;
			t.localPosition = localPosition; t.localScale = localScale; t.localAngle = localAngle;
			return t;
		}

		public Transform parent {
			get { return _parent; }
			set {
				Vector3 pos = position, scale = lossyScale;
				float angle = eulerAngles.z;
				if (_parent != null) _parent.children.Remove(this);
				_parent = value;
				if (value != null) value.children.Add(this);
				position = pos;
				eulerAngles = new Vector3(0, 0, angle);
				Vector3 ps = value == null ? Vector3.one : value.lossyScale;
				localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
			}
		}
		internal void SetParentKeepLocal(Transform p) {
			_parent = p;
			p.children.Add(this);
		}
		static float Div(float a, float b) { return b == 0 ? a : a / b; }

		public Transform root { get { return _parent == null ? this : _parent.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public Transform Find(string name) {
			Transform t = this;
			foreach (string part in name.Split('/')) {
				t = t.children.Find(c => c.name == part && !c.gameObject.destroyed);
				if (t == null) return null;
			}
			return t;
		}
		public Transform FindChild(string name) { return Find(name); }
		public IEnumerator GetEnumerator() {
			// as Unity's: by index over the live list of children
			for (int i = 0; i < children.Count; i++) yield return children[i];
		}

		public Vector3 lossyScale {
			get { return _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale); }
		}
		public Vector3 position {
			get { return _parent == null ? localPosition : _parent.TransformPoint(localPosition); }
			set { localPosition = _parent == null ? value : _parent.InverseTransformPoint(value); }
		}
		public Vector3 TransformPoint(Vector3 p) {
			return position + Mathf.RotateZ(Vector3.Scale(lossyScale, p), eulerAngles.z);
		}
		public Vector3 InverseTransformPoint(Vector3 w) {
			Vector3 v = Mathf.RotateZ(w - position, -eulerAngles.z), s = lossyScale;
			return new Vector3(Div(v.x, s.x), Div(v.y, s.y), Div(v.z, s.z));
		}
		public Vector3 TransformDirection(Vector3 d) { return Mathf.RotateZ(d, eulerAngles.z); }

		public Vector3 localEulerAngles {
			get { return new Vector3(0, 0, Mathf.Repeat(localAngle, 360)); }
			set { localAngle = value.z; }
		}
		/// <summary>
		/// The x and y angles are always 0 in this stub, unlike Unity, which keeps a full 3D
		/// rotation.
		/// </summary>
		public Vector3 eulerAngles {
			get { return new Vector3(0, 0, Mathf.Repeat(_parent == null ? localAngle : _parent.eulerAngles.z + localAngle, 360)); }
			set { localAngle = _parent == null ? value.z : value.z - _parent.eulerAngles.z; }
		}
		public Quaternion localRotation { get { return Quaternion.Euler(localEulerAngles); } set { localEulerAngles = value.eulerAngles; } }
		public Quaternion rotation { get { return Quaternion.Euler(eulerAngles); } set { eulerAngles = value.eulerAngles; } }

		/// <summary>
		/// Only the z angle is used and x and y are ignored, unlike Unity, which rotates about all
		/// three axes.
		/// </summary>
		public void Rotate(Vector3 euler) { localAngle += euler.z; }
		public void Rotate(float x, float y, float z) { localAngle += z; }
		public void Translate(Vector3 v) { position += TransformDirection(v); }
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
	}
}
