/*
 * Frees this object from its parent when it hits something. If the hit is terrain or a failure
 * trigger, the level ends one second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class fallingobjScript : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Unity runs OnCollisionEnter as a coroutine when it returns IEnumerator, which allows the
    /// wait before level_failed.
    /// </summary>
    IEnumerator OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "terain_tag" || col.gameObject.tag == "failed_tag")
        {
            gameObject.transform.parent = null;
            gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
            yield return new WaitForSeconds(1);
            GameObject.Find("UIScript").GetComponent<UiManager>().level_failed();
         }
        else if(col.gameObject.tag=="unchild")
        {
            Debug.Log("here");
            gameObject.transform.parent = null;
            // An "unchild" hit frees the object and hides the obstacle without failing the level.
            col.gameObject.SetActive(false);
            gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        }
    }
}
