// Stand-in for Unity's rendering, sound, particle and IMGUI parts. Nothing is drawn or heard:
// colours, texts and bounds hold their values, sounds are logged by the clip's name, and GUI.Button
// and GUI.TextField answer the host's clicks and typed text.
using System.Collections.Generic;

namespace UnityEngine {
	public sealed class Shader : Object {
		/// <summary>
		/// Any name gives a new shader here, while Unity's Shader.Find gives null for a shader it
		/// cannot find.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public sealed class Material : Object {
		public Color color = Color.white;
		public Material(Shader shader) { name = shader == null ? "" : shader.name; }
		public Material(Material source) { name = source.name; color = source.color; }
	}

	public class Renderer : Component {
		Material _material = new Material((Shader)null);
		public bool enabled = true;
		public string sortingLayerName = "Default";
		/// <summary>
		/// Unlike Unity, reading material here returns the same object as sharedMaterial, not a
		/// copy made for this renderer.
		/// </summary>
		public Material material { get { return _material; } set { _material = value; } }
		public Material sharedMaterial { get { return _material; } }
		public Bounds bounds { get { Vector3 s = transform.lossyScale; return new Bounds(transform.position, new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z))); } }
		internal override Component CloneTo(GameObject go) {
			Renderer r = (Renderer)base.CloneTo(go);
			r._material = new Material(_material);
			return r;
		}
	}
	public sealed class MeshRenderer : Renderer { }

	public sealed class Mesh : Object {
		public Vector3[] vertices;
		public int[] triangles;
		public Vector2[] uv;
		public void RecalculateNormals() { }
		public void RecalculateBounds() { }
		public void Optimize() { }
	}
	public sealed class MeshFilter : Component {
		public Mesh mesh;
		public Mesh sharedMesh { get { return mesh; } }
	}

	public sealed class TextMesh : Component { public string text = ""; }

	public sealed class AudioClip : Object {
		public AudioClip(string name) { this.name = name; }
	}
	public sealed class AudioSource : Behaviour {
		public float volume = 1;
		public void PlayOneShot(AudioClip clip) { Engine.Log.Add("sound " + (clip == null ? "(none)" : clip.name)); }
	}

	public sealed class ParticleSystem : Component {
		public float startSpeed = 5, startLifetime = 5;
	}

	public struct Plane {
		public Vector3 normal;
		public float distance;
		public Plane(Vector3 inNormal, Vector3 inPoint) { normal = inNormal; distance = -Vector3.Dot(inNormal, inPoint); }
	}

	public static class GeometryUtility {
		// the four sides of the orthographic camera's view, facing inwards
		public static Plane[] CalculateFrustumPlanes(Camera camera) {
			Vector3 min = camera.ScreenToWorldPoint(Vector3.zero), max = camera.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0));
			return new[] { new Plane(Vector3.right, min), new Plane(Vector3.left, max), new Plane(Vector3.up, min), new Plane(Vector3.down, max) };
		}
		public static bool TestPlanesAABB(Plane[] planes, Bounds bounds) {
			foreach (Plane p in planes) {
				Vector3 far = bounds.center + new Vector3(p.normal.x >= 0 ? bounds.extents.x : -bounds.extents.x,
					p.normal.y >= 0 ? bounds.extents.y : -bounds.extents.y, p.normal.z >= 0 ? bounds.extents.z : -bounds.extents.z);
				if (Vector3.Dot(p.normal, far) + p.distance < 0) return false;
			}
			return true;
		}
	}

	public class GUIStyle { public int fontSize; }
	public sealed class GUISkin : Object { }

	public static class GUI {
		public static GUISkin skin;
		/// <summary>Text the host typed, given to the next TextField drawn.</summary>
		public static string typed;
		// a release inside the rect, in GUI coordinates (y from the top)
		static bool Clicked(Rect r) {
			Vector3 m = Input.mousePosition;
			return Input.GetMouseButtonUp(0) && r.Contains(new Vector2(m.x, Screen.height - m.y));
		}
		public static bool Button(Rect position, string text) { return Clicked(position); }
		public static bool Button(Rect position, string text, GUIStyle style) { return Clicked(position); }
		public static string TextField(Rect position, string text, int maxLength, GUIStyle style) {
			if (typed == null) return text;
			string t = typed.Length > maxLength ? typed.Substring(0, maxLength) : typed;
			typed = null;
			return t;
		}
	}
}
