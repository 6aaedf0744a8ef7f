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

	static Text Instruction (PlayUI ui) {
		return ui.InstructionImage.transform.FindChild ("Text").GetComponent<Text> ();
	}

	[Fact]
	public void StartsTheMissionOfTheSavedLevel () {
		PlayUI.EnemyDestroyed = 3;
		Time.timeScale = 0;
		AudioListener.volume = 0;
		PlayUI ui = GamePlayScene.Start (12);
		Assert.Equal (ui.LevelStartPosition [0].transform.position, ui.AirPlane.transform.position);
		Assert.Equal (0.3f, ui.SpeedSlider.value);
		Assert.Equal (0, PlayUI.EnemyDestroyed);
		Assert.Equal (1, Time.timeScale);
		Assert.Equal (1, AudioListener.volume);

		ui = GamePlayScene.Start (13);
		Assert.True (ui.BombButton.activeSelf);
		Assert.Equal ("Enemy's Submarine is in your waters, Destroy immediately", Instruction (ui).text);
		Assert.Equal (18, Instruction (ui).fontSize);

		ui = GamePlayScene.Start (10);
		Assert.Equal (ui.LevelStartPosition [2].transform.position, ui.AirPlane2.transform.position);
		Assert.False (ui.AirPlane2.transform.FindChild ("Bullets").gameObject.activeSelf);
		Assert.False (ui.AirPlane2.transform.FindChild ("Bullets2").gameObject.activeSelf);
	}
}
