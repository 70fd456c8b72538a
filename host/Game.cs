/*
 * Builds the normal stage scene and the parts EditorStage reuses: the GameScript object with its
 * managers, the result boards, the balls, the backgrounds and the stage layouts. Stages registers
 * each path World<w>/stage<w>_<s> as a prefab, all built by one Layout, which adds a guide to the
 * first nine stages of world 0. Most pieces are prefabs handed to the managers' fields, and Art
 * fills the remaining art fields with placeholders.
 */
using UnityEngine;

namespace GameHost {
	// stage: the normal and tutorial stages (shared/scenes/game.md). The helpers are shared with EditorStage.
	public static partial class Scenes {
		public static void stage() {
			Camera();
			GameScript();
			MakeBackGround();
			SE();
			SpecialEffects();
			Stages();
			Popups();
		}

		static int Layer(string name) { return LayerMask.NameToLayer(name); }

		static GameObject Tagged(GameObject go, string tag, string layer = null) {
			go.tag = tag;
			// With no layer name the layer is left alone; go is returned so the call can be
			// chained into Circle or Box.
			if (layer != null) go.layer = Layer(layer);
			return go;
		}

		// "GameScript": G_GUIManager before G_StatusManager, then the stage, drawing, missions and taps
		static GameObject GameScript() {
			GameObject game = Obj("GameScript");
			Add<G_GUIManager>(game, g => GUIPrefabs(g));
			Add<G_StatusManager>(game, s => {
				// The penalties are set as negative values: a placed block or stone costs 10, a
				// deleted block 50, a fallen block 100 and each second 1.
				s._BlockMinus = -10; s._StoneMinus = -10; s._DeletedBlockMinus = -50; s._FallenBlockMinus = -100; s._SecondMinus = -1;
				// The four boards differ in three settings: board 1 has scores and Next and
				// returns to stage select; board 2 returns to the editor with neither; board 3
				// keeps Next without scores; board 4 has neither and returns to stage select.
				s._ResultBoard = ResultBoard("ResultBoard", "_isStageSelect", true, true);
				s._ResultBoard2 = ResultBoard("ResultBoard2", "_isEditor", false, false);
				s._ResultBoard3 = ResultBoard("ResultBoard3", "_isStageSelect", false, true);
				s._ResultBoard4 = ResultBoard("ResultBoard4", "_isStageSelect", false, false);
				// The result floor is a kinematic 40 by 1 trigger, with _isBall cleared on its
				// PiyoFloor.
				s._ResultFloor = Prefab("ResultFloor", go => {
					Add<PiyoFloor>(go, p => p._isBall = false);
					Add<Rigidbody2D>(go, r => r.isKinematic = true);
					Box(go, 40, 1, true);
				});
			});
			game.AddComponent<G_CreateStage>();
			// Besides clips and particle systems, Art gives placeholders to the Transform fields
			// MadeObject_7 and MakingCircleCharge.
			Art(Add<MakeObjectScript>(game, m => MakePrefabs(m)), "MadeObject_7", "MakingCircleCharge");
			game.AddComponent<MissionScores>();
			game.AddComponent<G_TapManager>();
			return game;
		}

		static Transform Button<T>(string name, System.Action<T> set = null) where T : Component {
			// Every button prefab is on the Buttons layer with a 1 by 1 box, added after the
			// component so set runs first.
			return Prefab(name, go => { go.layer = Layer("Buttons"); Add<T>(go, set); Box(go); });
		}

		static Transform Warning(string name) {
			return Prefab(name, go => { go.AddComponent<keikokuScript>(); go.AddComponent<Rigidbody2D>(); });
		}

		static void GUIPrefabs(G_GUIManager g) {
			// Only slot 0 of each button and warning array is set here.
			g._GUIRetry[0] = Button<Btn_Restart>("Retry");
			g._GUIStageSelect[0] = Button<Btn_StageSelect>("StageSelect", b => b._isStageSelect = true);
			g._GUIStageEditor[0] = Button<Btn_StageSelect>("StageEditor", b => b._isEditor = true);
			g._GUIRight = Button<LeftSideMenuScript>("Right");
			g._GUIBombButton = Button<BombButtonScript>("BombButton");
			g._GUIBomb = Prefab("Bomb", go => {
				go.tag = "CreatedBlocks";
				go.AddComponent<Rigidbody2D>();
				Circle(go, 0.5f, true);
			});
			g._GUIAllow = Prefab("Allow", go => go.AddComponent<BallAllowScript>());
			g._GUIKeikoku1[0] = Warning("Keikoku1");
			g._GUIKeikoku2[0] = Warning("Keikoku2");
			g._GUIKeikoku3[0] = Warning("Keikoku3");
			g._Explosion = Prefab("Explosion", go => {
				go.AddComponent<Explosion>();
				Circle(go, 0.5f, true);
				Add<Rigidbody2D>(go, r => r.isKinematic = true);
			});
			g._KeikokuAlphaInterval = 0.016f;
			Art(g, "_GUIScore", "_GUILeft", "_CountTimer");
		}

		static void MakePrefabs(MakeObjectScript m) {
			// Objects 1 and 2 carry ObjectScript_OB; 5 and 6 are tagged CreatedBlocks on layer
			// BeforeJudge, 3 and 8 on layer CreatedBlocks; none of these colliders is a trigger.
			m.MadeObject_1 = Prefab("MadeObject_1", go => { Circle(go); go.AddComponent<ObjectScript_OB>(); });
			m.MadeObject_2 = Prefab("MadeObject_2", go => { Box(go); go.AddComponent<ObjectScript_OB>(); });
			m.MadeObject_5 = Prefab("MadeObject_5", go => Box(Tagged(go, "CreatedBlocks", "BeforeJudge")));
			m.MadeObject_6 = Prefab("MadeObject_6", go => Circle(Tagged(go, "CreatedBlocks", "BeforeJudge")));
			m.MadeObject_3 = Prefab("MadeObject_3", go => Circle(Tagged(go, "CreatedBlocks", "CreatedBlocks")));
			m.MadeObject_8 = Prefab("MadeObject_8", go => Circle(Tagged(go, "CreatedBlocks", "CreatedBlocks")));
			m.MadeObject_kiseki = Art("MadeObject_kiseki");
			m.MadeObject_kisekiC = Art("MadeObject_kisekiC");
			m.MinusScores = MinusScores();
		}

		static Transform MinusScores() {
			return Prefab("MinusScores", go => Art(go.AddComponent<MinusScoreScript>(), "_Minus", "_Plus"));
		}

		// the balls of StartPositionScript._Ball, one a BallNum
		static Transform[] Balls() {
			// One sand prefab is shared by all six balls through _sajinA.
			Transform sand = Prefab("sand", go => { go.AddComponent<sandScript>(); go.AddComponent<Rigidbody2D>(); });
			// Ten slots, of which the loop fills 0 to 5 with Ball1 to Ball6; slots 6 to 9 stay
			// null.
			Transform[] balls = new Transform[10];
			for (int i = 0; i < 6; i++)
				balls[i] = Prefab("Ball" + (i + 1), go => {
					Tagged(go, "MainBalls", "MainBalls");
					go.AddComponent<Rigidbody2D>();
					Circle(go);
					Art(Add<BallScript>(go, b => b._sajinA = sand));
					// Each ball gets a child Ball2 with a trigger circle on layer MainBalls2,
					// beside its own solid circle on MainBalls.
					Circle(Obj("Ball2", 0, 0, 0, go.transform), 0.5f, true).gameObject.layer = Layer("MainBalls2");
				});
			return balls;
		}

		// the result board: score, best three, rank, stage number, chick, jewel ring, Next, Retry and the select button
		static Transform ResultBoard(string name, string select, bool scores, bool next) {
			return Prefab(name, go => {
				Transform t = go.transform;
				Add<kekkaGamen>(go, k => k._hantoumei = Prefab("ResultHantoumei", h => h.AddComponent<ResultHantoumei>()));
				Art(go.GetComponent<kekkaGamen>());
				if (scores) {
					string[] names = { "Score", "Best1", "Best2", "Best3" };
					for (int i = 0; i < 4; i++) {
						// Score, Best1, Best2 and Best3 take kinds 7 to 10, 5 digits each, at y 3,
						// 1.5, 0 and -1.5.
						int kind = 7 + i;
						Art(Add<SuuchiSetting>(Obj(names[i], 0, 3 - 1.5f * i, 0, t), s => { s.kindOfBlock = kind; s.keta = 5; }));
					}
					// WorldNum gets a placeholder for each digit from 0 to 10 and for the hyphen.
					Art(Obj("StageNo", 0, 5, 0, t).AddComponent<WorldNum>(), "num_0", "num_1", "num_2", "num_3", "num_4", "num_5",
						"num_6", "num_7", "num_8", "num_9", "num_10", "num_hyphen");
					Add<JuwelPositionScript>(Obj("JuwelPosition", 4, 3, 0, t), j => j._GUIJuwel = Art("_GUIJuwel"));
				}
				// The rank display is kind 15, at (4, 0), on every board.
				Art(Add<SuuchiSetting>(Obj("Rank", 4, 0, 0, t), s => s.kindOfBlock = 15));
				Transform piyo = Prefab("Piyo", p => {
					p.AddComponent<PiyoFloor>();
					p.AddComponent<Rigidbody2D>();
					Circle(p, 0.5f, true);
				});
				// Every slot of _PiyoRank gets the same chick prefab, whatever the array's length.
				Add<PiyoPosition>(Obj("Piyo", -4, 0, 0, t), p => { for (int i = 0; i < p._PiyoRank.Length; i++) p._PiyoRank[i] = piyo; });
				// Next, Retry and the select button share one row at y -5 and z -1; Next is the
				// only one made conditionally.
				if (next) Box(Obj("Next", 4, -5, -1, t).AddComponent<Btn_Next>().gameObject);
				Box(Obj("Retry", 0, -5, -1, t).AddComponent<Btn_Restart>().gameObject);
				// select names the Btn_StageSelect field set to true, _isStageSelect or _isEditor.
				Box(Add<Btn_StageSelect>(Obj("Select", -4, -5, -1, t), b => typeof(Btn_StageSelect).GetField(select).SetValue(b, true)).gameObject);
			});
		}

		static void MakeBackGround() {
			Transform bg = Prefab("BG", go => Add<BackGroundScript>(go, b => b._BGM = Art("_BGM")));
			// All six background slots get the same prefab.
			Add<MakeBackGroundScript>(Obj("MakeBackGround"), m => { for (int i = 0; i < 6; i++) m._backGround[i] = bg; });
		}

		static void SpecialEffects() {
			Art(Obj("SpecialEffects").AddComponent<SpecialEffectsHelper>());
		}

		// one plain layout for every stage path; the tutorial stages add their guide
		static void Stages() {
			// One set of balls is made once and shared by all 50 stage layouts.
			Transform[] balls = Balls();
			for (int w = 0; w <= 4; w++)
				for (int s = 1; s <= 10; s++) {
					// world and number are fresh locals for each iteration, so each layout's
					// lambda keeps its own values.
					int world = w, number = s;
					Resource("World" + w + "/stage" + w + "_" + s, go => Layout(go, balls, world, number));
				}
		}

		static void Layout(GameObject root, Transform[] balls, int world, int number) {
			Transform t = root.transform;
			root.AddComponent<StageObjectScript>();
			// Each layout is the same: start at (-6, 1), a 16 wide floor at y -3, two checkpoints,
			// a jewel, a bomb item and a breakable box.
			Add<StartPositionScript>(Obj("StartPosition", -6, 1, 0, t), p => balls.CopyTo(p._Ball, 0));
			Box(Obj("Floor", 0, -3, 0, t), 16, 1).gameObject.layer = Layer("FloorAndWalls");
			Circle(Tagged(Obj("CheckPoint1", 3, -2, 0, t), "CheckPoint"), 0.5f, true);
			Circle(Tagged(Obj("CheckPoint2", 6, -2, 0, t), "CheckPoint"), 0.5f, true);
			GameObject jewel = Tagged(Obj("Jewel", 0, -2, 0, t), "PointObject");
			Circle(jewel, 0.5f, true);
			Art(Add<PointObjectScript>(jewel, p => p.MinusScores = MinusScores()));
			GameObject bomb = Obj("BombItem", -3, -2, 0, t);
			Circle(bomb, 0.5f, true);
			Add<BombObjectScript>(bomb, b => b.MinusScores = MinusScores());
			GameObject box = Tagged(Obj("BreakableBox", 6, 4, 0, t), "OjamaBlock", "OjamaBlock");
			Box(box);
			Add<BreakableBoxScript>(box, b => {
				Transform piece = Prefab("Hahen", p => { p.AddComponent<BreakPieceScript>(); p.AddComponent<Rigidbody2D>(); });
				// All five fragment fields share one prefab.
				b._Hahen1 = b._Hahen2 = b._Hahen3 = b._Hahen4 = b._Hahen5 = piece;
			});
			// Only world 0 stages 1 to 9 get a guide: 1 to 3 guide1, 4 to 6 guide2, 7 to 9 guide3;
			// e.g. stage0_5 takes guide2.
			if (world != 0 || number > 9) return;
			GameObject guide = Obj("guide", 0, 0, 0, t);
			if (number <= 3) Art(guide.AddComponent<guide1>(), "_pGuideLine", "_pAllow");
			else if (number <= 6) Art(Add<guide2>(guide, g => { g._pCircleCharge[0] = Particles("_pCircleCharge0"); g._pCircleCharge[1] = Particles("_pCircleCharge1"); }), "_pGuideLine", "_pAllow", "_pStoneBall");
			else Art(Add<guide3>(guide, g => g._pBomb = Prefab("_pBomb", b => b.AddComponent<Rigidbody2D>())), "_pAllow");
		}

		// the tutorial popups
		static void Popups() {
			Resource("Popup/popup", go => go.AddComponent<PopUpScript>());
			Resource("Popup/popupHantoumei", go => go.AddComponent<PopUpHantoumei>());
			// The stage's popup has a single OK button, numbered 1.
			Resource("Popup/Btn/PopUpBtn_OK", go => { Add<PopUpBtnScript>(go, b => b._BtnNum = 1); Box(go); });
		}
	}
}
