/*
 * Scores a clear without playing it: a GameScript object gets MissionScores and G_StatusManager,
 * penalties and counts are set, and _CulculateScores writes the final score, rank and PlayerPrefs.
 * The three Clear calls share the fresh prefs from Play.Start, so each result builds on the ones
 * before.
 */
using UnityEngine;
using Xunit;

namespace Tests {
	public class ScoreTests {
		static G_StatusManager Clear(int lines, int seconds) {
			GameObject game = new GameObject("GameScript");
			game.AddComponent<MissionScores>();
			G_StatusManager gsm = game.AddComponent<G_StatusManager>();
			gsm._WorldNum = 1; gsm._StageNum = 1;
			gsm._BlockMinus = -10; gsm._StoneMinus = -10; gsm._DeletedBlockMinus = -50; gsm._FallenBlockMinus = -100; gsm._SecondMinus = -1;
			gsm._LineBlockNum = lines; gsm._TimerSecond = seconds;
			gsm._CulculateScores();
			return gsm;
		}

		[Fact]
		public void ClearingRanksTheScoreAndKeepsTheThreeBest() {
			Play.Start("Logo");
			// 9890 = 10000 - 10 for one line - 100 for 100 seconds at -1.
			G_StatusManager first = Clear(1, 100);
			Assert.Equal(9890, first._FinalScore);
			Assert.Equal(4, first._Rank);
			Assert.Equal(4, PlayerPrefs.GetInt("stage1_1_rank"));
			Assert.Equal(new[] { 9890, 9500, 8500 }, Best());
			Assert.Equal(1, PlayerPrefs.GetInt("Record_Play"));

			G_StatusManager second = Clear(2, 200);
			// 10000 - 20 - 200 = 9780, second behind 9890, pushing 8500 out.
			Assert.Equal(9780, second._FinalScore);
			Assert.Equal(2, second._Junni);
			Assert.Equal(new[] { 9890, 9780, 9500 }, Best());
			// 0 lines and 900 seconds give 9100, ranked 3.
			Assert.Equal(3, Clear(0, 900)._Rank);
		}

		static int[] Best() {
			return new[] { PlayerPrefs.GetInt("stage1_1_0"), PlayerPrefs.GetInt("stage1_1_1"), PlayerPrefs.GetInt("stage1_1_2") };
		}
	}
}
