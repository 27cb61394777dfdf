/*
 * Picks a landscape or portrait background from the screen's shape and goes straight to menu once
 * terms equals 1. Agreeing stores that flag, disagreeing quits, and OnLink opens the policy page.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class controlTerms : MonoBehaviour {
	public Sprite landscape;
	public Sprite portrait;
	public void Start () {
		if (Screen.width > Screen.height)
			GameObject.Find("Canvas").GetComponent<Image>().sprite = landscape;
		else GameObject.Find("Canvas").GetComponent<Image>().sprite = portrait;
		if(PlayerPrefs.GetInt ("terms",0) == 1) Application.LoadLevel("menu");
	}	
		public void OnLink() {
		Application.OpenURL ("http://www.game-studio.example/privacy-policy.php");
	}
	public void OnAgree() {PlayerPrefs.SetInt("terms",1);PlayerPrefs.Save();Application.LoadLevel("menu");}
	public void OnDisagree() {Application.Quit();}
}
