/*
 * Slides a side panel on screen, pausing the game while it is open. The panel is filled from a
 * promo reply split on "|" into an image URL, a market link and a one-digit flag. The downloaded
 * image becomes the sprite of two Images, and the link goes to ExitCanvas's ExitScript and to
 * OnImage.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[System.Serializable]
public class sageata : MonoBehaviour {
	public string appId;
	private string link;
	private WWW www;
	private string result;
	private string linkImagine;
	private string linkMarket;
	private int access;
	private GameObject imagine;
	private float w;
	private float h;
	private Sprite spriteImage;
	public Sprite e;
	public Sprite sageataI;
	private float pozitiaToGo;
	private GameObject sb;

	public IEnumerator Start() {
		link = "http://www.promo-server.example/ads.php?market_id="+appId;
		print(link);
		
		// The panel starts 1.5 screen widths across, off the right edge, and OnSageataLeft targets
		// 0.5 widths.
		pozitiaToGo = Screen.width*1.5f;
		sb = GameObject.Find("SageataBackground");
		var pos = sb.transform.position;
		pos.x = pozitiaToGo;
		sb.transform.position = pos;
	
		imagine = GameObject.Find("SageataImage");
       	www = new WWW(link);
       	yield return www; //wait for results
       	result = www.text;
		
		// The reply "a|b|1" gives linkImagine "a", linkMarket "b" and access 1. A reply with fewer
		// than two "|" makes Substring throw and ends the coroutine.
		linkImagine = result.Substring(0, result.IndexOf("|"));
		result = result.Substring(result.IndexOf("|")+1);
		linkMarket = result.Substring(0, result.IndexOf("|"));
		result = result.Substring(result.IndexOf("|")+1);
		access = int.Parse(result.Substring(0,1));
			www = new WWW(linkImagine);	//create a new www connection to the server.
			yield return www;     //wait for results
			w = www.texture.width;
			h = www.texture.height;
			spriteImage = Sprite.Create(www.texture, new Rect(0, 0, w, h), new Vector2(0, 0));
			imagine.GetComponent<Image>().sprite = spriteImage;
			GameObject.Find("newGameExit").GetComponent<Image>().sprite = spriteImage;
			GameObject.Find("ExitCanvas").GetComponent<ExitScript>().link = linkMarket;
	}
	public void Update () {
		// Each frame closes 60% of the remaining gap: at width 1000, moving from 1500 toward 500
		// goes to 900, then 660. Update still runs at timeScale 0, so the slide works while the
		// game is paused.
		var p = Mathf.Lerp(sb.transform.position.x, pozitiaToGo, 0.6f);
		var pSageataBG = sb.transform.position;
		pSageataBG.x = p;
		sb.transform.position = pSageataBG;
	}
	public void OnSageataLeft () {
		pozitiaToGo = Screen.width*0.5f;
		Time.timeScale = 0;
	}
	public void OnSageataRight () {
		pozitiaToGo = Screen.width*1.5f;
		Time.timeScale = 1;
	}
	public void OnImage() {
		Application.OpenURL(linkMarket);
	}	
	public void Main () {
		DontDestroyOnLoad (this);
	}
}
