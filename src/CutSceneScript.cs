/*
 * Plays a timed intro: the image and both men appear after seven seconds and the box half a second
 * later. skip_btn shows the loading object and opens gameplay one second after that.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;


public class CutSceneScript : MonoBehaviour
{
    public GameObject img;
    public GameObject men1;
    public GameObject men2;
    public GameObject box;
    public GameObject loading;
    // Use this for initialization
    IEnumerator Start()
    {
        // Resetting the time scale keeps the WaitForSeconds delays running even if an earlier
        // scene paused the game.
        Time.timeScale = 1;
        AudioListener.volume = 1.0f;
        yield return new WaitForSeconds(7);
        img.SetActive(true);
        men1.SetActive(true);
        men2.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        box.SetActive(true);
		AdManagerNew.Load_FB_Interstitial ();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void skip_btn()
    {
        StartCoroutine("loading_func");
    }

    IEnumerator loading_func()
    {
        loading.SetActive(true);
        yield return new WaitForSeconds(1);
        Application.LoadLevel("gameplay");
    }
}
