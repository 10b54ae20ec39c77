/*
 * Runs a level's HUD. Start loads the timer, objective and ring total from GameConstant arrays
 * indexed by level minus one, resets the shared ring state and pauses. Update counts down, fails
 * the level at zero, and shows the complete panel once ring_count matches and MainCollider has
 * raised ring_bool. The buttons pause, resume, leave the scene or choose steering.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UiManager : MonoBehaviour {


	/// <summary>
	/// Used as 0 for pause, 1 for complete and 2 for failure.
	/// </summary>
	public GameObject[] panels;
	public Text timetext;
	public Text objtxt;
	public Text cashcount;
	public Text totl_ring;
	public Text ring_txt;

	float time;

	int levl_num;
	public GameObject obj_panel;
	public GameObject time_panel;
	string objc_txt;
	int ringcall = 0;


	


	void  Start () {
	
		AdManagerNew.Load_FB_Interstitial ();
		// level_slct must be at least 1; level 3 reads index 2 of each array.
		time = GameConstant.timer [GameConstant.level_slct- 1];
		objc_txt = GameConstant.obj_txt [GameConstant.level_slct - 1];

		ringcall = GameConstant.toatlring [GameConstant.level_slct - 1];
		GameConstant.ring_count = 0;
		GameConstant.ring_bool = false;
		// deltaTime is 0 while paused, so the countdown holds until ok_button sets timeScale back
		// to 1.
		Time.timeScale = 0;

	}
	void  Update () {
		time -= Time.deltaTime;
		// The cast applies before the division: with time 125.7 this gives minutes 125 / 60 = 2
		// and seconds 125 % 60 = 5, shown as "02:05".
		int  minutes = (int)time / 60;
		int  seconds = (int)(time) % 60;
		if (time > 0) {
			timetext.text = string.Format ("{0:00}:{1:00}", minutes, seconds);
		} else if (Time.timeScale > 0 && (time_panel.activeInHierarchy || GameConstant.ring_count != ringcall)) {
			// Runs while time is not above zero and the game runs, re-pausing and re-showing the
			// failure panel, but not after home or retry has turned the sound back on, nor once
			// delivery has closed the time panel with every ring collected.
			level_failed ();
		}
		objtxt.text = objc_txt;
		totl_ring.text = ringcall.ToString ();
		ring_txt.text = GameConstant.ring_count.ToString()+"   /   ";

		if (GameConstant.ring_count == ringcall && GameConstant.ring_bool) {
			complete_panel ();
			GameConstant.ring_bool = false;
		}
	}


	public void  pause_buton (){
		Time.timeScale = 0;
		AudioListener.volume = 0;
		panels [0].SetActive (true);


		
	}
	public void  home_buton (){
		AdManagerNew.Ads ();
		AudioListener.volume = 1;
		Application.LoadLevel("MainPage");
		panels[0].SetActive (false);

	}
	public void retry_buton(){
		AdManagerNew.Ads ();
		AudioListener.volume = 1;
		Application.LoadLevel("LevelSelection");
		panels[0].SetActive (false);

	}
	public void  next_button (){
		AdManagerNew.Ads ();
		Application.LoadLevel("LevelSelection");
	

	}
	public void  resume_buton (){
		Time.timeScale = 1;
		AudioListener.volume = 1;
		panels[0].SetActive (false);
	}
	public void  complete_panel (){
		Time.timeScale = 0;
		panels [1].SetActive (true);

		// The unlocked level is stored only when it is higher, but the cash reward is added to
		// CheckPoint on every completion, replays included.
		levl_num = PlayerPrefs.GetInt ("level");

		if (GameConstant.level_slct > levl_num) {
			PlayerPrefs.SetInt ("level", GameConstant.level_slct);

		}
		PlayerPrefs.SetInt ("CheckPoint",PlayerPrefs.GetInt("CheckPoint")+ GameConstant.cash_count[GameConstant.level_slct-1]); 
		Debug.Log (PlayerPrefs.GetInt ("CheckPoint"));

	}
	public void  level_failed (){
		Time.timeScale = 0;
		AudioListener.volume = 0;
		panels [2].SetActive (true);
		GameConstant.chelangemode = false;
		
	}

	public void  ok_button(){
		AudioListener.volume = 1;
		obj_panel.SetActive(false);
		Time.timeScale = 1;

	}
	/// <summary>
	/// 1 steers by accelerometer, 2 by on-screen wheel, 3 by neither; any other value leaves the
	/// settings as they are.
	/// </summary>
	public void  control_buton (int  btn  ){




		if (btn == 1) {
			RCC_Settings.Instance.useAccelerometerForSteering = true;
			RCC_Settings.Instance.useSteeringWheelForSteering = false;

		} 
		if (btn == 2) {
			RCC_Settings.Instance.useSteeringWheelForSteering = true;
			RCC_Settings.Instance.useAccelerometerForSteering = false;

		} 
		if (btn == 3) {
			RCC_Settings.Instance.useSteeringWheelForSteering = false;
			RCC_Settings.Instance.useAccelerometerForSteering = false;
	
		} 


	}

	public void skip()
	{

		Application.LoadLevel("MainPage");
	}

}
