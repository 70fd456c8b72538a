using GameHost;
using UnityEngine;
using Xunit;

namespace Tests {
	// Logo, Title, Setting, Credit, HowTo. Title buttons arrive ~97 frames after the tap that calls them.
	public class FrontTests {
		const string Option = "click 0 -4.29", Credit = "click 10.67 -4.29", HowTo = "click -10.67 -4.29", Back = "click -16.11 8.33";

		static Host Title() {
			Host host = Play.Start("Title");
			// The tap opens the menu, and the wait covers the ~97 frames before its buttons
			// answer.
			host.Do("wait 2", "click 0 0", "wait 100");
			return host;
		}

		[Fact]
		public void TheLogoLeadsToTheTitleWhoseFirstLaunchRunsOnceAndWhoseMenuOpens() {
			Host host = Play.Start("Logo");
			// A tap does not skip the logo. The title comes only after about 300 frames.
			host.Do("click 0 0", "wait 100");
			Assert.Equal("Logo", Application.loadedLevelName);
			host.Do("wait 200");
			Assert.Equal("Title", Application.loadedLevelName);
			Assert.Equal(1, PlayerPrefs.GetInt("Setting_Syoki"));
			Assert.NotNull(Play.Find("_GUILogo1(Clone)"));
			// This clears the log so the next Played checks the tap alone.
			Play.Events();
			host.Do("click 0 0");
			Assert.True(Play.Events().Played(1));
			foreach (string b in new[] { "_isStartButton", "_isOption", "_isCredit", "_isHowTo", "_isEditor" })
				Assert.NotNull(Play.Find(b + "(Clone)"));
			// Escape closes the menu with the cancel sound.
			host.Do("key Escape", "wait 60");
			Assert.True(Play.Events().Played(2));
			Assert.Null(Play.Find("_isOption(Clone)"));
			host.Do("click 0 0", "wait 100", Option, "wait 20");
			Assert.True(Play.Events().Played(7));
			Assert.Equal("Setting", Application.loadedLevelName);
		}

		[Fact]
		public void EscapeOnTheBareTitleQuits() {
			Host host = Play.Start("Title");
			host.Do("wait 2", "key Escape");
			Assert.True(host.Quit);
			Assert.True(Play.Events().Played(2));
		}

		[Fact]
		public void OptionsSwitchMusicAndSoundAndTheLanguageKeptByTheTitle() {
			Host host = Title();
			// BGM 1 means the music is off: volume 0 and the check mark hidden.
			host.Do(Option, "wait 2", "click -5.93 1.67", "wait 1");
			Assert.Equal(1, PlayerPrefs.GetInt("BGM"));
			Assert.Equal(0, Play.Find("BGM").GetComponent<AudioSource>().volume);
			Assert.Equal(0, Play.Find("BGMButton").transform.Find("CheckMark").renderer.material.color.a);
			host.Do("click -5.93 1.67", "wait 1");
			Assert.Equal(0, PlayerPrefs.GetInt("BGM"));
			Assert.Equal(1, Play.Find("BGM").GetComponent<AudioSource>().volume);
			Play.Events();
			// Turning sound off plays nothing. Turning it back on plays the decide sound.
			host.Do("click -5.93 -5");
			Assert.Equal(1, PlayerPrefs.GetInt("SE"));
			Assert.False(Play.Events().Played(1));
			host.Do("click -5.93 -5");
			Assert.Equal(0, PlayerPrefs.GetInt("SE"));
			Assert.True(Play.Events().Played(1));
			// This opens the language list, waits for it, then picks language 0.
			host.Do("click 5.93 -1.67", "wait 40", "click 0 -1.67");
			Assert.Equal(0, PlayerPrefs.GetInt("Setting_Language"));
			Assert.Equal(1, Play.Find("Language0").transform.Find("Birds").renderer.material.color.a);
			host.Do(Back, "wait 2");
			Assert.Equal("Title", Application.loadedLevelName);
			Assert.NotNull(Play.Find("_GUILogo0(Clone)"));
			Assert.Equal(0, PlayerPrefs.GetInt("Setting_Language"));
		}

		[Fact]
		public void TheCreditsRollOnceTheChickStopsAndATapDropsAChick() {
			Host host = Title();
			host.Do(Credit, "wait 2");
			Assert.Equal("Credit", Application.loadedLevelName);
			// The credits start only once the chick stands at (12, -7.5).
			host.Do("move hiyoko 12 -7.5", "wait 2");
			Assert.True(Play.Find("GameObject").GetComponent<InstantiateSign>().Startflag);
			Vector3 role = Play.Find("yakusyoku0(Clone)").transform.position, name = Play.Find("human0(Clone)").transform.position;
			host.Do("wait 10", "click 0 0");
			Assert.True(Play.Find("yakusyoku0(Clone)").transform.position.x < role.x);
			Assert.True(Play.Find("human0(Clone)").transform.position.y > name.y);
			Assert.NotNull(Play.Find("piyo(Clone)"));
			host.Do("key Escape", "wait 1");
			Assert.Equal("Title", Application.loadedLevelName);
		}

		[Fact]
		public void HowToOpensFromTheTitleAndGoesBack() {
			Host host = Title();
			host.Do(HowTo, "wait 2");
			Assert.Equal("HowTo", Application.loadedLevelName);
			host.Do(Back, "wait 1");
			Assert.Equal("Title", Application.loadedLevelName);
		}
	}
}
