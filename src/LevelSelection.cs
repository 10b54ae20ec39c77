/*
 * Lets the player choose a level. Buttons up to the saved progress are unlocked, and a choice is
 * stored in GameConstant.level_slct before loading starts.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class LevelSelection : MonoBehaviour
{
    public GameObject[] butons,locks;
	private int levl_unlock;
    public GameObject loading;
    public GameObject mode_panel;
    // Use this for initialization
    void Start()
    {
		// The loop is inclusive: a saved "level" of 2 unlocks buttons 0, 1 and 2. An unset key
		// gives 0, which leaves only the first button open.
		for (int i = 0; i <= PlayerPrefs.GetInt ("level"); i++) {

			butons [i].GetComponent<Button> ().interactable = true;
			locks [i].SetActive (false);

		}
        Time.timeScale = 1;
		AdManagerNew.Load_FB_Interstitial ();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void level_butons(int btns)
    {
        GameConstant.level_slct = btns;
        StartCoroutine("loading_func");
    }

    public void back_buton()
    {
		AdManagerNew.Ads ();
        Application.LoadLevel("car selection");
    }
    IEnumerator loading_func()
    {
        loading.SetActive(true);
        yield return new WaitForSeconds(1);
        // Level 1 goes through the cut scene, which then loads gameplay itself.
        if (GameConstant.level_slct == 1)
        {
            Application.LoadLevel("CutScene");
        }
        else
        {
            Application.LoadLevel("gameplay");
        }
    }
}
