/*
 * When an object tagged "troly_tag" enters this trigger, a coroutine freezes the truck, fades the
 * screen, hides the timer panel, swaps the trolley for its model, shows the level's cash, then
 * sets a shared flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class ColliderScript : MonoBehaviour
{
    public GameObject troly;
    public GameObject model_troly;
    public GameObject fadeimg;

    void Awake()
    {
		// WaitForSeconds uses scaled time, so a timeScale left at zero would stall the sequence
		// below.
		Time.timeScale = 1;
    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Unity runs this IEnumerator as a coroutine, so each wait pauses the sequence without
    /// blocking frames.
    /// </summary>
    IEnumerator OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "troly_tag")
        {
            GameObject.Find("Model_Truck1").GetComponent<Rigidbody>().isKinematic = true;

            yield return new WaitForSeconds(0.2f);
            fadeimg.SetActive(true);
            GameObject.Find("UIScript").GetComponent<UiManager>().time_panel.SetActive(false);
            yield return new WaitForSeconds(1f);
            troly.SetActive(false);
            model_troly.SetActive(true);
            // level_slct is one-based, so level 1 reads cash_count[0].
            GameObject.Find("UIScript").GetComponent<UiManager>().cashcount.text = GameConstant.cash_count[(GameConstant.level_slct - 1)].ToString();
            yield return new WaitForSeconds(1.5f);
            GameConstant.ring_bool = true;
        }
    }
}
