using UnityEngine;
using UnityEngine.UI;

public class FadeManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
        gameObject.GetComponent<Image>().color = new Color(0,0,0,1);
	}
    void OnEnable()
    {
        // Fades to alpha 0.2 over 0.1 seconds, ignoring Time.timeScale.
        gameObject.GetComponent<Image>().CrossFadeAlpha(0.2f, 0.1f, true);
    }
	// Update is called once per frame
	void Update () {
	
	}
}
