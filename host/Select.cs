/*
 * Builds the stage-select and ball-select scenes. StageSelect makes the world tags and buttons,
 * the stage bar with ten stage buttons and a lock, the record board, and the prefabs that the
 * stage-select managers spawn; several positions are scaled by vx, the world x of the screen's
 * right edge. BallSelect makes six ball buttons, two arrows and the popup prefabs with Yes and
 * Cancel buttons for language slots 0 to 10.
 */
using UnityEngine;

namespace GameHost {
	// StageSelect and BallSelect (shared/scenes/select.md)
	public static partial class Scenes {
		public static void StageSelect() {
			Camera();
			SE();
			// the Starts run in this order: the world tags fix WorldSelectedLast and the world buttons set
			// what _ChangeSize uses before S_StatusManager and S_SwipeManager read them (select.md A4-1, A4-2)
			GameObject tags = Obj("WorldTags");
			// Add runs set at once, so each tag gets its own WorldNo from 1 to 4.
			for (int w = 1; w <= 4; w++) Art(Add<WorldTagScript>(Obj("WorldTag" + w, 0, 0, 0, tags.transform), t => t.WorldNo = w));
			GameObject worlds = Obj("WorldButtons");
			for (int w = 1; w <= 4; w++) {
				GameObject world = Obj("World" + w, 0, 0, 0, worlds.transform);
				world.AddComponent<Renderer>();
				Add<WorldScript>(world, s => s.WorldNum = w);
				Box(world);
			}

			GameObject bar = Obj("StageSelectBar");
			Add<BarScript>(bar, b => {
				// Button1 to Button10 fill _Button[0] to [9] with stage numbers 1 to 10; the lock
				// goes in [10] with stage 0.
				for (int i = 0; i < 10; i++) b._Button[i] = StageButton("Button" + (i + 1), i + 1, true);
				b._Button[10] = StageButton("Lock", 0, false);
			});
			Obj("Bar_NumParent", 0, 0, 0, bar.transform);
			// on the bar, whose Start scales it by 1.75 vx: its local x 0.4 is 0.7 vx
			foreach (bool left in new[] { true, false }) {
				GameObject arrow = Obj(left ? "BarAllowLeft" : "BarAllowRight", left ? -0.4f : 0.4f, 0, -0.1f, bar.transform);
				arrow.AddComponent<Renderer>();
				Add<BarAllows>(arrow, a => a._isLeft = left);
				// The 0.06 box is in the bar's own units, which its scale enlarges.
				Box(arrow, 0.06f, 0.06f);
			}
			float vx = UnityEngine.Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0)).x;
			// With vx 8 the markers sit at x -7.2, -4.8, 4.8 and 7.2.
			Obj("kieru_E_l", -0.9f * vx); Obj("kieru_S_l", -0.6f * vx); Obj("kieru_S_r", 0.6f * vx); Obj("kieru_E_r", 0.9f * vx);

			GameObject board = Obj("RecordBoard");
			board.AddComponent<RecordMain>();
			string[] lines = { "PlayNum", "FallenNum", "BlocksNum", "SrankNum", "JuwelNum", "BallsNum", "MostStage", "BirdName" };
			// RecordMain.Start scales the board by 5/3 vx, and RecordNums lays its digits 1 apart in a line's
			// own units: a line is 0.05 of the board, under the 0.08 between lines
			for (int i = 0; i < lines.Length; i++) {
				int line = i;
				// Lines sit 0.08 apart from y 0.3 down, so BirdName, the eighth, is at -0.26, all
				// at z -0.1 in front of the board.
				GameObject recordLine = Obj(lines[i], 0, 0.3f - 0.08f * i, -0.1f, board.transform);
				recordLine.transform.localScale = Vector3.one * 0.05f;
				Art(Add<RecordNums>(recordLine, r => {
					// Each line sets exactly the one flag matching its index.
					r._isPlayNum = line == 0; r._isFallenNum = line == 1; r._isBlocksNum = line == 2; r._isSrankNum = line == 3;
					r._isJuwelNum = line == 4; r._isBallsNum = line == 5; r._isMostStage = line == 6; r._isBirdName = line == 7;
				}));
			}

			Transform ballButton = Prefab("GUIBallSelect", go => {
				Add<Btn_fromStageSelect>(go, b => b._isBallSelect = true);
				Art(go.AddComponent<Btn_forBallSelect>());
				Box(go);
			});
			Transform record = Prefab("GUIRecord", go => { Add<Btn_fromStageSelect>(go, b => b._isRecord = true); Box(go); });
			// Language slots 0 to 10 each get a tutorial button and nine tutorial stage prefabs,
			// 99 of those in all.
			for (int lang = 0; lang <= 10; lang++) {
				Resource("StageSelect/Btn/Tutorial_" + lang, go => { Add<Btn_fromStageSelect>(go, b => b._isTutorial = true); Box(go); });
				// TutorialButton takes k as a parameter, so each build keeps its own stage number.
				for (int k = 1; k <= 9; k++) Resource("StageSelect/Btn/Tutorial/Tutorial" + k + "_" + lang, TutorialButton(k));
			}
			GameObject script = Obj("StageSelectScript");
			Add<S_StatusManager>(script, s => {
				s._MaxWorldNum = 4;
				s._pEvent = Prefab("Event", go => {
					Art(go.AddComponent<EventScript>());
					Art(Obj("EventPosition", 0, 0, 0, go.transform).AddComponent<EventPositionScript>());
				});
				s._pEventAnten = Prefab("EventAnten", go => go.AddComponent<EventAnten>());
			});
			script.AddComponent<S_SwipeManager>();
			Add<S_GUIManager>(script, g => {
				// All eleven language slots share the same two prefabs.
				for (int lang = 0; lang <= 10; lang++) { g._GUIBallSelect[lang] = ballButton; g._GUIRecord[lang] = record; }
				g._GUIBack = Prefab("GUIBack", go => { Add<Btn_fromStageSelect>(go, b => b._isBack = true); Box(go); });
			});

			foreach (bool left in new[] { true, false }) {
				// The arrows sit 2 in from either edge: with vx 8 at x -6 and 6, y -2.
				GameObject arrow = Obj(left ? "AllowLeft" : "AllowRight", left ? 2 - vx : vx - 2, -2, -1);
				arrow.AddComponent<Renderer>();
				Add<AllowBtn>(arrow, a => a._isLeft = left);
				Box(arrow, 2, 2);
			}
			Art(Obj("SpecialEffectsHelper").AddComponent<SpecialEffectsHelper>());
		}

		// a stage button of the bar: each child it gets (rank, jewel) has a renderer, as its Update needs
		static Transform StageButton(string name, int stage, bool open) {
			return Prefab(name, go => {
				Add<StageButtonScript>(go, s => s.StageNum = stage);
				// The lock stops here: it gets no rank display and no collider.
				if (!open) return;
				Art(go.AddComponent<NumButtonRank>(), "_Juwel");
				Box(go);
			});
		}

		static System.Action<GameObject> TutorialButton(int stage) {
			return go => { Add<StageButtonScript>(go, s => s.StageNum = stage); Box(go); };
		}

		public static void BallSelect() {
			Camera();
			SE();
			GameObject script = Obj("BallSelectScript");
			script.AddComponent<B_StatusManager>();
			Art(Add<B_GUIManager>(script, g => g._GUIBack = Prefab("GUIBack", go => { Add<Btn_fromBallSelect>(go, b => b._isBack = true); Box(go); })));
			for (int n = 1; n <= 6; n++) {
				GameObject ball = Obj("Ball" + n);
				ball.AddComponent<Renderer>();
				// The six ball buttons get btn_num 1 to 6.
				Add<BallSelectButtonScript>(ball, b => b.btn_num = n);
				Box(ball);
			}
			foreach (bool left in new[] { true, false }) {
				GameObject arrow = Obj(left ? "BallSelectAllowLeft" : "BallSelectAllowRight");
				arrow.AddComponent<Renderer>();
				Add<BallSelectAllow>(arrow, a => a._isLeft = left);
				Box(arrow, 2, 2);
			}

			// the popup: its Start scales it by 5/3 vx, so its buttons are sized in its own units
			Resource("Popup/popup", go => go.AddComponent<PopUpScript>());
			Resource("Popup/popupHantoumei", go => go.AddComponent<PopUpHantoumei>());
			for (int lang = 0; lang <= 10; lang++) {
				// Yes is 1 and Cancel 3, both 0.2 by 0.1 in the popup's units.
				Resource("Popup/Btn/PopUpBtn_Yes" + lang, go => { Add<PopUpBtnScript>(go, b => b._BtnNum = 1); Box(go, 0.2f, 0.1f); });
				Resource("Popup/Btn/PopUpBtn_Cancel" + lang, go => { Add<PopUpBtnScript>(go, b => b._BtnNum = 3); Box(go, 0.2f, 0.1f); });
			}
			for (int n = 1; n <= 6; n++)
				Resource("Popup/BallSelect/Ball2_" + n, go => {
					// Each Ball2 animation waits 1 before starting, and gravity 0 keeps it from
					// falling.
					Add<BallSelectAnimation>(go, a => a._StartWaitTime = 1);
					Add<Rigidbody2D>(go, r => r.gravityScale = 0);
				});
		}
	}
}
