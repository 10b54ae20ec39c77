/*
 * Drives a tractor's level progress through trigger zones, sharing state with UiManager only
 * through GameConstant. Entering the pickup zone freezes the tractor and hides the pickup marker.
 * Then, for each level, it swaps a waiting prop for its carried twin and reveals that level's
 * rings. Entering the delivery zone freezes the tractor again, shows the fade image, closes the
 * time panel and prints the cash reward. It then starts either a delay that raises ring_bool or,
 * on level 10, a cutscene. Rings raise ring_count, a failure zone calls level_failed after a
 * pause, and Update releases frozen tractors once fade_bool is set.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MainCollider : MonoBehaviour {
	public GameObject fadeimg;
	public GameObject trucks;
	public GameObject parking_point;
	public  GameObject vehicles;
	public GameObject final_parking;
	public GameObject cutscn;
	public GameObject rcc_cam;
	public GameObject rcc_can;
	public GameObject skip;
	/// <summary>
	/// Indexed by level: levels 2 and 3 use entry 0, and levels 4 to 10 use level minus three
	/// (level 4 uses 1, level 10 uses 7), so at least eight entries are needed; pick_obj follows
	/// the same indexing.
	/// </summary>
	public GameObject[] cary_obj;
	public GameObject[] pick_obj;
	/// <summary>
	/// Indexed by level minus four for levels 4 to 10 (level 4 uses 0, level 10 uses 6), so rings
	/// and rock each need at least seven entries.
	/// </summary>
	public GameObject[] rings;
	public GameObject[] rock;

	/// <summary>
	/// Clears the fade flag and restores timeScale to 1 so physics runs even when the previous
	/// scene left the game paused. As Awake it runs before every Start, so UiManager.Start's pause comes after it.
	/// </summary>
	void  Awake () {
		
		GameConstant.fade_bool = false;
		// Overwrites any inspector value with the first object carrying the tag; if none is
		// tagged, the field becomes null and the first trigger that uses it throws.
		trucks = GameObject.FindGameObjectWithTag ("tractor_tag");
		parking_point = GameObject.FindGameObjectWithTag ("parking_area");



		Time.timeScale = 1;

	}
	/// <summary>
	/// The local trucks array hides the field, so every tagged tractor is released, not just the
	/// one found in Awake; if none is found, fade_bool stays set and the search repeats each frame.
	/// </summary>
	void  Update () {
		if (GameConstant.fade_bool)
		{
			GameObject[] trucks = GameObject.FindGameObjectsWithTag("tractor_tag");
			for (int i = 0; i < trucks.Length; i++)
			{
				trucks[i].GetComponent<Rigidbody>().isKinematic = false;
				GameConstant.fade_bool = false;
			}
		}
	}
	/// <summary>
	/// Returning IEnumerator makes Unity run this as a coroutine, so its waits delay only this
	/// call; the tag checks are separate ifs, but a collider has one tag, so at most one block
	/// runs.
	/// </summary>
	IEnumerator  OnTriggerEnter ( Collider  other  ){
		

		if (other.gameObject.tag == "park_tag") {

		

			// Freezes the tractor on the pickup spot; levels 4 to 10 unfreeze it again below,
			// while level 2 leaves it frozen until fade_bool is raised.
			trucks.GetComponent<Rigidbody> ().isKinematic = true;
			parking_point.SetActive (false);
		// The level branches below run only after this wait, in scaled time, so they stall while
		// the game is paused.
		yield return new WaitForSeconds (0.1f);
			fadeimg.SetActive (true);
		
			// Level 2 completes at pickup and closes the time panel as delivery does; cash_count is
			// indexed level minus one, so level 2 shows cash_count[1].
			if (GameConstant.level_slct==2) {



				cary_obj [0].SetActive (true);
				pick_obj [0].SetActive (false);
				GameObject.Find("UIScript").GetComponent<UiManager>().time_panel.SetActive(false);

				GameObject.Find("UIScript").GetComponent<UiManager>().cashcount.text = GameConstant.cash_count[GameConstant.level_slct - 1].ToString();
				StartCoroutine ("cpmlt_fun");

			} 
			// Levels 4 to 10 each hide a blocking rock and show a ring set, turning the drive to
			// delivery into a ring run; levels 4, 5 and 9 also play an animal sound.
			if (GameConstant.level_slct== 4) {

				trucks.GetComponent<Rigidbody> ().isKinematic = false;
				cary_obj [1].SetActive (true);
				pick_obj [1].SetActive (false);
				rock [0].SetActive (false);
				rings [0].SetActive (true);

				 // GameObject.Find sees only active objects, so a missing or inactive "cow" object
				 // throws here and skips the rest of this trigger.
				 GameObject. Find("cow").GetComponent<AudioSource>().Play ();

			
			} 
			if (GameConstant.level_slct == 5) {

				trucks.GetComponent<Rigidbody> ().isKinematic = false;
				cary_obj [2].SetActive (true);
				pick_obj [2].SetActive (false);
				rock [1].SetActive (false);
				rings [1].SetActive (true);

				GameObject. Find("goat").GetComponent<AudioSource>().Play ();
			} 
			if (GameConstant.level_slct == 6) {

				trucks.GetComponent<Rigidbody> ().isKinematic = false;
				cary_obj [3].SetActive (true);
				pick_obj [3].SetActive (false);
				rock[2].SetActive (false);
				rings [2].SetActive (true);
			}
			if (GameConstant.level_slct == 7) {

				trucks.GetComponent<Rigidbody> ().isKinematic = false;
				cary_obj [4].SetActive (true);
				pick_obj [4].SetActive (false);
				rock [3].SetActive (false);
				rings [3].SetActive (true);
			}
			if (GameConstant.level_slct == 8) {

				trucks.GetComponent<Rigidbody> ().isKinematic = false;
				cary_obj [5].SetActive (true);
				pick_obj [5].SetActive (false);
				rock [4].SetActive (false);
				rings [4].SetActive (true);
			}
			if (GameConstant.level_slct == 9) {

				trucks.GetComponent<Rigidbody> ().isKinematic = false;
				cary_obj [6].SetActive (true);
				pick_obj [6].SetActive (false);
				rock [5].SetActive (false);
				rings [5].SetActive (true);
				GameObject. Find("stag").GetComponent<AudioSource>().Play ();
			}
			if (GameConstant.level_slct == 10) {

				trucks.GetComponent<Rigidbody> ().isKinematic = false;
				cary_obj [7].SetActive (true);
				pick_obj [7].SetActive (false);
				rock [6].SetActive (false);
				rings [6].SetActive (true);
			}
		}


		// Levels 1 and 2 only freeze here; levels 3 to 9 share one set of steps, and level 10 ends
		// with the cutscene instead of the completion delay.
		if (other.gameObject.tag == "final_park") {

			trucks.GetComponent<Rigidbody> ().isKinematic = true;
		

			if (GameConstant.level_slct == 3) {

	                 fadeimg.SetActive (true);
				GameObject.Find("UIScript").GetComponent<UiManager>().time_panel.SetActive(false);
				// Level 3 shares entry 0 with level 2.
				cary_obj [0].SetActive (false);
		

				// Reveals the first child of the active object named "landobj", which must exist
				// and have at least one child.
				GameObject. Find("landobj").transform.GetChild(0).gameObject.SetActive(true);
GameObject.Find("UIScript").GetComponent<UiManager>().cashcount.text = GameConstant.cash_count[GameConstant.level_slct - 1].ToString();
				StartCoroutine ("cpmlt_fun");

			} 
			if (GameConstant.level_slct == 4) {

				 fadeimg.SetActive (true);
				GameObject.Find("UIScript").GetComponent<UiManager>().time_panel.SetActive(false);
				cary_obj [1].SetActive (false);
		
				GameObject. Find("landobj").transform.GetChild(0).gameObject.SetActive(true);
				GameObject.Find("UIScript").GetComponent<UiManager>().cashcount.text = GameConstant.cash_count[GameConstant.level_slct - 1].ToString();
				StartCoroutine ("cpmlt_fun");

			}
			if (GameConstant.level_slct == 5) {

				fadeimg.SetActive (true);
				GameObject.Find("UIScript").GetComponent<UiManager>().time_panel.SetActive(false);
				cary_obj [2].SetActive (false);
				GameObject.Find("UIScript").GetComponent<UiManager>().cashcount.text = GameConstant.cash_count[GameConstant.level_slct - 1].ToString();
				GameObject. Find("landobj").transform.GetChild(0).gameObject.SetActive(true);
				StartCoroutine ("cpmlt_fun");

			}
			if (GameConstant.level_slct == 6) {

				 fadeimg.SetActive (true);
				GameObject.Find("UIScript").GetComponent<UiManager>().time_panel.SetActive(false);
				cary_obj [3].SetActive (false);
				GameObject.Find("UIScript").GetComponent<UiManager>().cashcount.text = GameConstant.cash_count[GameConstant.level_slct - 1].ToString();
				GameObject. Find("landobj").transform.GetChild(0).gameObject.SetActive(true);
				StartCoroutine ("cpmlt_fun");

			}
			if (GameConstant.level_slct == 7) {

				 fadeimg.SetActive (true);
				cary_obj [4].SetActive (false);
				GameObject.Find("UIScript").GetComponent<UiManager>().time_panel.SetActive(false);
				GameObject.Find("UIScript").GetComponent<UiManager>().cashcount.text = GameConstant.cash_count[GameConstant.level_slct - 1].ToString();
				GameObject. Find("landobj").transform.GetChild(0).gameObject.SetActive(true);
				StartCoroutine ("cpmlt_fun");

			}
			if (GameConstant.level_slct == 8) {

				 fadeimg.SetActive (true);
				GameObject.Find("UIScript").GetComponent<UiManager>().time_panel.SetActive(false);
				cary_obj [5].SetActive (false);
				GameObject.Find("UIScript").GetComponent<UiManager>().cashcount.text = GameConstant.cash_count[GameConstant.level_slct - 1].ToString();
				GameObject. Find("landobj").transform.GetChild(0).gameObject.SetActive(true);
				StartCoroutine ("cpmlt_fun");

			}

			if (GameConstant.level_slct == 9) {

				fadeimg.SetActive (true);
				cary_obj [6].SetActive (false);
				GameObject.Find("UIScript").GetComponent<UiManager>().time_panel.SetActive(false);
				GameObject.Find("UIScript").GetComponent<UiManager>().cashcount.text = GameConstant.cash_count[GameConstant.level_slct - 1].ToString();
				GameObject. Find("landobj").transform.GetChild(0).gameObject.SetActive(true);
				StartCoroutine ("cpmlt_fun");

			}
			if (GameConstant.level_slct == 10) {

				 fadeimg.SetActive (true);
				GameObject.Find("UIScript").GetComponent<UiManager>().time_panel.SetActive(false);
				cary_obj [7].SetActive (false);
				GameObject.Find("UIScript").GetComponent<UiManager>().cashcount.text = GameConstant.cash_count[GameConstant.level_slct - 1].ToString();
				GameObject. Find("landobj").transform.GetChild(0).gameObject.SetActive(true);
				// Only cpmlt_fun sets ring_bool in this script, so level 10 never raises it here
				// and UiManager's ring-based completion is not reached by this path.
				StartCoroutine ("cutscn_fun");

			}
		
		}

		
		if (other.gameObject.tag == "ring_tag") {

			// Destroying the ring makes each ring count once; UiManager compares ring_count with
			// the level's total from toatlring.
			Destroy (other.gameObject);
			GameObject. Find("Hit_01").GetComponent<ParticleSystem>().Play ();
			GameObject. Find("coin").GetComponent<AudioSource>().Play ();
			GameConstant.ring_count++;

		}


		if (other.gameObject.tag == "failed_tag") {


	
			// Scaled-time wait: if a pause sets timeScale to 0 first, the failure call is held
			// until time runs again.
			yield return new WaitForSeconds (1.5f);
			GameObject.Find("UIScript").GetComponent<UiManager>().level_failed();
		}

	}
	/// <summary>
	/// Four seconds after delivery, raises ring_bool; UiManager then completes the level only while
	/// ring_count equals the level's total, and the flag stays set until that holds.
	/// </summary>
	IEnumerator cpmlt_fun()
	{
		yield return new WaitForSeconds (4);

		GameConstant.ring_bool = true;
	}

	void OnCollisionEnter(Collision col) {
		if (col.collider.tag == "falldown_tag") {
		}

	}

	/// <summary>
	/// After two seconds, turns on the cutscene and skip objects and hides the vehicles, final
	/// parking, rcc_cam and rcc_can so that nothing else draws or takes input over the cutscene.
	/// </summary>
	IEnumerator cutscn_fun()
	{
		yield return new WaitForSeconds (2);
		cutscn.SetActive (true);
		skip.SetActive (true);
		vehicles.SetActive (false);
		final_parking.SetActive (false);
		rcc_cam.SetActive (false);
		rcc_can.SetActive (false);
	}


}
