using UnityEngine;

namespace GameHost {
	// Logo, Title, Setting, Credit, HowTo (shared/scenes/front.md)
	public static partial class Scenes {
		public static void Logo() {
			Camera();
			Resource("Loading/LoadingScreen1", go => Obj("LoadingScreen1Child", 0, 0, 0, go.transform).AddComponent<Renderer>());
			Obj("FadeManager").AddComponent<FadeManager>();
			Obj("Half_FadeManager").AddComponent<Half_FadeManager>();
			Add<LogoScript>(Obj("LogoScript"), l => l.second = 5);
		}
	}
}
