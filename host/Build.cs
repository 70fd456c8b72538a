using System;
using System.Reflection;
using UnityEngine;

namespace GameHost {
	// Short ways to build the scenes' objects and prefabs. Each scene is a public method of Scenes
	// named as Application.LoadLevel names it; the helpers here are not public, so they aren't scenes.
	public static partial class Scenes {
		// a live object of the scene
		static GameObject Obj(string name, float x = 0, float y = 0, float z = 0, Transform parent = null) {
			GameObject go = new GameObject(name);
			go.transform.position = new Vector3(x, y, z);
			if (parent != null) go.transform.parent = parent;
			return go;
		}

		static T Add<T>(GameObject go, Action<T> set = null) where T : Component {
			T c = go.AddComponent<T>();
			if (set != null) set(c);
			return c;
		}

		// an object tree that no scene holds
		static Transform Prefab(string name, Action<GameObject> build = null) {
			return Engine.Prefab(() => {
				GameObject go = new GameObject(name);
				go.AddComponent<Renderer>();
				if (build != null) build(go);
				return go.transform;
			});
		}

		// a prefab that Resources.Load finds under this path
		static void Resource(string path, Action<GameObject> build = null) {
			Engine.Prefabs[path] = Prefab(path.Substring(path.LastIndexOf('/') + 1), build);
		}

		// missing art: a blank placeholder named after the field that points at it
		static Transform Art(string name) { return Prefab(name); }

		static ParticleSystem Particles(string name) {
			return Engine.Prefab(() => new GameObject(name).AddComponent<ParticleSystem>());
		}

		// fills the fields that only point at art (clips, particle systems, empty slots of Transform arrays)
		// and the Transform fields named, with placeholders named after the field
		static T Art<T>(T c, params string[] transforms) where T : Component {
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
				object v = f.GetValue(c);
				if (f.FieldType == typeof(AudioClip) && v == null) f.SetValue(c, new AudioClip(f.Name));
				else if (f.FieldType == typeof(ParticleSystem) && v == null) f.SetValue(c, Particles(f.Name));
				else if (f.FieldType == typeof(Transform) && v == null && Array.IndexOf(transforms, f.Name) >= 0) f.SetValue(c, Art(f.Name));
				else if (f.FieldType == typeof(Transform[]) && v != null) {
					Transform[] a = (Transform[])v;
					for (int i = 0; i < a.Length; i++) if (a[i] == null) a[i] = Art(f.Name + i);
				}
			}
			return c;
		}

		static BoxCollider2D Box(GameObject go, float w = 1, float h = 1, bool trigger = false) {
			return Add<BoxCollider2D>(go, b => { b.size = new Vector2(w, h); b.isTrigger = trigger; });
		}

		static CircleCollider2D Circle(GameObject go, float r = 0.5f, bool trigger = false) {
			return Add<CircleCollider2D>(go, c => { c.radius = r; c.isTrigger = trigger; });
		}

		static void Camera() {
			GameObject cam = Obj("Main Camera", 0, 0, -10);
			cam.tag = "MainCamera";
			cam.AddComponent<Camera>();
		}

		// the "SE" object's prefab: PlaySE and its AudioSource
		static Transform SEPrefab() {
			return Prefab("SE", go => { go.AddComponent<AudioSource>(); Art(go.AddComponent<PlaySE>()); });
		}

		// "SE" in the scene, where no menu scene made one before
		static void SE() {
			if (GameObject.Find("SE") == null) UnityEngine.Object.Instantiate(SEPrefab()).name = "SE";
		}

		// the menu scenes' music: PlayBGM_Script makes "BGM" and "SE"
		static void PlayBGM() {
			Add<PlayBGM_Script>(Obj("PlayBGM"), p => {
				p.SE = SEPrefab();
				p.BGM = Prefab("BGM", go => { go.AddComponent<AudioSource>(); go.AddComponent<BGM_Script>(); });
			});
		}
	}
}
