/*
 * Clicks through the stage select and ball select scenes and reads back StageNum, bar buttons,
 * record board digits and PlayerPrefs. The tests cover choosing a stage, what cleared stages open,
 * the tutorial bar, the record board, a one-time world event and picking a ball. Each test starts
 * its own host, and prefs set before its first wait are the ones the scene reads.
 */
using System.Linq;
using GameHost;
using UnityEngine;
using Xunit;

namespace Tests {
	// Points on screen (vx = 17.78): world buttons at (0, -2); the open bar's stage buttons at
	// y 5.56, x -8.89 + 4.44 i; world arrows at (±15.78, -2); bar arrows at (±12.44, 5.56);
	// GUI buttons: ball (-16.11, -8.33), record (-12.78, -8.33), tutorial (-16.11, -5), back (-16.11, 8.33).
	// The scene's Starts run on the first frame, so prefs set right after Play.Start are what they read.
	public class SelectTests {
		[Fact]
		public void AChosenStageStartsTheGameWithItsNumber() {
			Host host = Play.Start("StageSelect");
			// The world button opens world 1's bar with _acDecide.
			host.Do("wait 3", "click 0 -2");
			Assert.True(Play.Events().Played(1));
			// Stage 2 is locked on fresh prefs, so _acSelectStage does not play; stage 1 then
			// loads the stage level.
			host.Do("wait 40", "click -4.44 5.56", "wait 2");
			Assert.False(Play.Events().Played(7));
			host.Do("click -8.89 5.56");
			string[] e = Play.Events();
			Assert.True(e.Played(7));
			Assert.Contains("level stage", e);
			Assert.Equal(new Vector3(1, 1, 1), Play.Find("StageNum").transform.localScale);
		}

		static string[] BarButtons() {
			// The bar's children in order, one per stage slot.
			return Play.Find("Bar_NumParent").transform.Cast<Transform>().Select(t => t.name).ToArray();
		}

		[Fact]
		public void ClearedStagesOpenWorldsAndStages() {
			Host host = Play.Start("StageSelect");
			PlayerPrefs.SetInt("ClearStages", 12);
			PlayerPrefs.SetInt("stage1_1_rank", 4);
			PlayerPrefs.SetInt("stage1_1_juwel", 1);
			// Dragging left from (5,-2) to (-12,-2) moves to world 2, saved as WorldSelectedLast.
			host.Do("wait 3", "drag 5 -2 -12 -2", "wait 60");
			Assert.Equal(2, PlayerPrefs.GetInt("WorldSelectedLast"));
			host.Do("click 0 -2", "wait 40");
			// With ClearStages 12 the first three buttons of world 2's bar are open and the rest
			// are Lock clones.
			Assert.Equal(new[] { "Button1(Clone)", "Button2(Clone)", "Button3(Clone)" }, BarButtons().Take(3));
			Assert.All(BarButtons().Skip(3), n => Assert.Equal("Lock(Clone)", n));

			// (0,-5) closes the bar and the left world arrow goes back to world 1.
			host.Do("click 0 -5", "wait 35", "click -15.78 -2", "wait 40");
			Assert.Equal(1, PlayerPrefs.GetInt("WorldSelectedLast"));
			host.Do("click 0 -2", "wait 40");
			// Stage 1_1 with rank 4 and a juwel shows _Rank3 and _Juwel children.
			Assert.Equal(new[] { "_Rank3(Clone)", "_Juwel(Clone)" }, Play.Find("Button1(Clone)").transform.Cast<Transform>().Select(t => t.name));
			// The right bar arrow pages to Button6 onward, hiding Button1 by alpha 0; the left
			// arrow pages back.
			host.Do("click 12.44 5.56", "wait 25");
			Assert.Equal(1, Play.Find("Button6(Clone)").renderer.material.color.a);
			Assert.Equal(0, Play.Find("Button1(Clone)").renderer.material.color.a);
			host.Do("click -12.44 5.56", "wait 25");
			Assert.Equal(1, Play.Find("Button1(Clone)").renderer.material.color.a);
		}

		[Fact]
		public void TheTutorialBarIsWorldZeroAndClosingItRestoresTheWorld() {
			Host host = Play.Start("StageSelect");
			host.Do("wait 3", "click -16.11 -5", "wait 40");
			Assert.Equal(0, PlayerPrefs.GetInt("WorldSelectedLast"));
			Assert.Equal(9, BarButtons().Count(n => n.StartsWith("Tutorial")));
			Play.Events();
			// Closing the tutorial bar plays _acCancel and restores world 1.
			host.Do("click 0 -5", "wait 35");
			Assert.True(Play.Events().Played(2));
			Assert.Equal(1, PlayerPrefs.GetInt("WorldSelectedLast"));
			// The tutorial bar's click at (-2.22,5.56) starts tutorial 2, stored as StageNum
			// (0,2,1).
			host.Do("click -16.11 -5", "wait 40", "click -2.22 5.56");
			Assert.Contains("level stage", Play.Events());
			Assert.Equal(new Vector3(0, 2, 1), Play.Find("StageNum").transform.localScale);
		}

		// a record line's digits, most significant first
		static string Line(string name) {
			// Children are reversed for most significant first; _Nums11 becomes a dash and other
			// names keep what lies between the 5-character prefix and 7-character suffix, e.g.
			// _Nums3(Clone) gives 3.
			return string.Concat(Play.Find(name).transform.Cast<Transform>().Reverse().Select(t => t.name == "_Nums11(Clone)" ? "-" : t.name.Substring(5, t.name.Length - 12)));
		}

		[Fact]
		public void TheRecordBoardShowsTheSavedRecords() {
			Host host = Play.Start("StageSelect");
			PlayerPrefs.SetInt("Record_Play", 123);
			PlayerPrefs.SetInt("Record_Blocks", 100500);
			PlayerPrefs.SetInt("stage1_1_rank", 4);
			PlayerPrefs.SetInt("stage2_3_rank", 3);
			PlayerPrefs.SetInt("stage2_3_juwel", 1);
			PlayerPrefs.SetInt("stage2_10_times", 7);
			PlayerPrefs.SetInt("Record_Ball3", 2);
			host.Do("wait 3", "click -12.78 -8.33", "wait 35");
			Assert.True(Play.Events().Played(1));
			Assert.True(Play.Find("RecordBoard").transform.position.y > -3);
			// Blocks shows 99999 for 100500; one rank 4 stage gives SrankNum 1, one juwel JuwelNum
			// 1, and 2-10 is the only stage with stored times.
			Assert.Equal(new[] { "123", "0", "99999", "1", "1", "2-10" }, new[] { "PlayNum", "FallenNum", "BlocksNum", "SrankNum", "JuwelNum", "MostStage" }.Select(Line));
			Assert.Equal("_BirdName2(Clone)", Play.Find("BirdName").transform.GetChild(0).name);
			Vector3 digit = Play.Find("BlocksNum").transform.GetChild(4).position;
			// The fifth digit must lie within the screen, |x| under 17.78 and |y| under 10.
			Assert.True(Mathf.Abs(digit.x) < 17.78f && Mathf.Abs(digit.y) < 10, "the fifth digit at " + digit);
			host.Do("click 0 5", "wait 35");
			Assert.True(Play.Events().Played(2));
			Assert.True(Play.Find("RecordBoard").transform.position.y < -20);
			host.Do("click -16.11 8.33");
			Assert.Contains("level Title", Play.Events());
		}

		[Fact]
		public void AWorldEventPlaysOnceAndMovesToTheNewWorld() {
			Host host = Play.Start("StageSelect");
			PlayerPrefs.SetInt("ClearStages", 10);
			PlayerPrefs.SetInt("Event_World_1", 1);
			host.Do("wait 2");
			// ClearStages 10 with Event_World_1 at 1 plays _acFanfale and shows the Event clone on
			// the first frames.
			Assert.True(Play.Events().Played(8));
			Assert.NotNull(Play.Find("Event(Clone)"));
			host.Do("wait 100", "click 0 0", "wait 60");
			Assert.DoesNotContain(Play.Events(), l => l.StartsWith("exception"));
			Assert.Null(Play.Find("Event(Clone)"));
			Assert.Equal(2, PlayerPrefs.GetInt("Event_World_1"));
			Assert.Equal(2, PlayerPrefs.GetInt("WorldSelectedLast"));
			// Going to BallSelect and back with Escape reloads StageSelect, and the event, now at
			// 2, does not play again.
			host.Do("click -16.11 -8.33", "wait 2", "key Escape", "wait 2");
			string[] e = Play.Events();
			Assert.Equal(new[] { "level BallSelect", "level StageSelect" }, e.Where(l => l.StartsWith("level")));
			Assert.False(e.Played(8));
		}

		[Fact]
		public void ABallIsChosenThroughThePopup() {
			Host host = Play.Start("BallSelect");
			host.Do("wait 2", "click 8.89 -1", "wait 2");   // ball 3 is locked
			Assert.Null(Play.Find("popup(Clone)"));
			host.Do("click -8.89 -1", "wait 35");
			Assert.True(Play.Events().Played(1));
			host.Do("click 4.44 -5.92", "wait 35");   // Cancel on ball 1: its button must stop waiting for an answer
			Assert.True(Play.Events().Played(2));
			Assert.Null(Play.Find("popup(Clone)"));
			host.Do("click 0 -1", "wait 35", "click -4.44 -5.92", "wait 2");   // Yes on ball 2
			// Yes plays _acStageClear and saves BallNum 2; a click after 50 frames returns to
			// StageSelect.
			Assert.True(Play.Events().Played(6));
			Assert.Equal(2, PlayerPrefs.GetInt("BallNum"));
			host.Do("wait 50", "click 0 0");
			Assert.Contains("level StageSelect", Play.Events());
		}
	}
}
