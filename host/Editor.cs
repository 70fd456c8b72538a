/*
 * Builds the stage editor's three scenes: the saved-stage chooser, the editor itself and the test
 * play of an edited stage. Each scene method makes the camera and the shared "SE" object,
 * registers through Resource the prefabs its scripts load by path, and lays out live objects whose
 * flags are set as they are created. EditorPart registers each placeable part once and returns it
 * so a palette entry can spawn it. FloorSize gives the editor floors and the test-play floors the
 * same sizes.
 */
using System;
using UnityEngine;

namespace GameHost {
	// EditorSelect, stageEditor, EditorStage (shared/scenes/editor.md)
	public static partial class Scenes {
		public static void EditorSelect() {
			Camera();
			SE();
			EditorPopups();
			Resource("EditorSelect/Buttons/EditorSelectBtnSet", go => go.AddComponent<EditorSelectBtnSetScript>());
			// The button's label is a TextMesh on a child named StageName, which the host's show
			// command prints as text.
			Resource("EditorSelect/Buttons/EditorSelectBtn0", go => Obj("StageName", 0, 0, 0, go.transform).AddComponent<TextMesh>());
			// 1 start, 2 rename, 3 delete
			for (int lang = 0; lang < 2; lang++)
				for (int n = 1; n <= 3; n++)
					Resource("EditorSelect/Buttons/EditorSelectBtn" + n + "_" + lang, go => {
						// Each start, rename and delete button is registered for languages 0 and 1
						// (suffixes _0 and _1), and n sets exactly one of its three flags.
						Box(go);
						Add<EditorSelectBtns>(go, b => { b._isStart = n == 1; b._isNameChange = n == 2; b._isDelete = n == 3; });
					});
			GameObject script = Obj("EditorSelectScript");
			script.AddComponent<ES_StatusManager>();
			Add<ES_GUIManager>(script, g => {
				g._GUIBack = Prefab("_GUIBack", go => { Box(go); go.AddComponent<rinji>(); });
				g._GS = new GUIStyle();
			});
		}

		public static void stageEditor() {
			Camera();
			SE();
			EditorPopups();
			EditorParts();
			GameObject script = Obj("EditorScript");
			// Two page counts, 2 and 1; the left column below makes two Selection buttons,
			// numbered 1 and 2.
			Add<E_StatusManager>(script, e => e._MaxPages = new[] { 2, 1 });
			script.AddComponent<E_GUIManager>();
			GameObject ball = Obj("MainBall");
			ball.AddComponent<Renderer>();
			// The main ball is a 0.5 radius trigger circle that carries the same EditorPartsScript
			// as the parts, with _isPiyo set.
			Circle(ball, 0.5f, true);
			Add<EditorPartsScript>(ball, p => p._isPiyo = true);

			// the palette: page arrows at 1 and 7, parts at 2..6
			Transform under = Obj("Menu_Under").transform;
			// Slots 1 to 7 are children of Menu_Under; only the arrows at 1 and 7 get a collider,
			// with _isRight set only on 7 and _isLeft only on 1.
			for (int p = 1; p <= 7; p++) {
				GameObject slot = Obj("Under" + p, 0, 0, 0, under);
				bool arrow = p == 1 || p == 7;
				Add<EditorUnderMenu>(slot, u => { u._position = p; u._isBtn = arrow; u._isRight = p == 7; });
				if (arrow) {
					Box(slot);
					Add<EditorBackgroundAllow>(slot, a => { a._isUnderMenu = true; a._isLeft = p == 1; });
				}
			}

			// left column: back, undo, the two palettes
			GameObject back = LeftMenu("Back", 1);
			back.AddComponent<EditorBackAllow>();
			GameObject undo = LeftMenu("Undo", 2);
			undo.AddComponent<Renderer>();
			Add<EditorUndoRedo>(undo, u => u._isUndo = true);
			for (int sel = 1; sel <= 2; sel++)
				LeftMenu("Selection" + sel, sel + 2, l => { l._isObjects = true; l._selectionNum = sel; });

			// right column: save, temporary save, test play, reset, background, trash
			Add<TestCreatedStageScript>(RightMenu("Save", 1), t => t._isSaving = true);
			RightMenu("TempSave", 2).AddComponent<TestCreatedStageScript>();
			Add<TestCreatedStageScript>(RightMenu("TestPlay", 3), t => t._isTempSaving = true);
			RightMenu("Reset", 4).AddComponent<EditorBombScript>();
			// BackgroundSelect is not made by RightMenu and gets no collider, but takes slot 5 of
			// the same total of 6, between Reset at 4 and Trash at 6.
			Add<EditorBackground>(Obj("BackgroundSelect"), b => { b._positionNum = 5; b._TotalBtnNum = 6; });
			GameObject trash = RightMenu("Trash", 6);
			trash.tag = "CantCreateBall";
			trash.layer = 2;
			// RightMenu has already added the BoxCollider2D, so GetComponent finds it here and
			// turns it into a trigger.
			trash.GetComponent<BoxCollider2D>().isTrigger = true;
			// Kinematic, so gravity and collisions don't move the trash.
			Add<Rigidbody2D>(trash, r => r.isKinematic = true);

			foreach (string side in new[] { "Left", "Right", "Up", "Down" }) {
				GameObject frame = Obj("White" + side);
				frame.AddComponent<Renderer>();
				// Each of the four frame pieces sets exactly the one flag matching its side.
				Add<EditorWhiteScript>(frame, w => { w._isLeft = side == "Left"; w._isRight = side == "Right"; w._isUp = side == "Up"; w._isDown = side == "Down"; });
			}
		}

		// test play: "StageNum" at 90 or more takes G_StatusManager's editor branch; G_CreateTestStage builds Editor_PlayStage
		public static void EditorStage() {
			Camera();
			Obj("StageNum").transform.localScale = new Vector3(90, 1, 1);
			GameObject game = GameScript();
			game.AddComponent<G_CreateTestStage>();
			MakeBackGround();
			SE();
			SpecialEffects();
			// Six test-play floors, Floor1_1 to Floor2_3; only m sets the size, so Floor2_3 is 6
			// by 0.5, the same as Floor1_3.
			for (int k = 1; k <= 2; k++)
				for (int m = 1; m <= 3; m++)
					Resource("Floors/Floor" + k + "_" + m, go => Box(go, FloorSize(m).x, FloorSize(m).y).gameObject.layer = Layer("FloorAndWalls"));
			// Unlike the editor's Object101, whose circle is solid, the test-play checkpoint is a
			// trigger.
			Resource("Objects/Object101", go => Circle(Tagged(go, "CheckPoint"), 0.5f, true));
			Resource("Objects/Object102", go => Box(Tagged(go, "OjamaBlock", "OjamaBlock")));
			Transform[] balls = Balls();
			// CopyTo needs p._Ball to have room for all 10 entries Balls returns, starting at 0;
			// entries 6 to 9 are null.
			Resource("Objects/StartPosition", go => Add<StartPositionScript>(go, p => balls.CopyTo(p._Ball, 0)));
		}

		static GameObject LeftMenu(string name, int position, Action<EditorLeftMenu> set = null) {
			GameObject go = Obj(name);
			Box(go);
			// set runs last, after the position and the total of 4, so a caller's settings can
			// override either.
			Add<EditorLeftMenu>(go, l => { l._positionNum = position; l._TotalBtnNum = 4; if (set != null) set(l); });
			return go;
		}

		static GameObject RightMenu(string name, int position) {
			GameObject go = Obj(name);
			Box(go);
			Add<EditorRightMenu>(go, r => { r._positionNum = position; r._TotalBtnNum = 6; });
			return go;
		}

		// Popup/popup and its parts (PopUpScript): Yes 1, No 2, Cancel 3
		static void EditorPopups() {
			Resource("Popup/popup", go => go.AddComponent<PopUpScript>());
			Resource("Popup/popupHantoumei", go => go.AddComponent<PopUpHantoumei>());
			string[] answers = { "Yes", "No", "Cancel" };
			for (int lang = 0; lang < 2; lang++)
				for (int i = 0; i < 3; i++)
					Resource("Popup/Btn/PopUpBtn_" + answers[i] + lang, go => {
						go.transform.localScale = new Vector3(0.1f, 0.1f, 1);
						Box(go);
						Add<PopUpBtnScript>(go, b => b._BtnNum = i + 1);
					});
		}

		// floor k_m is 2m wide; the flag is 101, the block 102
		static Vector2 FloorSize(int m) { return new Vector2(2 * m, 0.5f); }

		// the editor's parts, the palette that makes them, the warnings, the background icons
		static void EditorParts() {
			// Floor kinds are 10*(k-1)+m: 1, 2, 3 for k=1 and 11, 12, 13 for k=2, all under 100,
			// so EditorPart marks them as floors; palette entry 1_2_3 spawns Floor2_3, kind 13.
			for (int k = 1; k <= 2; k++)
				for (int m = 1; m <= 3; m++) {
					Transform floor = EditorPart("Editor/Floor/Floor" + k + "_" + m, 10 * (k - 1) + m, go => {
						Box(go, FloorSize(m).x, FloorSize(m).y);
						go.layer = LayerMask.NameToLayer("FloorAndWalls");
					});
					Palette("1_" + k + "_" + m, floor, p => p._isFloor = true);
				}
			Transform flag = EditorPart("Editor/Objects/Object101", 101, go => { Circle(go); go.tag = "CheckPoint"; });
			Palette("2_1_1", flag, p => p._isFlag = true);
			Transform block = EditorPart("Editor/Objects/Object102", 102, go => {
				Box(go);
				go.tag = "OjamaBlock";
				go.layer = LayerMask.NameToLayer("OjamaBlock");
				// The four corners trace the 1 by 1 box counterclockwise from the bottom left.
				go.GetComponent<EditorPartsScript>()._SquareR = new[] { new Vector2(-0.5f, -0.5f), new Vector2(0.5f, -0.5f), new Vector2(0.5f, 0.5f), new Vector2(-0.5f, 0.5f) };
			});
			Palette("2_1_2", block, p => p._isObject = true);

			for (int lang = 0; lang < 2; lang++)
				for (int n = 1; n <= 6; n++)
					Resource("Editor/Keikoku/keikoku" + n + "_" + lang, go => { go.AddComponent<Rigidbody2D>(); Add<keikokuScript>(go, k => k._isInEditor = true); });
			for (int b = 0; b < 4; b++)
				Resource("Editor/Background/BackgroundIcon" + b, go => {
					// Each background icon gets a left and a right arrow child, 0.4 either side of
					// its centre, each with a 0.3 by 0.3 box.
					foreach (bool left in new[] { true, false }) {
						GameObject arrow = Obj(left ? "Left" : "Right", left ? -0.4f : 0.4f, 0, 0, go.transform);
						Box(arrow, 0.3f, 0.3f);
						Add<EditorBackgroundAllow>(arrow, a => { a._isBackGround = true; a._isLeft = left; });
					}
				});
		}

		// stored below the field, where the palette is: a part placed from there follows the pointer
		static Transform EditorPart(string path, int kind, Action<GameObject> build) {
			Resource(path, go => {
				go.transform.position = new Vector3(0, -8, 0);
				// The flags come from kind alone: under 100 is a floor, 101 the flag, above 101 an
				// object, and exactly 100 sets none; _FloorKind keeps the raw kind.
				Add<EditorPartsScript>(go, p => { p._FloorKind = kind; p._isFloor = kind < 100; p._isFlag = kind == 101; p._isObject = kind > 101; });
				// build runs after EditorPartsScript is added, so a build step can reach that
				// component, as Object102's does.
				build(go);
			});
			// Returns the prefab that Resource has just stored under path, so the caller can hand
			// it to a palette entry.
			return (Transform)Engine.Prefabs[path];
		}

		static void Palette(string name, Transform part, Action<EditorPartsParentScript> kind) {
			Resource("Editor/Menu/Under/" + name, go => {
				Box(go);
				// The entry keeps the part in _Object; kind then sets the flag saying which sort
				// of part it spawns.
				Add<EditorPartsParentScript>(go, p => { p._Object = part; kind(p); });
			});
		}
	}
}
