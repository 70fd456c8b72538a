using System;
using System.Linq;
using GameHost;
using UnityEngine;
using Xunit;

namespace Tests {
	public class EditorTests {
		// the example of shared/scenes/editor.md §3: start (-3,3), floor 2_1 at (1.5,-2) turned 30°, a flag at (4,1)
		const string Example = "2_203000_103000_0-11_101500_202000_119990_30000-101_104000_101000_119980_0";
		// the editor's buttons and palette with the host's camera
		const string Palette1 = "-11.2333 -8.125", NextPage = "5.128 -8.125", Flags = "-13.09 -4.22", Undo = "-13.09 3.91";
		const string Save = "13.09 8.33", TempSave = "13.09 5", TestPlay = "13.09 1.67", Trash = "13.09 -8.33";
		// the popup's buttons
		const string Yes = "-4.44 -5.92", No = "0 -5.92", Cancel = "4.44 -5.92";

		static string Text(string name) { return Play.Find(name).GetComponent<TextMesh>().text; }
		static string Parent(string name) { return Play.Find(name).transform.parent.name; }
		static int Count(string name) { return Engine.Objects().Count(go => go.name == name); }
		static void At(string name, string parent, float x, float y, float angle = 0) {
			Transform t = Play.Find(name).transform;
			Assert.Equal(parent, t.parent.name);
			Assert.True(Vector2.Distance(t.position, new Vector2(x, y)) < 0.001f && Mathf.Abs(t.eulerAngles.z - angle) < 0.001f, name + " at " + t.position + " " + t.eulerAngles.z);
		}

		[Fact]
		public void EditorSelectRenamesDeletesAndStartsASlot() {
			Host host = Play.Start("EditorSelect");
			// Slot 2 is seeded before the first frame, so the scene reads it in its Starts.
			PlayerPrefs.SetString("Editor2_StageDate", Example);
			PlayerPrefs.SetString("Editor2_StageName", "Old");
			host.Do("wait 2", "click 4.2 1.1", "wait 2", "type Mine", "click 12.08 6.08", "wait 20");
			Assert.Equal("Mine", PlayerPrefs.GetString("Editor1_StageName"));
			Assert.Equal("Mine", Text("StageName1"));
			// An empty typed name leaves the saved name as it was.
			host.Do("click 4.2 1.1", "wait 2", "type", "click 12.08 6.08", "wait 20");
			Assert.Equal("Mine", PlayerPrefs.GetString("Editor1_StageName"));

			// Cancel on the delete popup keeps the stage. Yes clears it and resets the name to the
			// slot's default.
			host.Do("click 6.7 -1.3", "wait 35", "click " + Cancel, "wait 35");
			Assert.Equal(Example, PlayerPrefs.GetString("Editor2_StageDate"));
			host.Do("click 6.7 -1.3", "wait 35", "click " + Yes, "wait 35");
			Assert.Equal("", PlayerPrefs.GetString("Editor2_StageDate"));
			Assert.Equal("Editor2", PlayerPrefs.GetString("Editor2_StageName"));
			Assert.Equal("Editor2", Text("StageName2"));

			// This drops the events so far, so the Played(7) below sees only those from opening
			// the slot.
			Play.Events();
			host.Do("click 1.7 1.1", "wait 1");
			Assert.Equal(1, PlayerPrefs.GetInt("Editor_NowEditNum"));
			Assert.Equal("stageEditor", Application.loadedLevelName);
			Assert.True(Play.Events().Played(7));
		}

		// presses a placed part, holds it still for 40 frames, then turns it to the angle
		static void Turn(Host host, string part, double degrees) {
			Vector3 p = Play.Find(part).transform.position;
			double a = degrees * Math.PI / 180;
			// The 41 frames cover the 40-frame hold plus one. The drag then goes 5 units in the
			// direction of the angle, so 30° ends 4.33 right and 2.5 up of the part.
			host.Do(Format("press {0} {1}", p.x, p.y), "wait 41", Format("moveto {0} {1}", p.x + 5 * Math.Cos(a), p.y + 5 * Math.Sin(a)), "release", "wait 2");
		}

		static string Format(string format, params object[] args) { return string.Format(System.Globalization.CultureInfo.InvariantCulture, format, args); }

		[Fact]
		public void TheEditorPlacesTurnsBinsAndSavesParts() {
			Host host = Play.Start("stageEditor");
			host.Do("wait 2", "click " + NextPage, "wait 1", "drag " + Palette1 + " 1.5004 -2.0004", "wait 2");
			Assert.Equal("FloorContener", Parent("Floor"));
			Turn(host, "Floor", 30.0005);
			// This is checked to 2 decimal places.
			Assert.Equal(30, Play.Find("Floor").transform.eulerAngles.z, 2);
			host.Do("click " + Flags, "wait 1", "drag " + Palette1 + " 4.0004 1.0004", "wait 2");
			Assert.Equal("FlagContener", Parent("Flag"));

			// a block into the trash, back with undo, and into the trash again
			host.Do("drag -7.96 -8.125 -5 -5", "wait 2", "drag -5 -5 " + Trash, "wait 2");
			Assert.Equal("DustBoxContener", Parent("Object"));
			host.Do("click " + Undo, "wait 2");
			Assert.Equal("ObjectContener", Parent("Object"));
			host.Do("drag -5 -5 " + Trash, "wait 2");

			// The events are cleared here so Played(1) refers to the save alone.
			Play.Events();
			host.Do("click " + Save, "wait 2");
			// The binned block is not saved: the string equals Example, which has no block.
			Assert.Equal(Example, PlayerPrefs.GetString("Editor1_StageDate"));
			Assert.True(Play.Events().Played(1));
			Assert.NotNull(Play.Find("keikoku6_0(Clone)"));
			host.Do("click " + TempSave, "wait 2");
			Assert.Equal(Example, PlayerPrefs.GetString("Editor_TempStageDate"));
		}
	
		[Fact]
		public void ThePaletteRefusesTheEleventhFloorTheSeventhFlagAndTheEleventhBlock() {
			Host host = Play.Start("stageEditor");
			host.Do("wait 2");
			// Eleven presses each, but each container below holds one less than was pressed.
			for (int i = 0; i < 11; i++) host.Do("click " + Palette1, "wait 1");
			host.Do("click " + Flags, "wait 1");
			for (int i = 0; i < 7; i++) host.Do("click " + Palette1, "wait 1");
			for (int i = 0; i < 11; i++) host.Do("click -7.96 -8.125", "wait 1");
			Assert.Equal(10, Play.Find("FloorContener").transform.childCount);
			Assert.Equal(6, Play.Find("FlagContener").transform.childCount);
			Assert.Equal(10, Play.Find("ObjectContener").transform.childCount);
			// The product is 1 only if each warning exists exactly once: a missing one gives 0,
			// and a repeated one gives at least 2.
			Assert.Equal(1, Count("keikoku1_0(Clone)") * Count("keikoku2_0(Clone)") * Count("keikoku3_0(Clone)"));
		}

		[Fact]
		public void TestPlayIsRefusedWithoutAFlagOrWithPartsOnAFloor() {
			Host host = Play.Start("stageEditor");
			// There is a floor but no flag, so test play is refused with keikoku5.
			host.Do("wait 2", "drag " + Palette1 + " 0 -2", "wait 1", "click " + TestPlay, "wait 2");
			Assert.Equal(1, Count("keikoku5_0(Clone)"));
			// a block on the floor, then the start on it
			host.Do("click " + Flags, "wait 1", "drag " + Palette1 + " 4 1", "drag -7.96 -8.125 0 -1.8", "wait 1", "click " + TestPlay, "wait 2");
			Assert.Equal(1, Count("keikoku4_0(Clone)"));
			// The block moves off the floor, and the start moves onto it. The second refusal adds
			// a second keikoku4.
			host.Do("drag 0 -1.5 -5 3", "drag -3 3 0 -1", "wait 1", "click " + TestPlay, "wait 2");
			Assert.Equal(2, Count("keikoku4_0(Clone)"));
			Assert.Equal("stageEditor", Application.loadedLevelName);
			// A refused test play leaves Editor_PlayStage unset.
			Assert.Equal("", PlayerPrefs.GetString("Editor_PlayStage"));
		}

		[Fact]
		public void LeavingTheEditorAsksWhetherToSave() {
			Host host = Play.Start("stageEditor");
			// Escape asks first. Cancel stays in the editor, No leaves without saving, and Yes
			// saves before leaving.
			host.Do("wait 2", "drag " + Palette1 + " 0 -2", "key Escape", "wait 35", "click " + Cancel, "wait 35");
			Assert.Equal("stageEditor", Application.loadedLevelName);
			host.Do("key Escape", "wait 35", "click " + No, "wait 2");
			Assert.Equal("EditorSelect", Application.loadedLevelName);
			Assert.Equal("", PlayerPrefs.GetString("Editor1_StageDate"));
			host.Do("click 1.7 1.1", "wait 2", "drag " + Palette1 + " 0 -2", "key Escape", "wait 35", "click " + Yes, "wait 2");
			Assert.Equal("EditorSelect", Application.loadedLevelName);
			// Only the start of the saved string is compared.
			Assert.StartsWith("1_203000_103000_0-1_", PlayerPrefs.GetString("Editor1_StageDate"));
		}
	
		[Fact]
		public void TestPlayRebuildsTheStageClearsItRetriesAndGoesBackToTheEditor() {
			Host host = Play.Start("stageEditor");
			PlayerPrefs.SetString("Editor_TempStageDate", Example);
			// Test play builds the stage from Editor_TempStageDate.
			host.Do("wait 2", "click " + TestPlay, "wait 20");
			Assert.Equal("EditorStage", Application.loadedLevelName);
			At("Floor2_1(Clone)", "StageObjects", 1.5f, -2, 30);
			At("Object101(Clone)", "StageObjects", 4, 1);
			// The cast drops z.
			Assert.Equal(new Vector2(-3, 3), (Vector2)Play.Find("MainBall").transform.position);

			Play.Events();
			host.Do("move MainBall 4 1", "wait 3", "move KekkaDisplay 0 0", "wait 1");
			Assert.True(Play.Events().Played(6));
			// A cleared test play records no progress.
			Assert.False(PlayerPrefs.HasKey("ClearStages") || PlayerPrefs.HasKey("Record_Play"));
			// The buttons at (0, -3.25) and (-2.6, -3.25) are retry and back to the editor.
			host.Do("click 0 -3.25", "wait 20");
			At("Object101(Clone)", "StageObjects", 4, 1);
			host.Do("move MainBall 4 1", "wait 3", "move KekkaDisplay 0 0", "wait 1", "click -2.6 -3.25", "wait 2");
			Assert.Equal("stageEditor", Application.loadedLevelName);
			At("Floor2_1(Clone)", "FloorContener", 1.5f, -2, 30);
			At("Object101(Clone)", "FlagContener", 4, 1);
			// a loaded part turns on its first hold
			Turn(host, "Floor2_1(Clone)", 90.0005);
			At("Floor2_1(Clone)", "FloorContener", 1.5f, -2, 90);
		}
	}
}
