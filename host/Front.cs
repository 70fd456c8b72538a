/*
 * Builds the opening scenes: the logo with its fade managers, the title with its menu buttons, the
 * settings, the scrolling credits and the how-to screen. Each scene makes the camera first, and
 * every one but Logo then calls PlayBGM for the menu music. Buttons are made either live in the
 * scene or as prefabs handed to the GUI manager that spawns them, and on the title reflection sets
 * the one flag telling the shared button scripts which button they are.
 */
using UnityEngine;

namespace GameHost {
	// Logo, Title, Setting, Credit, HowTo (shared/scenes/front.md)
	public static partial class Scenes {
		public static void Logo() {
			Camera();
			// The loading screen prefab holds its image on a child, LoadingScreen1Child, with its
			// own renderer.
			Resource("Loading/LoadingScreen1", go => Obj("LoadingScreen1Child", 0, 0, 0, go.transform).AddComponent<Renderer>());
			Obj("FadeManager").AddComponent<FadeManager>();
			Obj("Half_FadeManager").AddComponent<Half_FadeManager>();
			Add<LogoScript>(Obj("LogoScript"), l => l.second = 5);
		}

		public static void Title() {
			Camera();
			PlayBGM();
			Resource("Title/ini/ini", go => go.AddComponent<TitleIniScript>());
			GameObject title = Obj("TitleScript");
			title.AddComponent<T_StatusManager>();
			Art(Add<T_GUIManager>(title, g => {
				// Both slots, 0 and 1, get the same button prefab; Art then fills the fields of
				// T_GUIManager still left empty, such as audio clips.
				g._GUIStart[0] = g._GUIStart[1] = TitleButton("_isStartButton");
				g._GUIOption[0] = g._GUIOption[1] = TitleButton("_isOption");
				g._GUICredit[0] = g._GUICredit[1] = TitleButton("_isCredit");
				g._GUIHowTo[0] = g._GUIHowTo[1] = TitleButton("_isHowTo");
				g._GUIEditor[0] = g._GUIEditor[1] = TitleButton("_isEditor");
			}));
			GameObject touch = Obj("TouchToStart");
			touch.AddComponent<Renderer>();
			touch.AddComponent<TitleTouchToStart>();
			touch.AddComponent<animationTitleTouchToStart>();
		}

		// a title button: where it flies to and where it leads are set by the same flag
		static Transform TitleButton(string flag) {
			// Both TitleButtonScript and Btn_fromTitle must declare a public field named flag:
			// GetField otherwise returns null and SetValue throws. The same flag goes on both, so
			// a button's motion and destination always agree.
			return Prefab(flag, go => {
				Box(go, 4, 2);
				foreach (Component c in new Component[] { go.AddComponent<TitleButtonScript>(), go.AddComponent<Btn_fromTitle>() })
					c.GetType().GetField(flag).SetValue(c, true);
			});
		}

		public static void Setting() {
			Camera();
			PlayBGM();
			Add<O_GUIManager>(Obj("OptionScript"), o => {
				o._GUIOption = Prefab("_GUIOption", go => Add<SettingBtnScript>(go, s => s._isSetting = true));
				o._GUIBack = Prefab("_GUIBack", go => { go.AddComponent<Btn_fromOption>(); Box(go); });
				// The option screen's count limit is set to 40.
				o._MaxCount = 40;
			});
			// Both check marks are children of their buttons; _isBGM false is what marks the SE
			// one.
			Add<CheckMarkScript>(Mark(SettingButton("BGMButton", s => s._isBGM = true), "CheckMark"), c => c._isBGM = true);
			Add<CheckMarkScript>(Mark(SettingButton("SEButton", s => s._isSE = true), "CheckMark"), c => c._isBGM = false);
			SettingButton("Language", s => s._isLanguage = true);
			// Language0 and Language1 set _GengoNum 0 and 1, and each gets a Birds child image.
			Mark(SettingButton("Language0", s => { s._isGengo = true; s._GengoNum = 0; }), "Birds");
			Mark(SettingButton("Language1", s => { s._isGengo = true; s._GengoNum = 1; }), "Birds");
		}

		static GameObject SettingButton(string name, System.Action<SettingBtnScript> set) {
			GameObject go = Obj(name);
			go.AddComponent<Renderer>();
			// Add takes its type from set, here SettingBtnScript; the 4 by 2 box is added after
			// it.
			Add(go, set);
			Box(go, 4, 2);
			return go;
		}

		// a child image of a button
		static GameObject Mark(GameObject button, string name) {
			GameObject go = Obj(name, 0, 0, 0, button.transform);
			go.AddComponent<Renderer>();
			return go;
		}

		public static void Credit() {
			Camera();
			PlayBGM();
			GameObject credit = Obj("GameObject");
			Add<C_StatusManager>(credit, c => c._GUIBack = Prefab("_GUIBack", go => { go.AddComponent<Btn_fromCredit>(); Box(go); }));
			credit.AddComponent<InstantiateSign>();
			Add<MakeStr>(credit, m => {
				// Three role plates and three name plates, built as prefabs and stored as
				// GameObjects.
				m.yakusyoku = new GameObject[3];
				m.human = new GameObject[3];
				for (int i = 0; i < 3; i++) {
					m.yakusyoku[i] = Plate("yakusyoku" + i, true).gameObject;
					m.human[i] = Plate("human" + i, false).gameObject;
				}
			});
			GameObject hiyoko = Obj("hiyoko");
			hiyoko.AddComponent<Renderer>();
			hiyoko.AddComponent<Rigidbody2D>();
			// hiyoko is a radius 1 physics circle, and the 40 wide floor at y -9 is there to catch
			// it.
			Circle(hiyoko, 1);
			hiyoko.AddComponent<hiyoko_move>();
			Box(Obj("Floor", 0, -9), 40, 2);
			// The background sits at z 99, behind the rest, with a 3D Rigidbody whose gravity is
			// off.
			GameObject haikei = Obj("haikei", 0, 0, 99);
			haikei.AddComponent<Renderer>();
			Add<Rigidbody>(haikei, r => r.useGravity = false);
			haikei.AddComponent<haikei_move>();
			Add<drop_piyo>(Obj("dropPiyo"), d => d.target = Prefab("piyo", go => { go.AddComponent<Rigidbody2D>(); go.AddComponent<piyo_timer>(); }).gameObject);
		}

		// a role (true) or name plate of the credits
		static Transform Plate(string name, bool role) {
			return Prefab(name, go => {
				// Gravity 0 and both speeds 10, so a plate moves only as MoveStr2 drives it.
				Add<Rigidbody2D>(go, r => r.gravityScale = 0);
				Add<MoveStr2>(go, m => { m.yakusyoukuFlag = role; m.firstSpeed = 10; m.secondSpeed = 10; });
			});
		}

		public static void HowTo() {
			Camera();
			PlayBGM();
			Obj("HowToScript").AddComponent<TutorialScript>();
			// Both screen coordinates come from the height, so the corner is the same distance
			// from the left and top edges: a height of 600 gives the screen point (50, 550).
			// Camera() runs first, because Camera.main is read here.
			Vector3 corner = UnityEngine.Camera.main.ScreenToWorldPoint(new Vector3(Screen.height / 12f, Screen.height * 11 / 12f, 0));
			GameObject back = Obj("Back", corner.x, corner.y, -5);
			back.AddComponent<Renderer>();
			back.AddComponent<Btn_fromHowTo>();
			Box(back, 3, 3);
		}
	}
}
