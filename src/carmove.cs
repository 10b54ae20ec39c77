using UnityEngine;

public class carmove : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Spins about the Y axis at 50 degrees per second, whatever the frame rate.
        gameObject.transform.Rotate(new Vector3(0,50*Time.deltaTime,0));
	}
}
