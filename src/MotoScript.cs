/*
 * Tracks the rider's health, power-up timers, collected cash and distance, and ends the run.
 * Trigger hits and pickups change health, timers and PlayerPrefs. Update counts the timers down,
 * refreshes the HUD and, once health reaches 0, starts a three-second countdown to the gameOver
 * scene. Crash damage uses ControlGame's viteza, and ControlGame reads decreaseTimeOver to mute
 * the engine.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Globalization;

[RequireComponent(typeof(AudioSource))]
public class MotoScript : MonoBehaviour {
	public GameObject moto;	
	public GameObject collect;
	public GameObject dollarCollect;
	public GameObject starCollect;
	public GameObject sphereCollect;
	public GameObject distanceDisplay;
	public bool starActive,sphereActive;
	public GameObject sphere,star,sphereTime,starTime,dollarValue,healthValue,control;
	public float roadLength,startPos,starTimeValue,sphereTimeValue;
	public AudioClip crashSound,hornSound,collectSound,coneHit;
	public float health = 100;
	public bool decreaseTimeOver;
	public float timeOver;

	public virtual void Start(){
		timeOver = 3;
		moto = GameObject.Find("moto");
		collect = GameObject.Find("Collect");
		startPos = moto.transform.position.z;
		dollarCollect = GameObject.Find("DollarCollect");
		starCollect = GameObject.Find("StarCollect");
		sphereCollect = GameObject.Find("SphereCollect");	
		distanceDisplay = GameObject.Find("Distance");
		sphere = GameObject.Find("Sphere");
		star = GameObject.Find("Star");
		sphereTime = GameObject.Find("SphereTimeValue");
		starTime = GameObject.Find("StarTimeValue");
		control = GameObject.Find("!control");
		dollarValue = GameObject.Find("DollarValue");
		healthValue = GameObject.Find("HealthValue");
		starActive = false;
		sphereActive = false;
	}

	public virtual void Update(){
		if (Time.timeScale == 1){
			// Set when health runs out; timeOver starts at 3, so gameOver loads after three
			// seconds of unpaused time.
			if (decreaseTimeOver){
				timeOver -= Time.deltaTime;
				if (timeOver <= 0)
					Application.LoadLevel("gameOver");
			}
			// A star or sphere pickup keeps the rider immune while its time is left.
			starTimeValue = Mathf.Max(0,starTimeValue - Time.deltaTime);
			starActive = starTimeValue > 0;
			starTime.GetComponent<Text>().text = "" + Mathf.Floor(starTimeValue);
			sphereTimeValue = Mathf.Max(0,sphereTimeValue - Time.deltaTime);
			sphereActive = sphereTimeValue > 0;
			sphereTime.GetComponent<Text>().text = "" + Mathf.Floor(sphereTimeValue);
			// Health is rounded and floored at 0 before it is shown, so a 60-point hit at 40
			// health shows 0.
			health = Mathf.Max(0,Mathf.RoundToInt(health));
			healthValue.GetComponent<Text>().text = "" + health;
			if (health <= 0){
				decreaseTimeOver = true;
				// Lifts the bike 10000 units and shows the game-over panel; this repeats every
				// frame until the scene changes.
				Vector3 bikePosition = GameObject.Find("bike").transform.position;
				bikePosition.y += 10000;
				GameObject.Find("bike").transform.position = bikePosition;
				GameObject.Find("GameOverPanel").GetComponent<Image>().enabled = true;
			}
			// Distance is forward travel rounded to one decimal, then divided by 10; e.g. 523.47
			// units gives 52.35.
			distanceDisplay.GetComponent<Text>().text = "Distance: " + (Math.Round(moto.transform.position.z - startPos, 1) / 10);
		}
	}

	public virtual void OnTriggerEnter(Collider c){
		// Crash objects have no effect while a star or sphere timer is running.
		if (c.tag == "crash" && sphereActive == false && starActive == false){
			if (c.name != "trafficCone"){
				GetComponent<AudioSource>().PlayOneShot(hornSound);
				GetComponent<AudioSource>().PlayOneShot(crashSound);
				// Damage scales with speed: at viteza 2 a hit costs 60 health, while traffic cones
				// always cost 10.
				health -= control.GetComponent<ControlGame>().viteza * 30;
			} else {
				health -= 10;
				GetComponent<AudioSource>().PlayOneShot(coneHit);
			}			
			// The last hit and the distance are saved for the game-over scene; invariant culture
			// keeps the decimal point parseable there.
			PlayerPrefs.SetString("crash",c.name);
			roadLength = (float)(Math.Round(moto.transform.position.z - startPos, 1) / 10);
			PlayerPrefs.SetString("roadLength",roadLength.ToString(CultureInfo.InvariantCulture));
			PlayerPrefs.Save();
		}
		if (c.tag == "collect"){
			GetComponent<AudioSource>().PlayOneShot(collectSound);
			// Dollars add 100 to both the HUD value and saved cash; stars and spheres each add
			// five seconds on top of any time left.
			if (c.name == "DollarCollect"){
				dollarValue.GetComponent<Text>().text = "+" + (float.Parse(dollarValue.GetComponent<Text>().text, CultureInfo.InvariantCulture.NumberFormat) + 100);
				PlayerPrefs.SetInt("cash",PlayerPrefs.GetInt("cash") + 100);
				PlayerPrefs.Save();
			} else if (c.name == "StarCollect")
				starTimeValue += 5;
			else if (c.name == "SphereCollect")
				sphereTimeValue += 5;
		}
	}
}
