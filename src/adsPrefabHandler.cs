/*
 * Removes this object when Awake finds more than one object tagged "ad".
 */
using UnityEngine;

public class adsPrefabHandler : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		GameObject[] objs = GameObject.FindGameObjectsWithTag ("ad");
		if (objs.Length > 1)
			Destroy (this.gameObject);
	}
}
