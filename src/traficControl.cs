/*
 * Recycles one traffic car around the moto by respawning it 120 to 169 units ahead in one of four
 * lanes. Lanes above x 14 drive toward +z, and the rest turn 180° and drive toward -z. Everything
 * in Update runs only at timeScale 1, so the side panel's pause freezes traffic.
 */
using UnityEngine;

[System.Serializable]
public partial class traficControl : MonoBehaviour {
	public float viteza;
	public float avans;
	public GameObject moto;
	public bool backoff;
	public float carHeight;
	public GameObject bike;
	public int[] side; 
	public int count;
	public float counter;
	public int trafficDensity;
	public bool show;
	public float blinkCounter;
	public float totalBlinkCount;
	public float initSpin;
	public int directie;
	public bool newCar;

	public void Start () {
		moto = GameObject.Find("moto");
		bike = GameObject.Find("bike");
		side = new int[4]; side[0] = 5; side[1] = 13; side[2] = 21; side[3] = 28;
		carHeight = transform.position.y;
		transform.position = new Vector3(transform.position.x, transform.position.y + 100, transform.position.z);
		viteza = Random.Range(3,8)*0.1f;
		avans = Random.Range(0,50);	
		transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z + avans);
		
		trafficDensity = 1;
		show = false;
		
		totalBlinkCount = 2.1f;
		initSpin = transform.localEulerAngles.y;
		PutCarOnTheRoad();
	}
	
	public void Update () {
		if (Time.timeScale == 1) {
			counter += Time.deltaTime;
			// Density cycles 1, 2, 3, 4, 1 every 35 unpaused seconds. A respawned car is visible
			// when Random.Range(0,4) < density, so density 1 shows about one car in four.
			if (counter > 35) {if (trafficDensity == 4) trafficDensity = 1; else trafficDensity++; counter = 0;}
		
			// The car respawns once the moto is more than 80 units past it or it is more than 200
			// units ahead.
			if (moto.transform.position.z - transform.position.z > 80)
				PutCarOnTheRoad();
					
			if (moto.transform.position.z - transform.position.z < -200){
				PutCarOnTheRoad();}
			transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z + viteza * directie);
			// Contact with the moto sets this to 0 and respawn sets it to 2.1, so Blink runs for
			// about two seconds after a contact.
			if (totalBlinkCount < 2)
				{Blink();
				totalBlinkCount += Time.deltaTime;}
		}
	} 
	
	public void OnTriggerStay(Collider c) {
		backoff = false;
		// A car behind the moto drops to 0.01. Blinking starts unless MotoScript reports
		// sphereActive or starActive.
		if (c.tag == "moto"){
			if (transform.position.z < c.transform.position.z)
			{viteza = 0.01f;
			viteza = Mathf.Clamp(viteza, 0.01f, 0.8f);}
			backoff = true;
			if(!bike.GetComponent<MotoScript>().sphereActive && !bike.GetComponent<MotoScript>().starActive)
			totalBlinkCount = 0;
		}
		if (c.tag == "traffic" && !backoff) {
		if (transform.position.z < c.transform.position.z)
			viteza -= 0.01f;
		else if (!backoff)
			viteza += 0.01f;
		// Touching cars change speed by 0.01 per call: the rear car slows, the front one speeds
		// up, both kept within 0.3 to 0.8.
		viteza = Mathf.Clamp(viteza, 0.3f, 0.8f);
		}
	}
		
	public void PutCarOnTheRoad() {
		avans = Random.Range(120,170);	
		transform.position = new Vector3(transform.position.x, transform.position.y, moto.transform.position.z + avans);
		viteza = Random.Range(3,8)*0.1f;
		int side1 = side[Random.Range(0, side.Length)];
		transform.position = new Vector3(side1, transform.position.y, transform.position.z);
		int ramai = Random.Range(0,4);
		// Hidden cars sit at y 100 but still move and respawn like visible ones.
		if (ramai < trafficDensity) {transform.position = new Vector3(transform.position.x, carHeight, transform.position.z);}
		else {transform.position = new Vector3(transform.position.x, 100, transform.position.z);}
		
		count++;
		totalBlinkCount = 2.1f;
		if(transform.position.x > 14) {
			transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, initSpin, transform.localEulerAngles.z);
			directie = 1;
		}
		else {
			transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, initSpin+180, transform.localEulerAngles.z);
			directie = -1;
		}
	}
}
