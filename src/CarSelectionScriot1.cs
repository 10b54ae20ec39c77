/*
 * Drives the car selection screen. Start resets the choice to car 0, marks car 0 as owned in
 * PlayerPrefs and shows the saved coin total. The arrow buttons then step GameConstant.car_slct
 * through cars 0 to 3, and after each move checkUnlocked reads the "cars"+index flag to show
 * either the play button or the buy button with its price. buyCar spends coins from the
 * "CheckPoint" key, and ok_butn undoes the lock-out that a failed purchase applies. Play shows the
 * loading object for one second, then opens LevelSelection, which receives the choice through the
 * static car_slct.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class CarSelectionScriot1 : MonoBehaviour
{

    public GameObject[] cars, coin_bar;
    public GameObject car_panel, buyBTN, buyDialuge, PlayButton;

    public Text scoretext, lock_txt;

    public int unlock_int;

    public GameObject loading;
    public GameObject cars_obj;
    public GameObject unlock_panel;
    /// <summary>
    /// Prices are strings indexed by car number; buyCar reads the selected one with int.Parse, so
    /// each entry must be a plain integer.
    /// </summary>
    public string[] costofcars;

    void Start()
    {
        GameConstant.car_slct = 0;
        scoretext.text = string.Empty;
        Time.timeScale = 1;
        cars_obj.SetActive(true);

		// Car 0 is owned on every visit because its flag is set to 1 here, and "cars" is reset to
		// match the car shown.
		PlayerPrefs.SetInt ("cars", 0);
		PlayerPrefs.SetInt ("cars" + 0, 1);

        int score = PlayerPrefs.GetInt("CheckPoint");

        scoretext.text = string.Empty+score;

        checkUnlocked();

		AdManagerNew.Load_FB_Interstitial ();
    }

    void Update()
    {
        
    }

    public void next_buton()
    {
        GameObject.Find("left").GetComponent<Button>().interactable = true;

        // Stepping stops at index 3, where a further press only disables "right". Only the car at
        // the new index stays active: moving from 1 to 2 hides cars 0, 1 and 3.
        if (GameConstant.car_slct < 3)
        {
            GameConstant.car_slct++;
            for (int i = 0; i <= 3; i++)
            {
                if (i != GameConstant.car_slct)
                {
                    cars[i].SetActive(false);
                }
                else
                {
                    cars[i].SetActive(true);
					Debug.Log (i);
					PlayerPrefs.SetInt ("cars", i);
                }
            }
        }
        else
        {
            GameObject.Find("right").GetComponent<Button>().interactable = false;
        }
        checkUnlocked();
    }

    public void back_button()
    {
        GameObject.Find("right").GetComponent<Button>().interactable = true;

        // Works like next_buton in the other direction: stepping stops at 0, where a further press
        // disables "left".
        if (GameConstant.car_slct > 0)
        {
            GameConstant.car_slct--;
            for (int i = 0; i <= 3; i++)
            {
                if (i != GameConstant.car_slct)
                {
                    cars[i].SetActive(false);
                }
                else
                {
                    cars[i].SetActive(true);
					Debug.Log (i);
					PlayerPrefs.SetInt ("cars", i);
                }
            }
        }
        else
        {
            GameObject.Find("left").GetComponent<Button>().interactable = false;
        }
        checkUnlocked();
    }

    public void play_buton()
    {
		cars_obj.SetActive (false);
        StartCoroutine("loading_func");
    }

    public void cross_buton()
    {
        car_panel.SetActive(true);
        // Restores Unlock, left and right but not "back", which only ok_butn re-enables.
        GameObject.Find("Unlock").GetComponent<Button>().interactable = true;
        GameObject.Find("left").GetComponent<Button>().interactable = true;
        GameObject.Find("right").GetComponent<Button>().interactable = true;
    }

    public void scene_back_btn()
    {
		AdManagerNew.Ads ();
        cars_obj.SetActive(false);
        
        Application.LoadLevel("MainPage");
    }

    public void checkUnlocked()
    {
        // A missing flag reads as 0, so any car never bought counts as locked.
        int check = PlayerPrefs.GetInt("cars" + GameConstant.car_slct, 0);
        if (check == 1)
        {
            buyBTN.SetActive(false);
            buyDialuge.SetActive(false);
            PlayButton.SetActive(true);
        }
        else
        {
            lock_txt.text = costofcars[GameConstant.car_slct];
            buyBTN.SetActive(true);
            buyDialuge.SetActive(true);
            PlayButton.SetActive(false);
        }
    }

    public void buyCar()
    {
        int check = PlayerPrefs.GetInt("CheckPoint");
        int val = int.Parse(costofcars[GameConstant.car_slct]);

        // Example: with 500 coins and a price of "300", 200 is saved to "CheckPoint" and the car's
        // flag is set to 1. With 200 coins the unlock panel opens and all four navigation buttons
        // stay disabled until ok_butn.
        if (check < val)
        {
            unlock_panel.SetActive(true);
            car_panel.SetActive(false);
            GameObject.Find("left").GetComponent<Button>().interactable = false;
            GameObject.Find("right").GetComponent<Button>().interactable = false;
            GameObject.Find("Unlock").GetComponent<Button>().interactable = false;
            GameObject.Find("back").GetComponent<Button>().interactable = false;
        }

        if (check >= val)
        {
            check = check - val;
            PlayerPrefs.SetInt("CheckPoint", check);
            PlayerPrefs.SetInt("cars" + GameConstant.car_slct, 1);
            scoretext.text = string.Empty + check;
            checkUnlocked();
        }
    }

    IEnumerator loading_func()
	{
        loading.SetActive(true);
		// WaitForSeconds uses scaled time, which Start sets to 1 so that this delay runs.
		yield return new WaitForSeconds(1);
        Application.LoadLevel("LevelSelection");
    }

    public void ok_butn()
    {
        unlock_panel.SetActive(false);
        car_panel.SetActive(true);
        GameObject.Find("left").GetComponent<Button>().interactable = true;
        GameObject.Find("right").GetComponent<Button>().interactable = true;
        GameObject.Find("Unlock").GetComponent<Button>().interactable = true;
        GameObject.Find("back").GetComponent<Button>().interactable = true;
    }
}
