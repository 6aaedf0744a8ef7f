/*
 * Sets up and runs one flight level in the gameplay scene. Awake reads the stored "Level" number
 * from PlayerPrefs and turns on the matching level object, aircraft, weapon buttons and start
 * pose, sets a countdown, then starts the TimeLeft coroutine. UI buttons call the public handlers
 * to pause, resume, restart, go home or move on. Pausing, failing and completing all set
 * Time.timeScale and AudioListener.volume to 0, and resuming sets them back to 1. LevelComplete
 * writes the unlock flag for the following level and can take effect only once per scene load.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.Vehicles.Aeroplane;
using UnityEngine.UI;


namespace UnityStandardAssets.Vehicles.Aeroplane
{
	public class PlayUI : MonoBehaviour {

		/// <summary>
		/// Starts false, so the first OnWheelsOpenClose press sets the WheelClose animator flag to
		/// true.
		/// </summary>
		private bool IsWheelsClose;
		private GameObject Wheels;
		/// <summary>
		/// Indexed by slot, not by level number, so the slot for each level is set by the branches
		/// in Awake (level 12 uses slot 2, level 5 uses slot 3, and so on).
		/// </summary>
		public GameObject[] Level;
		public GameObject AirPlane;
		public GameObject AirPlane2;
		public GameObject AirPlane3;
		public GameObject FireButton;
		public GameObject BombButton;
		public GameObject PlayPanel;
		public GameObject PausePanel;
		public GameObject LevelFail;
		public GameObject LevelCompletePanel;
		/// <summary>
		/// Slot 0 is level 12's start pose, slot 1 is shared by levels 4 and 11, and slot 2 is
		/// level 10's.
		/// </summary>
		public GameObject[] LevelStartPosition;
		public Slider SpeedSlider;
		public GameObject InstructionImage;
		/// <summary>
		/// Seconds left in the level, counted down once per scaled second by TimeLeft.
		/// </summary>
		private int time; 
		private int i;
		public Text TimeText;
		private bool IsLevelUnlock;
		/// <summary>
		/// Static fields outlive a scene load, so Awake resets this counter for each new play.
		/// </summary>
		public static int EnemyDestroyed =0;
		/// <summary>
		/// Set by NextLevel before the MainMenu scene loads. It is static, so the value is still
		/// there after the load.
		/// </summary>
		public static bool IsNextLevelClick ;


		// Use this for initialization
		void Awake () {
			AdsScript.RemoveBothBottomNativeAds();
			AdsScript.ShowTopLeftBanner ();
			// Clears the count left over from any earlier play of the scene.
			EnemyDestroyed = 0;
			// A pause, fail or complete screen leaves time frozen and sound muted, and a reload
			// would otherwise start that way.
			Time.timeScale = 1;
			AudioListener.volume = 1;
			// Only one branch runs. For example, level 3 turns on AirPlane2, slot 5, the fire
			// button and instruction 4, with 180 seconds. If no branch matches, nothing is turned
			// on and time stays at 0.
			if (PlayerPrefs.GetInt ("Level") == 1) {
				Level [0].SetActive (true);
				AirPlane.SetActive (true);
				InstructionMessage (1);
				time = 120;
			} else if (PlayerPrefs.GetInt ("Level") == 2) {
				Level [1].SetActive (true);
				AirPlane.SetActive (true);
				time = 120;
			} else if (PlayerPrefs.GetInt ("Level") == 12) {
				Level [2].SetActive (true);
				// The pose is copied before the aircraft is turned on, so it appears at the
				// level's start point.
				AirPlane.transform.position = LevelStartPosition [0].transform.position;
				AirPlane.transform.rotation = LevelStartPosition [0].transform.rotation;
				SpeedSlider.value = 0.3f;
				AirPlane.SetActive (true);
				time = 110;
			} else if (PlayerPrefs.GetInt ("Level") == 5) {
				Level [3].SetActive (true);
				AirPlane.SetActive (true);
				time = 130;
			} else if (PlayerPrefs.GetInt ("Level") == 6) {
				Level [4].SetActive (true);
				AirPlane.SetActive (true);
				time = 180;
			} else if (PlayerPrefs.GetInt ("Level") == 3) {
				AirPlane2.SetActive (true);
				Level [5].SetActive (true);
				FireButton.SetActive (true);
				InstructionMessage (4);
				time = 180;
			} else if (PlayerPrefs.GetInt ("Level") == 4) {
				AirPlane2.transform.position = LevelStartPosition [1].transform.position;
				AirPlane2.transform.rotation = LevelStartPosition [1].transform.rotation;
				AirPlane2.SetActive (true);
				Level [6].SetActive (true);
				SpeedSlider.value = 0.3f;
				FireButton.SetActive (true);
				InstructionMessage (5);
				time = 200;
			} else if (PlayerPrefs.GetInt ("Level") == 10) {
				AirPlane2.transform.position = LevelStartPosition [2].transform.position;
				AirPlane2.transform.rotation = LevelStartPosition [2].transform.rotation;
				AirPlane2.SetActive (true);
				Level [7].SetActive (true);
				SpeedSlider.value = 0.3f;
				// Both bullet objects are looked up by name while they are still active and then
				// hidden. This level gets neither a fire button nor an instruction.
				GameObject.Find ("Bullets").SetActive (false);
				GameObject.Find ("Bullets2").SetActive (false);
				time = 130;
			} else if (PlayerPrefs.GetInt ("Level")==9 ) {
				AirPlane2.SetActive (true);
				Level[8].SetActive (true);
				FireButton.SetActive (true);
				InstructionMessage (5);
				time = 180;
			} else if (PlayerPrefs.GetInt ("Level") == 11) {
				AirPlane2.transform.position = LevelStartPosition [1].transform.position;
				AirPlane2.transform.rotation = LevelStartPosition [1].transform.rotation;
				AirPlane2.SetActive (true);
				Level [9].SetActive (true);
				SpeedSlider.value = 0.3f;
				FireButton.SetActive (true);
				InstructionMessage (5);
				time = 200;
			} else if (PlayerPrefs.GetInt ("Level") == 7) {

				AirPlane3.SetActive (true);
				Level [10].SetActive (true);
				time = 120;
			} else if (PlayerPrefs.GetInt ("Level") == 8) {
				AirPlane3.SetActive (true);
				Level [11].SetActive (true);
				time = 130;
			} else if (PlayerPrefs.GetInt ("Level") == 13) {
				AirPlane3.SetActive (true);
				Level [12].SetActive (true);
				BombButton.SetActive (true);
				InstructionMessage (7);
				time = 130;
			} else if (PlayerPrefs.GetInt ("Level") == 14) {
				AirPlane2.SetActive (true);
				Level [13].SetActive (true);
				FireButton.SetActive (true);
				InstructionMessage (8);
				time = 180;

			} else if (PlayerPrefs.GetInt ("Level") == 15) {
				AirPlane.SetActive (true);
				Level [14].SetActive (true);
				time = 200;
			}

			// Started by name, so it can also be stopped by that name.
			StartCoroutine ("TimeLeft");

		}


		/// <summary>
		/// Each press flips the Player-tagged object's WheelClose animator bool and keeps
		/// IsWheelsClose in step with it.
		/// </summary>
		public void OnWheelsOpenClose(){
			if (IsWheelsClose == false) {
				GameObject.FindGameObjectWithTag("Player").GetComponent<Animator>().SetBool("WheelClose", true);
				IsWheelsClose = true;
				Debug.Log("1");
			} else {
				GameObject.FindGameObjectWithTag("Player").GetComponent<Animator>().SetBool("WheelClose", false);
				IsWheelsClose = false;
				Debug.Log("0");
			}


		}
		public void OnBombClick(){
			// The bomb and camera are found through the player's children first, because Find
			// cannot see them until they are active. Clearing the parent leaves them behind as the
			// aircraft flies on. There is one bomb, so the button goes once it is dropped.
			GameObject.FindGameObjectWithTag ("Player").transform.FindChild ("Bomb").gameObject.SetActive (true);
			GameObject.Find ("Bomb").transform.parent = null;
			GameObject.FindGameObjectWithTag ("Player").transform.FindChild ("BombViewCam").gameObject.SetActive (true);
			GameObject.Find ("BombViewCam").transform.parent = null;
			BombButton.SetActive (false);
		}
		//to display instructions
		public void InstructionMessage(int i){
			// The panel is shown for every code, but only codes 1 to 8 change its text. Codes 4 to
			// 8 also change the font size, so longer messages fit.
			InstructionImage.SetActive (true);
			if (i == 1) {//level1
				InstructionImage.transform.FindChild ("Text").gameObject.GetComponent<Text> ().text = "Move the throttle full up";
				SpeedSlider.transform.FindChild ("HandUpAnimated").gameObject.SetActive (true);
			} else if (i == 2) {
				InstructionImage.transform.FindChild ("Text").gameObject.GetComponent<Text> ().text = "Now move the Steer down to fly";
			} else if (i == 3) {
				InstructionImage.transform.FindChild ("Text").gameObject.GetComponent<Text> ().text = "Move the throttle full down";
				SpeedSlider.transform.FindChild ("HandDownAnimated").gameObject.SetActive (true);
			} else if (i == 4) {
				InstructionImage.transform.FindChild ("Text").gameObject.GetComponent<Text> ().fontSize = 25;
				InstructionImage.transform.FindChild ("Text").gameObject.GetComponent<Text> ().text = "Enemy base found, Move fast and destroy it";
			}else if (i == 5) {
				InstructionImage.transform.FindChild ("Text").gameObject.GetComponent<Text> ().fontSize = 20;
				InstructionImage.transform.FindChild ("Text").gameObject.GetComponent<Text> ().text = "Multiple Enemy bases found, Destroy them immediately";
			}else if (i==6){
				InstructionImage.transform.FindChild ("Text").gameObject.GetComponent<Text> ().fontSize = 20;
				InstructionImage.transform.FindChild ("Text").gameObject.GetComponent<Text> ().text = "Drop the Bomb when u are exactly above the enemy base";
			}else if (i == 7){
				InstructionImage.transform.FindChild ("Text").gameObject.GetComponent<Text> ().fontSize = 18;
				InstructionImage.transform.FindChild ("Text").gameObject.GetComponent<Text> ().text = "Enemy's Submarine is in your waters, Destroy immediately";
			}else if (i == 8) {
				InstructionImage.transform.FindChild ("Text").gameObject.GetComponent<Text> ().fontSize = 22;
				InstructionImage.transform.FindChild ("Text").gameObject.GetComponent<Text> ().text = "Enemy's Ships is in your waters, Destroy them";
			}
			// The panel and any hand hint are hidden after five seconds of scaled time.
			StartCoroutine ("DisableImage");
		}

		/// <summary>
		/// WaitForSeconds uses scaled time, so the countdown stops while Time.timeScale is 0 and
		/// picks up again on resume. For example, starting at 120, the text reads 0 after 120
		/// unpaused seconds.
		/// </summary>
		IEnumerator TimeLeft(){
			for (;;) {
				yield return new WaitForSeconds (1);
				time = time - 1;
				TimeText.text = time.ToString ();
				// Reaching zero freezes time, so the loop's next wait cannot finish, and the fail
				// screen stays until a scene is loaded.
				if (time == 0) {
					Time.timeScale = 0;
					AdsScript.RemoveTopLeftNativeAd ();
					LevelFail.SetActive (true);
					AudioListener.volume = 0;
					AdsScript.ShowAdOnLevelFail ();
					AdsScript.ShowBottomRightBanner ();
					AdsScript.ShowTopRightBanner ();
				}
			}
		}
		/// <summary>
		/// Instruction 1 turns on the up-hand hint and instruction 3 the down-hand hint. This
		/// clears whichever one is still showing.
		/// </summary>
		IEnumerator DisableImage(){
			yield return new WaitForSeconds (5);
			InstructionImage.SetActive (false);
			// Find only returns active objects, so a hint that is already hidden is skipped.
			if (GameObject.Find ("HandUpAnimated")) {
				GameObject.Find ("HandUpAnimated").SetActive (false);
			} else if (GameObject.Find ("HandDownAnimated")) {
				GameObject.Find ("HandDownAnimated").SetActive (false);
			}
		}
		/// <summary>
		/// Time is frozen last, after the pause panel and ad calls are in place. This also stops
		/// TimeLeft.
		/// </summary>
		public void OnPause(){
			PlayPanel.SetActive (false);
			PausePanel.SetActive (true);
			AudioListener.volume = 0;
			AdsScript.RemoveTopLeftNativeAd ();
			AdsScript.ShowAdOnLevelCompleteOrPause ();
			AdsScript.ShowBottomRightBanner ();
			AdsScript.ShowTopRightBanner ();
			Time.timeScale = 0;
		}
		/// <summary>
		/// Undoes OnPause step for step, restoring the play panel, sound and time scale.
		/// </summary>
		public void OnResume(){
			AdsScript.RemoveBottomRightBanner ();
			AdsScript.RemoveTopRightBanner ();
			AdsScript.ShowTopLeftNativeAd ();
			PlayPanel.SetActive (true);
			PausePanel.SetActive (false);
			AudioListener.volume = 1;
			Time.timeScale = 1;
		}
		/// <summary>
		/// Reloading the GamePlay scene runs Awake again, which resets the timer, counters, sound
		/// and time scale.
		/// </summary>
		public void onRestart(){
			AdsScript.RemoveTopRightBanner ();
			AdsScript.RemoveBottomRightBanner ();
			Application.LoadLevel ("GamePlay");
		}

		public void OnHome(){
			AdsScript.RemoveTopRightBanner ();
			AdsScript.RemoveBottomRightBanner ();
			Application.LoadLevel ("Loading");
		}
		/// <summary>
		/// The flag is raised before the scene change.
		/// </summary>
		public void NextLevel(){
			IsNextLevelClick = true;
			AdsScript.RemoveTopRightBanner ();
			AdsScript.RemoveBottomRightBanner ();
			Application.LoadLevel ("MainMenu");
		}
		/// <summary>
		/// IsLevelUnlock is set at the end, so a second call in the same scene does nothing and the
		/// next level is unlocked only once.
		/// </summary>
		public void LevelComplete(){
			if (IsLevelUnlock == false) {
				AudioListener.volume = 0;
				PlayPanel.SetActive (false);
				LevelCompletePanel.SetActive (true);
				UnlockLevels ();
				// Stops the GamePlay component's WaitForGameOver coroutine so it no longer runs
				// once the level is won.
				GamePlay gamePlay = (GamePlay)FindObjectOfType (typeof(GamePlay));
				gamePlay.StopCoroutine ("WaitForGameOver");
				AdsScript.RemoveTopLeftNativeAd ();
				AdsScript.ShowAdOnLevelCompleteOrPause ();
				AdsScript.ShowTopRightBanner ();
				AdsScript.ShowBottomRightNativeAd ();
				Time.timeScale = 0;
				IsLevelUnlock = true;
			}
		}
		public void OnRateUsClick(){
			Application.OpenURL ("market://details?id=com.example.flightgame");
		}
		/// <summary>
		/// Writes "T" under the key of the level numbered one above the current one; for example,
		/// level 12 sets LevelThirteenUnlock. Level 15, or a number no branch matches, writes
		/// nothing.
		/// </summary>
		void UnlockLevels(){
			if (PlayerPrefs.GetInt ("Level") == 1) {
				
				PlayerPrefs.SetString ("LevelTwoUnlock", "T");

			} else if (PlayerPrefs.GetInt ("Level") == 2) {

				PlayerPrefs.SetString ("LevelThreeUnlock", "T");

			} else if (PlayerPrefs.GetInt ("Level") == 3) {
				PlayerPrefs.SetString ("LevelFourUnlock", "T");
			} else if (PlayerPrefs.GetInt ("Level") == 4) {

				PlayerPrefs.SetString ("LevelFiveUnlock", "T");

			} else if (PlayerPrefs.GetInt ("Level") == 5) {

				PlayerPrefs.SetString ("LevelSixUnlock", "T");

			} else if (PlayerPrefs.GetInt ("Level") == 6) {

				PlayerPrefs.SetString ("LevelSevenUnlock", "T");

			} else if (PlayerPrefs.GetInt ("Level") == 7) {

				PlayerPrefs.SetString ("LevelEightUnlock", "T");

			} else if (PlayerPrefs.GetInt ("Level") == 8) {

				PlayerPrefs.SetString ("LevelNineUnlock", "T");

			} else if (PlayerPrefs.GetInt ("Level") == 9) {

				PlayerPrefs.SetString ("LevelTenUnlock", "T");

			} else if (PlayerPrefs.GetInt ("Level") == 10) {

				PlayerPrefs.SetString ("LevelElevenUnlock", "T");

			} else if (PlayerPrefs.GetInt ("Level") == 11) {

				PlayerPrefs.SetString ("LevelTwelveUnlock", "T");

			} else if (PlayerPrefs.GetInt ("Level") == 12) {

				PlayerPrefs.SetString ("LevelThirteenUnlock", "T");

			} else if (PlayerPrefs.GetInt ("Level") == 13) {
				
				PlayerPrefs.SetString ("LevelFourteenUnlock", "T");

			} else if (PlayerPrefs.GetInt ("Level") == 14) {
				
				PlayerPrefs.SetString ("LevelFifteenUnlock", "T");

			}
		}
	}
}
