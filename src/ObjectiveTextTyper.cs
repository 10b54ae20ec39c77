/*
 * Types out a Text component's starting string one character per letterSpeed seconds. It plays the
 * clip whenever the audio source is idle. The waits use scaled time, so typing stalls while
 * timeScale is 0.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ObjectiveTextTyper: MonoBehaviour
{
	Text textComp;
	string whatText;
	AudioSource source;
	public AudioClip clip;  
	public float letterSpeed = 0.05f;
	void Start()
	{
		textComp = GetComponent<Text>();
		if (GetComponent<AudioSource>() != null)
		{
			source = GetComponent<AudioSource>();
		}
		else
		{
			gameObject.AddComponent<AudioSource>();
			source = GetComponent<AudioSource>();
		}
		whatText = textComp.text;
		StartCoroutine(TypeText());
	}
	
	IEnumerator TypeText()
	{
		textComp.text = string.Empty;
		foreach (char letter in whatText.ToCharArray())
		{
			if (!source.isPlaying)
			{
				source.PlayOneShot(clip);
			}
			textComp.text += letter;
			yield return new WaitForSeconds(letterSpeed);
		}
	}
}
