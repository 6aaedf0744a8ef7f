// Does Unity's part for the GamePlay scene and no more: lays out the objects PlayUI needs, runs its Awake,
// then lets seconds pass or sends PlayUI's methods by name, as a button or a game event does.
// dotnet run --project example -- LEVEL [STEP ...]   (a STEP is a number of seconds, or Method or Method:N)
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Vehicles.Aeroplane;
using Object = UnityEngine.Object;

public static class GamePlayScene {
	static PlayUI ui;

	static void Main (string[] args) {
		Start (int.Parse (args [0]));
		foreach (string step in args.Skip (1)) {
			if (!Step (step)) {
				Console.WriteLine (Application.loadedLevelName + " is a scene this example does not hold; IsNextLevelClick " + PlayUI.IsNextLevelClick);
				return;
			}
		}
	}

	// The main menu's part: saves the level and loads GamePlay.
	public static PlayUI Start (int level) {
		PlayerPrefs.SetInt ("Level", level);
		Application.LoadLevel ("GamePlay");
		return Load ();
	}

	public static PlayUI Load () {
		ui = Make ("PlayUI").AddComponent<PlayUI> ();
		ui.Level = Enumerable.Range (1, 15).Select (n => Make ("Level" + n, false)).ToArray ();
		ui.AirPlane = Aircraft ("AirPlane");
		ui.AirPlane2 = Aircraft ("AirPlane2");
		ui.AirPlane3 = Aircraft ("AirPlane3");
		ui.FireButton = Make ("FireButton", false);
		ui.BombButton = Make ("BombButton", false);
		ui.PlayPanel = Make ("PlayPanel");
		ui.PausePanel = Make ("PausePanel", false);
		ui.LevelFail = Make ("LevelFail", false);
		ui.LevelCompletePanel = Make ("LevelCompletePanel", false);
		ui.LevelStartPosition = Enumerable.Range (1, 3).Select (n => Make ("LevelStartPosition" + n)).ToArray ();
		for (int n = 0; n < ui.LevelStartPosition.Length; n++) {
			ui.LevelStartPosition [n].transform.position = new Vector3 (100 * n, 200 + 50 * n, -500 * n);
		}
		ui.SpeedSlider = Make ("SpeedSlider").AddComponent<Slider> ();
		Make ("HandUpAnimated", false, ui.SpeedSlider.gameObject);
		Make ("HandDownAnimated", false, ui.SpeedSlider.gameObject);
		ui.InstructionImage = Make ("InstructionImage", false);
		Make ("Text", true, ui.InstructionImage).AddComponent<Text> ();
		ui.TimeText = Make ("TimeText").AddComponent<Text> ();
		Make ("GamePlay").AddComponent<GamePlay> ();
		ui.gameObject.SendMessage ("Awake");
		Status ();
		return ui;
	}

	// A number lets that many seconds pass; else a PlayUI method, with ":N" for an int argument.
	// False when PlayUI has loaded a scene that this example does not hold.
	public static bool Step (string step) {
		Console.WriteLine ("> " + step);
		if (int.TryParse (step, out int seconds)) {
			Time.Pass (seconds);
		} else {
			string[] call = step.Split (':');
			ui.gameObject.SendMessage (call [0], call.Length > 1 ? int.Parse (call [1]) : null);
		}
		if (Object.FindObjectOfType (typeof(PlayUI))) {
			Status ();
		} else if (Application.loadedLevelName == "GamePlay") {
			Load ();
		} else {
			return false;
		}
		return true;
	}

	static GameObject Make (string name, bool active = true, GameObject parent = null) {
		GameObject made = new GameObject (name);
		made.SetActive (active);
		made.transform.parent = parent ? parent.transform : null;
		return made;
	}

	static GameObject Aircraft (string name) {
		GameObject plane = Make (name, false);
		plane.tag = "Player";
		plane.AddComponent<Animator> ();
		Make ("Bomb", false, plane);
		Make ("BombViewCam", false, plane);
		Make ("Bullets", true, plane);
		Make ("Bullets2", true, plane);
		return plane;
	}

	static string Path (GameObject o) {
		return o.transform.parent ? Path (o.transform.parent.gameObject) + "/" + o.name : o.name;
	}

	static void Status () {
		GameObject plane = GameObject.FindGameObjectWithTag ("Player");
		Text instruction = ui.InstructionImage.transform.FindChild ("Text").GetComponent<Text> ();
		Console.WriteLine ("time " + ui.TimeText.text + " | timeScale " + Time.timeScale + " | volume " + AudioListener.volume
			+ " | throttle " + ui.SpeedSlider.value + " | aircraft " + (plane ? plane.name + " at " + plane.transform.position + (plane.GetComponent<Animator> ().GetBool ("WheelClose") ? " wheels closed" : "") : "none")
			+ (ui.InstructionImage.activeSelf ? " | \"" + instruction.text + "\" size " + instruction.fontSize : "")
			+ " | active: " + string.Join (" ", Object.FindObjectsOfType (typeof(GameObject)).Select (o => Path ((GameObject)o))));
	}
}
