/*
 * Menu button handlers: each plays the click sound on this object's AudioSource, then opens a
 * store search or loads the garage or levels scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class Buttons : MonoBehaviour {
	public AudioClip clickSound;

	public virtual void OnMoreGames(){
		GetComponent<AudioSource>().PlayOneShot(clickSound);
		Application.OpenURL("market://search?q=pub:DalvaTra");
	}

	public virtual void OnPlay(){
		// Turns on the loading panel and its text before the scene load starts.
		GameObject.Find("LoadingPanel").GetComponent<Image>().enabled = true;
		GameObject.Find("Loading...").GetComponent<Text>().enabled = true;
		GetComponent<AudioSource>().PlayOneShot(clickSound);
		Application.LoadLevel("garage");
	}

	public virtual void OnNext(){
		GetComponent<AudioSource>().PlayOneShot(clickSound);
		Application.LoadLevel("levels");
	}
}
