/*
 * Plays the stage scene through a Host fed text commands (wait, press, moveto, release, move,
 * click) and checks G_StatusManager counters, sounds in the event log and PlayerPrefs keys. Stage
 * makes a fresh host and a StageNum object whose scale carries the world and stage, so each test
 * starts its own game. Draw and ReachCheckPoints turn strokes and ball moves into command lists.
 * Play.Events returns only lines logged since its previous call, so a bare Play.Events() call
 * drops older sounds before the step being checked.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using GameHost;
using UnityEngine;
using Xunit;

namespace Tests {
	public class GameTests {
		// a stage (world, stage) as stage select starts it; the ball has grown after 15 frames
		static Host Stage(int world = 1, int stage = 1) {
			Host host = Play.Start("stage");
			// StageNum is made before any frame runs, so the scene's Starts on the first frame
			// find it; x holds the world and y the stage, the same (1,1,1) scale SelectTests sees
			// after choosing stage 1 of world 1.
			new GameObject("StageNum").transform.localScale = new Vector3(world, stage, 1);
			host.Do("wait 15");
			return host;
		}

		static G_StatusManager Status() { return Play.Find("GameScript").GetComponent<G_StatusManager>(); }

		// a stroke drawn slowly through the points, 0.25 a frame
		static void Draw(Host host, params float[] xy) {
			List<string> c = new List<string> { P("press", xy[0], xy[1]) };
			// xy must hold x,y pairs; each pair after the first ends a segment that starts at the
			// pair before it.
			for (int i = 2; i < xy.Length; i += 2) {
				Vector2 a = new Vector2(xy[i - 2], xy[i - 1]), b = new Vector2(xy[i], xy[i + 1]);
				// Segments are cut into steps of about 0.25: (-3,1) to (1,1) is 4 long, so n = 16
				// and the last moveto lands exactly on (1,1); a zero-length segment gives n = 0
				// and adds nothing.
				int n = Mathf.RoundToInt((b - a).magnitude / 0.25f);
				for (int k = 1; k <= n; k++) c.Add(P("moveto", a.x + (b.x - a.x) * k / n, a.y + (b.y - a.y) * k / n));
			}
			c.Add("release");
			// The extra frame lets the game act on the release before the caller checks the
			// result.
			c.Add("wait 1");
			host.Do(c.ToArray());
		}

		static string P(string command, float x, float y) {
			// InvariantCulture writes 0.25 with a dot even where the machine's culture uses a
			// comma.
			return string.Format(CultureInfo.InvariantCulture, "{0} {1} {2}", command, x, y);
		}

		static void ReachCheckPoints(Host host) {
			// Two frames at (3,-2) and two at (6,-2); the tests take this as clearing the stage,
			// after which the clear sounds play and _FinalScore is set.
			host.Do("move MainBall 3 -2", "wait 2", "move MainBall 6 -2", "wait 2");
		}

		[Fact]
		public void DrawnBlocksAndTheBallReachingTheCheckPointsClearTheStage() {
			Host host = Stage();
			Transform ball = Play.Find("MainBall").transform;
			Assert.Equal(new Vector3(-6, 1, 0), ball.position);
			Assert.Equal(Vector3.one, ball.localScale);
			Draw(host, -3, 1, 1, 1);
			string[] events = Play.Events();
			// Sounds 9 and 1 are _acStartStage and _acDecide in Play.SE.
			Assert.True(events.Played(9) && events.Played(1));
			Assert.Equal(1, Status()._LineBlockNum);
			// Moving the ball to (0,-2) plays _acJuwel (sound 3) and adds 100 to
			// _PointObjectScore.
			host.Do("move MainBall 0 -2", "wait 2");
			Assert.True(Play.Events().Played(3));
			Assert.Equal(100, Status()._PointObjectScore);
			ReachCheckPoints(host);
			events = Play.Events();
			Assert.True(events.Played(10) && events.Played(6));
			int score = Status()._FinalScore;
			// The score falls with elapsed time, so only a 100-wide range is checked; ScoreTests
			// traces one line block at 100 seconds to 9890.
			Assert.InRange(score, 9990, 10090);
			Assert.Equal(4, PlayerPrefs.GetInt("stage1_1_rank"));
			// After a first clear the new score heads the best three, with 9500 and 8500 below it.
			Assert.Equal(new[] { score, 9500, 8500 }, Best(1, 1));
			foreach (string key in new[] { "ClearStages", "stage1_1_juwel", "stage1_1_times", "Record_Play", "Record_Blocks", "Record_Ball1" })
				Assert.Equal(1, PlayerPrefs.GetInt(key));

			// The result board is moved on screen so its children can be counted and its button at
			// (2.6,-3.25) clicked; the 70 frames let the next stage come up.
			host.Do("move KekkaDisplay 0 0", "wait 20");
			Transform board = Play.Find("KekkaDisplay").transform;
			Assert.Equal(5, board.Find("Score").childCount);
			Assert.Equal(1, board.Find("Rank").childCount);
			host.Do("click 2.6 -3.25", "wait 70");
			Assert.True(Play.Events().Played(7));
			// _StageNum 2, StageObjects back at the origin and a MainBall show stage 2 began in
			// the same scene.
			Assert.Equal(2, Status()._StageNum);
			Assert.Equal(Vector3.zero, Play.Find("StageObjects").transform.position);
			Assert.NotNull(Play.Find("MainBall"));
		}

		/// <summary>
		/// Best-score slots stage{w}_{s}_0 to _2, best first.
		/// </summary>
		static int[] Best(int w, int s) {
			return Enumerable.Range(0, 3).Select(i => PlayerPrefs.GetInt("stage" + w + "_" + s + "_" + i)).ToArray();
		}

		[Fact]
		public void ARetriedClearRanksBelowTheFirstAndTheBestThreeStayInOrder() {
			Host host = Stage();
			ReachCheckPoints(host);
			int first = Status()._FinalScore;
			// The click at (0,-3.25) on the result board restarts the stage with the timer back at
			// 0.
			host.Do("move KekkaDisplay 0 0", "wait 20", "click 0 -3.25", "wait 2");
			Assert.Equal(0, Status()._TimerSecond);
			host.Do("wait 600");
			ReachCheckPoints(host);
			int second = Status()._FinalScore;
			Assert.InRange(first - second, 110, 130);
			// _Junni is the retry's place among the best three, which stay sorted: first, second,
			// then 9500.
			Assert.Equal(2, Status()._Junni);
			Assert.Equal(new[] { first, second, 9500 }, Best(1, 1));
			Assert.Equal(2, PlayerPrefs.GetInt("stage1_1_times"));
		}

		[Fact]
		public void ClearingAWorldsLastStageRaisesItsEvents() {
			Host host = Play.Start("stage");
			new GameObject("StageNum").transform.localScale = new Vector3(1, 10, 1);
			// Set after Start but before the first wait, so the scene reads these: stages 1 to 9
			// ranked 4 with a juwel, making stage 10's clear bring ClearStages to 10.
			for (int s = 1; s <= 9; s++) { PlayerPrefs.SetInt("stage1_" + s + "_rank", 4); PlayerPrefs.SetInt("stage1_" + s + "_juwel", 1); }
			host.Do("wait 15", "move MainBall 0 -2", "wait 2");
			ReachCheckPoints(host);
			Assert.Equal(10, PlayerPrefs.GetInt("ClearStages"));
			Assert.Equal(1, PlayerPrefs.GetInt("Event_World_1"));
			Assert.Equal(1, PlayerPrefs.GetInt("Event_Ball_3"));
		}

		[Fact]
		public void ATutorialStageStartsFromItsPopupAndSavesNothing() {
			// World 0 is the tutorial: no ball exists until the popup's button at (4.44,-5.92) is
			// clicked.
			Host host = Stage(0, 1);
			host.Do("wait 30");
			Assert.Null(Play.Find("MainBall"));
			host.Do("click 4.44 -5.92", "wait 20");
			Assert.True(Play.Events().Played(1));
			Assert.NotNull(Play.Find("MainBall"));
			Assert.Equal(5, Play.Find("guide").transform.childCount);
			ReachCheckPoints(host);
			Assert.NotNull(Play.Find("KekkaDisplay").transform.Find("Next"));
			// PlayerPrefs.Lines lists every stored key as name, type and value; BallNum alone
			// shows the tutorial clear stored no score, rank or record.
			Assert.Equal(new[] { "BallNum\ti\t1" }, PlayerPrefs.Lines());

			// Tutorial 9 clears with no Next child on its result board, unlike tutorial 1.
			host = Stage(0, 9);
			host.Do("wait 30", "click 4.44 -5.92", "wait 20");
			ReachCheckPoints(host);
			Assert.Null(Play.Find("KekkaDisplay").transform.Find("Next"));
		}

		[Fact]
		public void StrokesMakeLineStoneAndCircleBlocksAFlickCutsAndTheFloorRefuses() {
			Host host = Stage();
			G_StatusManager gsm = Status();
			Draw(host, -3, 1, 1, 1);
			Transform line = Play.Find("Parent0").transform;
			Assert.Equal(new Vector3(1, 1, 0), line.GetChild(line.childCount - 1).position);

			// A closed path round the square (3,1)-(5,3), ending near its start, becomes a stone
			// block whose polygon keeps the corners (5,1) and (5,3).
			Draw(host, 3, 1, 5, 1, 5, 3, 3, 3, 3, 1.5f);
			Assert.Equal(1, gsm._StoneBlockNum);
			Vector2[] stone = Play.Find("Polygon").GetComponent<PolygonCollider2D>().points;
			Assert.Contains(new Vector2(5, 1), stone);
			Assert.Contains(new Vector2(5, 3), stone);

			// Holding still at (0,5) for 60 frames makes a circle block.
			host.Do("press 0 5", "wait 60", "release", "wait 1");
			Assert.Equal(1, gsm._CircleBlockNum);

			Play.Events();
			// A fast stroke down across the line at y 1 cuts it: _acSetsudan plays,
			// _DeletedBlockNum counts it and Parent0 is removed.
			host.Do("press -1 4", "moveto -1 2.5", "moveto -1 -0.5", "release", "wait 1");
			Assert.True(Play.Events().Played(4));
			Assert.Equal(1, gsm._DeletedBlockNum);
			Assert.Null(Play.Find("Parent0"));

			// A stroke from (-5,-1.6) down into the floor is refused: _acCancel plays, a Keikoku1
			// clone appears and every count stays at 1.
			host.Do("press -5 -1.6", "moveto -5 -2", "moveto -5 -2.4", "moveto -5 -2.8", "moveto -5 -3.2", "moveto -5 -3.6",
				"moveto -5 -4", "moveto -5 -4.4", "moveto -5 -4.8", "release", "wait 1");
			Assert.True(Play.Events().Played(2));
			Assert.NotNull(Play.Find("Keikoku1(Clone)"));
			Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { gsm._LineBlockNum, gsm._StoneBlockNum, gsm._CircleBlockNum, gsm._DeletedBlockNum });
		}

		[Fact]
		public void AClosedStrokeCutShortByTheLimitOfPiecesStillMakesAStoneBlock() {
			Host host = Stage();
			// a comb 32 steps wide and 4 high with eight slots 3 deep, from its top left corner, a step of 1.01 (5 pieces) a frame;
			// the 600th piece falls in the last step, which the limit cuts short near the corner
			List<string> c = new List<string> { P("press", -16.16f, 9.04f) };
			// x,y count steps from the comb's bottom left; y starts at 4 so the press is its top
			// left, and each step maps to 1.01 units from x -16.16 and y 5.
			int x = 0, y = 4;
			System.Action<int, int, int> go = (dx, dy, n) => {
				for (int k = 0; k < n; k++) { x += dx; y += dy; c.Add(P("moveto", -16.16f + 1.01f * x, 5 + 1.01f * y)); }
			};
			// Each tooth takes 9 steps, 72 for eight, and the rim adds 8 + 4 + 32 + 4 = 48: 120
			// steps of 5 pieces give the 600.
			for (int s = 0; s < 8; s++) { go(1, 0, 2); go(0, -1, 3); go(1, 0, 1); go(0, 1, 3); }
			go(1, 0, 8); go(0, -1, 4); go(-1, 0, 32); go(0, 1, 4);
			c.Add("release");
			c.Add("wait 1");
			host.Do(c.ToArray());
			// No exception line may be logged while the capped stroke is closed.
			Assert.DoesNotContain(Play.Events(), e => e.StartsWith("exception"));
			Assert.Equal(1, Status()._StoneBlockNum);
		}

		[Fact]
		public void ABombIsRefusedOnTheFloorAndExplodesClearOfIt() {
			Host host = Stage();
			// Moving the ball to (-3,-2) picks up one bomb.
			host.Do("move MainBall -3 -2", "wait 2");
			Assert.Equal(1, Status()._BombNum);
			// Dragged from (-15.78,8) and released on the floor at (0,-3), the bomb is refused: a
			// Keikoku1 clone shows, _BombNum stays 1 and the button remains.
			host.Do("press -15.78 8", "moveto -5 0", "moveto 0 -3", "release", "wait 1");
			Assert.NotNull(Play.Find("Keikoku1(Clone)"));
			Assert.Equal(1, Status()._BombNum);
			Assert.NotNull(Play.Find("BombButton(Clone)"));

			// Released at (4,2), clear of the floor, the bomb is used; 155 frames later _acBomb
			// plays and BreakableBox is gone.
			host.Do("press -15.78 8", "moveto -5 4", "moveto 4 2", "release", "wait 1");
			Assert.Equal(0, Status()._BombNum);
			Assert.NotNull(Play.Find("Bomb(Clone)"));
			Play.Events();
			host.Do("wait 155");
			Assert.True(Play.Events().Played(5));
			Assert.Null(Play.Find("BreakableBox"));
		}

		[Fact]
		public void AFallenBallRestartsTheStage() {
			Host host = Stage();
			Draw(host, -3, 1, 1, 1);
			// Dropping the ball to y -25 counts a fall, keeps Record_Blocks at 1, empties the line
			// blocks and puts the ball back at (-6,1) with no MadeObject_5 clone left.
			host.Do("move MainBall 0 -25", "wait 15");
			Assert.Equal(1, PlayerPrefs.GetInt("Record_Fallen"));
			Assert.Equal(1, PlayerPrefs.GetInt("Record_Blocks"));
			Assert.Equal(0, Status()._LineBlockNum);
			Assert.Equal(new Vector3(-6, 1, 0), Play.Find("MainBall").transform.position);
			Assert.Null(Play.Find("MadeObject_5(Clone)"));
		}
	}
}
