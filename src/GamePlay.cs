/*
 * Builds the gameplay scene in Awake from GameConstant. It activates the selected level, its spawn
 * marker and the selected tractor, moves the tractor onto the marker's position and rotation, and
 * picks the trolley and terrain from the level number.
 */
using UnityEngine;

public class GamePlay : MonoBehaviour
{
    public GameObject[] levels;
    public GameObject[] cube,tracotr_obj;
    public GameObject tractor,modeltroly,levelcolider;
    public GameObject terin1,terin2,terin3;

    public Vector3 pos;
    public Quaternion rotate;

    void Awake()
    {
        levels[GameConstant.level_slct-1].SetActive(true);

        cube[GameConstant.level_slct-1].SetActive(true);

        tracotr_obj[GameConstant.car_slct].SetActive(true);

        // This search must come after the tractor variant is activated, because the tag search
        // only finds active objects.
        tractor = GameObject.FindGameObjectWithTag("tractor_tag");

        pos = cube[GameConstant.level_slct-1].transform.position;

        rotate=cube[GameConstant.level_slct-1].transform.rotation;
     
        tractor.transform.position=pos;

        tractor.transform.rotation=rotate;

        Time.timeScale=1;
        // Level 1 hides the trolley model and enables levelcolider; every other level shows the
        // trolley instead.
        if (GameConstant.level_slct == 1)
        {   
            modeltroly.SetActive(false);

            levelcolider.SetActive(true);
            }
        else
        {
            modeltroly.SetActive(true);
            levelcolider.SetActive(false);
            }

        // Terrain by level: 1 to 4 use terin1, 5 to 7 use terin2 and 8 to 10 use terin3. Any other
        // value leaves the terrains as they are in the scene.
        if(GameConstant.level_slct==1||GameConstant.level_slct==2||GameConstant.level_slct==3||GameConstant.level_slct==4)
        {
            terin1.SetActive(true);
            terin2.SetActive(false);
            terin3.SetActive(false);
            }

        if(GameConstant.level_slct==5||GameConstant.level_slct==6||GameConstant.level_slct==7)
        {
            terin1.SetActive(false);
            terin2.SetActive(true);
            terin3.SetActive(false);
            }

        if (GameConstant.level_slct == 3)
        {
            // Level 3 also switches on the first child of the object named "pickobj".
            GameObject.Find("pickobj").transform.GetChild(0).gameObject.SetActive(true);
        }
        if(GameConstant.level_slct==8 || GameConstant.level_slct == 9 || GameConstant.level_slct == 10)
        {
            terin2.SetActive(false);
            terin1.SetActive(false);
            terin3.SetActive(true);
        }
    }
    void Start()
    {
		AdManagerNew.Load_FB_Interstitial ();
    }

    void Update()
    {

    }
}
