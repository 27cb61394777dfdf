/*
 * Game-over screen: Start turns the saved distance into cash and shows the last hit, distance,
 * cash and best distance. It then updates best and total distance, may unlock the next level and
 * picks the map image. The buttons load the garage or game scene.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Globalization;

public class controlGameOver : MonoBehaviour {
	public GameObject crashText;
	public GameObject roadLength;
	public float distanceFloat;
	public Sprite[] mapImages;

	public virtual void Start(){
		// Cash grows by five per rounded distance unit; e.g. 52.35 rounds to 52 and adds 260.
		PlayerPrefs.SetInt("cash",(int)(PlayerPrefs.GetInt("cash") + Mathf.Round(float.Parse(PlayerPrefs.GetString("roadLength"), CultureInfo.InvariantCulture.NumberFormat)) * 5));
		GameObject.Find("crashText").GetComponent<Text>().text = "Last hit: <b>" + PlayerPrefs.GetString("crash") + "!</b>";
		GameObject.Find("roadLength").GetComponent<Text>().text = "Distance: <b>" + PlayerPrefs.GetString("roadLength") + "</b>";
		GameObject.Find("cash").GetComponent<Text>().text = "Current cash: $<b>" + PlayerPrefs.GetInt("cash") + "</b>";
		// The best distance is shown before it is updated below, so it displays the previous
		// record.
		GameObject.Find("bestDistance").GetComponent<Text>().text = "Best Distance: " + PlayerPrefs.GetFloat("bestDistance");
		distanceFloat = float.Parse(PlayerPrefs.GetString("roadLength"), CultureInfo.InvariantCulture.NumberFormat);
		print(distanceFloat);
		if (distanceFloat > PlayerPrefs.GetFloat("bestDistance")){
			PlayerPrefs.SetFloat("bestDistance",distanceFloat);
		}
		PlayerPrefs.SetFloat("totalDistance",PlayerPrefs.GetFloat("totalDistance") + distanceFloat);
		// A level unlocks only when this run was on the highest unlocked level and covered more
		// than 50.
		if (PlayerPrefs.GetInt("currentLevel") == PlayerPrefs.GetInt("levels"))
			if (distanceFloat > 50)
				PlayerPrefs.SetInt("levels",PlayerPrefs.GetInt("levels") + 1);		
		PlayerPrefs.Save();
		GameObject.Find("map").GetComponent<Image>().sprite = mapImages[PlayerPrefs.GetInt("num")];
	}

	public virtual void OnMenu(){
		Application.LoadLevel("garage");
	}

	public virtual void OnMoreGames(){
		Application.OpenURL("market://search?q=pub:DalvaTra");
	}

	public virtual void OnReplay(){
		Application.LoadLevel("game1");
	}
}
