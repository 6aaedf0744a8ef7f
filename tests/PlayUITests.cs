/*
 * Drives PlayUI through GamePlayScene: Start saves a level and builds the scene, Step lets seconds
 * pass or sends a PlayUI method by name, and each test then reads the objects, statics and printed
 * lines that result. The tests share Time.timeScale, AudioListener.volume, PlayerPrefs and
 * PlayUI's statics, so they run one at a time, and each one calls Start to rebuild the scene
 * before stepping. Output captures what one action prints, so a test can check which PlayerPrefs
 * and Ads calls ran.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Vehicles.Aeroplane;
using Xunit;
using Object = UnityEngine.Object;

// The stand-in keeps one scene, the time scale and PlayerPrefs in statics.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// PlayUI's jobs, loaded and stepped through the example's own scene loader.
public class PlayUITests {

	/// <summary>
	/// Looks up the child that GamePlayScene.Load made under InstructionImage by its name, "Text".
	/// </summary>
	static Text Instruction (PlayUI ui) {
		return ui.InstructionImage.transform.FindChild ("Text").GetComponent<Text> ();
	}

	/// <summary>
	/// Puts the previous writer back after act, so printing after the capture goes to the console
	/// again.
	/// </summary>
	static string Output (Action act) {
		TextWriter console = Console.Out;
		StringWriter written = new StringWriter ();
		Console.SetOut (written);
		act ();
		Console.SetOut (console);
		return written.ToString ();
	}

	[Fact]
	public void StartsTheMissionOfTheSavedLevel () {
		// Sets these statics away from their starting values so the asserts below show that Start
		// resets them: EnemyDestroyed goes from 3 to 0, and time scale and volume go from 0 to 1.
		PlayUI.EnemyDestroyed = 3;
		Time.timeScale = 0;
		AudioListener.volume = 0;
		PlayUI ui = GamePlayScene.Start (12);
		Assert.Equal (ui.LevelStartPosition [0].transform.position, ui.AirPlane.transform.position);
		Assert.Equal (0.3f, ui.SpeedSlider.value);
		Assert.Equal (0, PlayUI.EnemyDestroyed);
		Assert.Equal (1, Time.timeScale);
		Assert.Equal (1, AudioListener.volume);

		// A second Start rebuilds the whole scene; level 13 shows the bomb button and its own
		// instruction text at size 18.
		ui = GamePlayScene.Start (13);
		Assert.True (ui.BombButton.activeSelf);
		Assert.Equal ("Enemy's Submarine is in your waters, Destroy immediately", Instruction (ui).text);
		Assert.Equal (18, Instruction (ui).fontSize);

		// Level 10 puts AirPlane2 at start position index 2 and turns off both Bullets children,
		// which Aircraft made active.
		ui = GamePlayScene.Start (10);
		Assert.Equal (ui.LevelStartPosition [2].transform.position, ui.AirPlane2.transform.position);
		Assert.False (ui.AirPlane2.transform.FindChild ("Bullets").gameObject.activeSelf);
		Assert.False (ui.AirPlane2.transform.FindChild ("Bullets2").gameObject.activeSelf);
	}

	// Each saved level's branches: its Level object, aircraft and countdown, and the level it unlocks.
	[Theory]
	[InlineData (1, 0, "AirPlane", 120, "Two")]
	[InlineData (2, 1, "AirPlane", 120, "Three")]
	[InlineData (3, 5, "AirPlane2", 180, "Four")]
	[InlineData (4, 6, "AirPlane2", 200, "Five")]
	[InlineData (5, 3, "AirPlane", 130, "Six")]
	[InlineData (6, 4, "AirPlane", 180, "Seven")]
	[InlineData (7, 10, "AirPlane3", 120, "Eight")]
	[InlineData (8, 11, "AirPlane3", 130, "Nine")]
	[InlineData (9, 8, "AirPlane2", 180, "Ten")]
	[InlineData (10, 7, "AirPlane2", 130, "Eleven")]
	[InlineData (11, 9, "AirPlane2", 200, "Twelve")]
	[InlineData (12, 2, "AirPlane", 110, "Thirteen")]
	[InlineData (13, 12, "AirPlane3", 130, "Fourteen")]
	[InlineData (14, 13, "AirPlane2", 180, "Fifteen")]
	[InlineData (15, 14, "AirPlane", 200, null)]
	public void EachSavedLevelHasItsOwnBranch (int level, int levelObject, string aircraft, int time, string next) {
		PlayUI ui = GamePlayScene.Start (level);
		// Passing one second ticks the countdown once, so level 1 shows "119", that is time - 1.
		GamePlayScene.Step ("1");
		// Exactly one Level object must be active, at index levelObject; for level 3 that is index
		// 5.
		Assert.Equal (new [] { levelObject }, Enumerable.Range (0, ui.Level.Length).Where (n => ui.Level [n].activeSelf));
		Assert.Equal (aircraft, GameObject.FindGameObjectWithTag ("Player").name);
		Assert.Equal ((time - 1).ToString (), ui.TimeText.text);
		// Level 15 unlocks nothing, so its LevelComplete prints no PlayerPrefs line.
		string written = Output (() => GamePlayScene.Step ("LevelComplete"));
		if (next == null) {
			Assert.DoesNotContain ("PlayerPrefs", written);
		} else {
			Assert.Contains ("PlayerPrefs Level" + next + "Unlock = T", written);
		}
	}

	[Fact]
	public void ASavedLevelWithNoBranchActivatesNothing () {
		// Level 0 matches no branch, so no Level object is active and no Player-tagged aircraft is
		// found.
		PlayUI ui = GamePlayScene.Start (0);
		Assert.DoesNotContain (ui.Level, level => level.activeSelf);
		Assert.Null (GameObject.FindGameObjectWithTag ("Player"));
	}

	[Fact]
	public void CountdownFailsExactlyAtZeroAndStandsStillWhileTimeIsFrozen () {
		PlayUI ui = GamePlayScene.Start (1);
		// After 119 of level 1's 120 seconds, one is left and the level has not failed yet.
		GamePlayScene.Step ("119");
		Assert.Equal ("1", ui.TimeText.text);
		Assert.False (ui.LevelFail.activeSelf);
		GamePlayScene.Step ("OnPause");
		// These 10 seconds pass while paused at time scale 0, so the countdown stays at "1".
		GamePlayScene.Step ("10");
		GamePlayScene.Step ("OnResume");
		Assert.Equal ("1", ui.TimeText.text);
		// The last second reaches zero: LevelFail shows, time and sound stop, and later seconds
		// leave the text at "0".
		GamePlayScene.Step ("1");
		Assert.True (ui.LevelFail.activeSelf);
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (0, AudioListener.volume);
		GamePlayScene.Step ("5");
		Assert.Equal ("0", ui.TimeText.text);
	}

	[Fact]
	public void InstructionKeepsTheLastFontSizeAndHidesWithItsHandHintAfterFiveSeconds () {
		PlayUI ui = GamePlayScene.Start (2);
		// The second call replaces the first call's text and font size, and turns on the hand hint
		// under SpeedSlider, which GameObject.Find can only find while it is active.
		GamePlayScene.Step ("InstructionMessage:8");
		GamePlayScene.Step ("InstructionMessage:3");
		Assert.Equal ("Move the throttle full down", Instruction (ui).text);
		Assert.Equal (22, Instruction (ui).fontSize);
		Assert.True (GameObject.Find ("HandDownAnimated"));
		// At four seconds the instruction still shows; at five it hides along with the hand hint.
		GamePlayScene.Step ("4");
		Assert.True (ui.InstructionImage.activeSelf);
		GamePlayScene.Step ("1");
		Assert.False (ui.InstructionImage.activeSelf);
		Assert.False (GameObject.Find ("HandDownAnimated"));
	}

	[Fact]
	public void LandingGearClosesOnTheFirstPressAndOpensOnTheNext () {
		PlayUI ui = GamePlayScene.Start (1);
		Animator gear = ui.AirPlane.GetComponent<Animator> ();
		GamePlayScene.Step ("OnWheelsOpenClose");
		Assert.True (gear.GetBool ("WheelClose"));
		GamePlayScene.Step ("OnWheelsOpenClose");
		Assert.False (gear.GetBool ("WheelClose"));
	}

	[Fact]
	public void BombAndItsCameraAreDroppedAndLeftBehind () {
		PlayUI ui = GamePlayScene.Start (13);
		// The bomb and its camera are detached from AirPlane3 and left at the scene root, and the
		// button hides.
		GamePlayScene.Step ("OnBombClick");
		Assert.Null (ui.AirPlane3.transform.FindChild ("Bomb"));
		Assert.Null (GameObject.Find ("Bomb").transform.parent);
		Assert.Null (ui.AirPlane3.transform.FindChild ("BombViewCam"));
		Assert.Null (GameObject.Find ("BombViewCam").transform.parent);
		Assert.False (ui.BombButton.activeSelf);
	}

	[Fact]
	public void PauseAndResumeSwitchPanelsSoundAndTime () {
		PlayUI ui = GamePlayScene.Start (2);
		GamePlayScene.Step ("OnPause");
		Assert.True (ui.PausePanel.activeSelf && !ui.PlayPanel.activeSelf);
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (0, AudioListener.volume);
		GamePlayScene.Step ("OnResume");
		Assert.True (ui.PlayPanel.activeSelf && !ui.PausePanel.activeSelf);
		Assert.Equal (1, Time.timeScale);
		Assert.Equal (1, AudioListener.volume);
	}

	[Fact]
	public void RestartStartsTheMissionAnewWithTimeAndSoundRestored () {
		PlayUI ui = GamePlayScene.Start (3);
		GamePlayScene.Step ("OnPause");
		// onRestart reloads GamePlay, so Step finds no PlayUI and calls Load, which builds a new
		// PlayUI with level 3's Level[5] active.
		Assert.True (GamePlayScene.Step ("onRestart"));
		PlayUI restarted = (PlayUI)Object.FindObjectOfType (typeof(PlayUI));
		Assert.NotSame (ui, restarted);
		Assert.True (restarted.Level [5].activeSelf && restarted.PlayPanel.activeSelf);
		Assert.Equal (1, Time.timeScale);
		Assert.Equal (1, AudioListener.volume);
	}

	[Fact]
	public void HomeLoadsLoading () {
		GamePlayScene.Start (2);
		// Step returns false because the loaded scene is no longer GamePlay.
		Assert.False (GamePlayScene.Step ("OnHome"));
		Assert.Equal ("Loading", Application.loadedLevelName);
	}

	[Fact]
	public void NextLevelLoadsMainMenuWithIsNextLevelClickSet () {
		PlayUI.IsNextLevelClick = false;
		GamePlayScene.Start (2);
		Assert.False (GamePlayScene.Step ("NextLevel"));
		Assert.Equal ("MainMenu", Application.loadedLevelName);
		Assert.True (PlayUI.IsNextLevelClick);
	}

	[Fact]
	public void LevelCompleteRunsOncePerSceneLoad () {
		PlayUI ui = GamePlayScene.Start (3);
		GamePlayScene.Step ("LevelComplete");
		Assert.True (ui.LevelCompletePanel.activeSelf && !ui.PlayPanel.activeSelf);
		Assert.Equal ("T", PlayerPrefs.GetString ("LevelFourUnlock"));
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (0, AudioListener.volume);
		// Sets time scale back to 1 so an unchanged value afterwards shows the second
		// LevelComplete did nothing.
		Time.timeScale = 1;
		string again = Output (() => GamePlayScene.Step ("LevelComplete"));
		Assert.DoesNotContain ("PlayerPrefs", again);
		Assert.DoesNotContain ("Ads", again);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void RateUsOpensTheStorePage () {
		GamePlayScene.Start (2);
		// The rate button's store link shows up as a printed OpenURL line.
		Assert.Contains ("OpenURL market://details?id=com.example.flightgame", Output (() => GamePlayScene.Step ("OnRateUsClick")));
	}
}
