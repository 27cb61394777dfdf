using UnityEngine;
using UnityEngine.UI;

public class Buttons : MonoBehaviour {
	public AudioClip clickSound;

	public virtual void OnMoreGames(){
		GetComponent<AudioSource>().PlayOneShot(clickSound);
		Application.OpenURL("market://search?q=pub:DalvaTra");
	}

	public virtual void OnPlay(){
		((Image)GameObject.Find("LoadingPanel").GetComponent(typeof(Image))).enabled = true;
		((Text)GameObject.Find("Loading...").GetComponent(typeof(Text))).enabled = true;
		GetComponent<AudioSource>().PlayOneShot(clickSound);
		Application.LoadLevel("garage");
	}

	public virtual void OnNext(){
		GetComponent<AudioSource>().PlayOneShot(clickSound);
		Application.LoadLevel("levels");
	}
}
