/*
 * Drives the player's ride each frame. The button handlers set foracc and lastButton, and Update
 * eases viteza toward a target speed, turns device tilt (or the editor's horizontal axis) into
 * sideways steering, moves the moto forward and the bike sideways, and refreshes the speed text,
 * button transparency and engine pitch. Start reads the chosen trailer and car from PlayerPrefs
 * and finds scene objects by name. Nothing moves while Time.timeScale is not 1, and MotoScript's
 * decreaseTimeOver mutes the engine.
 */
using UnityEngine;
using UnityEngine.UI;

public class ControlGame : MonoBehaviour {
	GameObject acceleratie;
	GameObject frana;
	GameObject cam;
	GameObject bike;
	GameObject moto;
	GameObject panel;
	GameObject speedValue;
	GameObject roata1;
	GameObject roata2;
	GameObject acc;
	GameObject brk;
	float rr;
	public int numarRemorca;
	public Vector3 pozitieCameraCuRemorca;
	public Vector3 rotatieCameraCuRemorca;
	public Vector3 pozitieCameraFaraRemorca;
	public Vector3 rotatieCameraFaraRemorca;
	public bool cuRemorca;
	public GameObject remorca;
	public float rotatieRemorca;
	public GameObject accelerometru;
	public GameObject[] bikes;
	public float viteza = 0.05f;
	public float curba;
	public float maxSpeed = 2.2f;
	public bool foracc = false;
	float x = 50,y = 50,w = 50,h = 50;
	string lastButton;
	public float[] pozitieCameraInFunctieDeRemorca;
	public GameObject[] masinile; //0-4
	public int cv;

	public virtual void Start(){
		pozitieCameraInFunctieDeRemorca = new float[4];
		pozitieCameraInFunctieDeRemorca[0] = -1034;
		pozitieCameraInFunctieDeRemorca[1] = -1275;
		pozitieCameraInFunctieDeRemorca[2] = -1200.3f;
		pozitieCameraInFunctieDeRemorca[3] = -1181;
		// The stored trailer number is a 1-based index, so it must be 1 to 4 here; e.g. trailer 2
		// picks -1275 as the camera height.
		pozitieCameraCuRemorca = new Vector3(130,pozitieCameraInFunctieDeRemorca[(PlayerPrefs.GetInt("remorca")-1)],966.0f);
		rotatieCameraCuRemorca = new Vector3(312.85f,180,0);
		pozitieCameraFaraRemorca = new Vector3(130,-639.1f,814.1f);
		rotatieCameraFaraRemorca = new Vector3(310.81f,180.002f,3.189348E-10f);
		numarRemorca = PlayerPrefs.GetInt("remorca");
		cuRemorca = true;
		acceleratie = GameObject.Find("acceleratie");
		frana = GameObject.Find("frana");
		bike = GameObject.Find("bike");
		moto = GameObject.Find("moto");
		cam = GameObject.Find("Main Camera");
		panel = GameObject.Find("DisplayPanel");
		speedValue = GameObject.Find("speedValue");
		acc = GameObject.Find("acceleratie");
		brk = GameObject.Find("frana");
		remorca = GameObject.Find("remorca" + PlayerPrefs.GetInt("remorca"));
		accelerometru = GameObject.Find("accelerometru");
		maxSpeed = 2;
		// The selected car is moved to local z -0.3, and cv keeps its index for the speed readout.
		Vector3 carPosition = masinile[PlayerPrefs.GetInt("car")].transform.localPosition;
		carPosition.z = -0.3f;
		masinile[PlayerPrefs.GetInt("car")].transform.localPosition = carPosition;
		cv = PlayerPrefs.GetInt("car");
	}

	public virtual void Update(){
		if (Time.timeScale == 1){
			// Shown speed is viteza*59 plus 5 per car index; e.g. viteza 2 with car 1 gives 118 +
			// 5 = 123 km/h.
			speedValue.GetComponent<Text>().text = (Mathf.RoundToInt(viteza * 59 + 5 * cv)) + " km/h";
			Quaternion bikeRotation = bike.transform.rotation;
			bikeRotation.x = 0;
			bike.transform.rotation = bikeRotation;
			// foracc is set by either button press; lastButton says which one it was.
			if (foracc == true){
				// Brake eases toward 0.05, accelerate toward maxSpeed (2 after Start), and no
				// button toward a cruising 0.25; the Lerp factor scales with deltaTime, so each
				// step only closes a small part of the gap.
				if (lastButton == "brk")
					viteza = Mathf.Lerp(viteza,0.05f,0.4f * Time.deltaTime);
				else if (lastButton == "acc")
					viteza = Mathf.Lerp(viteza,maxSpeed,0.25f * Time.deltaTime);
			} else if (foracc == false)
				viteza = Mathf.Lerp(viteza,0.25f,0.2f * Time.deltaTime);
			// Steering grows with speed: at viteza 2, a tilt of 0.5 moves the bike 0.35 units per
			// frame.
			curba = Input.acceleration.x * viteza * 0.35f;
			if (Application.platform == RuntimePlatform.WindowsEditor)
				curba += (Input.GetAxis("Horizontal") * viteza) * 0.35f;
			Vector3 motoPosition = moto.transform.position;
			motoPosition.z += viteza;
			moto.transform.position = motoPosition;
			Vector3 bikeAngles = bike.transform.localEulerAngles;
			// Because the interpolation factor is small, the yaw stays close to -curba*20.
			bikeAngles.y = Mathf.Lerp(-curba * 20,curba,0.26f * Time.deltaTime);
			bikeAngles.z = 0;
			bikeAngles.x = 0;
			bike.transform.localEulerAngles = bikeAngles;
			Vector3 bikePosition = bike.transform.position;
			bikePosition.x += curba;
			bike.transform.position = bikePosition;
			Vector3 bikeLocalPosition = bike.transform.localPosition;
			// Keeps the bike between local x -300 and 170 after steering.
			bikeLocalPosition.x = Mathf.Clamp(bikeLocalPosition.x,-300,170);
			bike.transform.localPosition = bikeLocalPosition;
			Color accColor = acc.GetComponent<Image>().color;
			// The buttons fade as speed rises: alpha is 50/viteza out of 255, e.g. about 0.78 at
			// 0.25 and about 0.1 at 2.
			accColor.a = (50 / viteza) / 255;
			acc.GetComponent<Image>().color = accColor;
			Color brkColor = brk.GetComponent<Image>().color;
			brkColor.a = (50 / viteza) / 255;
			brk.GetComponent<Image>().color = brkColor;
			// Engine pitch follows speed (viteza/1.5) and drops to zero once the crash countdown
			// has begun or the game is paused.
			if (bike.GetComponent<MotoScript>().decreaseTimeOver)
				GetComponent<AudioSource>().pitch = 0.0f;
			else
				GetComponent<AudioSource>().pitch = viteza / 1.5f;
		} else
			GetComponent<AudioSource>().pitch = 0;
		if (accelerometru != null)
			accelerometru.GetComponent<Text>().text = "" + curba;
	}

	public virtual void OnBrk(){
		lastButton = "brk";
		foracc = true;
	}

	public virtual void OnRelease(){
		foracc = false;
	}

	public virtual void OnAcc(){
		lastButton = "acc";
		foracc = true;
	}
}
