/*
 * Runs the main menu: Start shows a banner, sets timeScale to 1 so the menu is not left paused,
 * and preloads an interstitial. Each button plays the horn-tagged sound before acting: it loads
 * the next scene after a loading screen, quits, opens a store page or sets global volume.
 */
using UnityEngine;
using System.Collections;


public class MainpageScript : MonoBehaviour {
	
	private GameObject myhorn;
	public GameObject loading;
	void  Start () {
		AdManagerNew.Showbanner ();
		Time.timeScale = 1;
		AdManagerNew.Load_FB_Interstitial ();
      
	}
	void  Update () {
		
		
		
	}
	public void  play_buton (){

		StartCoroutine ("loading_func");


		// The coroutine has already shown the loading panel before this line, and the one-second
		// wait lets the horn play before the scene changes.
		GameObject.FindGameObjectWithTag ("horn").GetComponent<AudioSource> ().Play ();
	}
	public void  exit_buton (){
		GameObject.FindGameObjectWithTag ("horn").GetComponent<AudioSource> ().Play ();
Application.Quit ();
	}
	public void more_buton(){
		GameObject.FindGameObjectWithTag ("horn").GetComponent<AudioSource> ().Play ();
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");
	}
	public void rate_buton(){
		GameObject.FindGameObjectWithTag ("horn").GetComponent<AudioSource> ().Play ();
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.examplestudio.tractor.farming");
	}
	/// <summary>
	/// 1 mutes every sound through AudioListener.volume, 2 restores full volume, and any other
	/// value changes nothing.
	/// </summary>
	public void  sound_buton ( int  snd  ){

		if (snd == 1) {
			AudioListener.volume = 0;
		

		} 
		if (snd == 2) {
			AudioListener.volume = 1;
		
		} 
	}
	IEnumerator loading_func()
	{
		loading.SetActive (true);
		yield return new WaitForSeconds (1);
		Application.LoadLevel("car selection");

	}
	
}
