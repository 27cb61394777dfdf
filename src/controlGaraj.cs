/*
 * Runs a garage screen that browses bikes through parallel arrays indexed by currentShownBike, and
 * spends the PlayerPrefs cash balance on buying or upgrading the shown bike. Start finds the UI
 * objects by name, and ShowBike and Update rely on those lookups. OnBuy stores the bike index
 * under "car", and OnNextScene needs that key before it loads game1. Upgrades store stat values
 * that ShowPerformance adds to the bike's base stats to fill three rows of ten squares. Any failed
 * purchase opens the popup, which OnOk closes.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public partial class controlGaraj : MonoBehaviour {
	public GameObject stand;
	/// <summary>
	/// Shared index into bikes, bikeNames, bikesPrices, acceleration, brake and handling, so each
	/// of those arrays must be at least as long as bikes.
	/// </summary>
	public int currentShownBike;
	public Sprite[] bikes;
	public string[] bikeNames;
	public int[] bikesPrices;
	public int[] acceleration;
	public int[] brake;
	public int[] handling;
	public GameObject bike;
	public GameObject bikeImage;
	public GameObject accountData;
	public GameObject bikeName;
	public GameObject bikePrice;
	public GameObject indicator1;
	public GameObject indicator2;
	public GameObject indicator3;
	public GameObject currentCash;
	public Sprite fullSquare;
	public Sprite emptySquare;
	public int acc;
	public int brk;
	public int hnd;
	public AudioClip clickSound;
	public int num;
	public void Start() {
		bikeName = GameObject.Find("BikeName");
		bikePrice = GameObject.Find("BikePrice");
		accountData = GameObject.Find("AccountData");
		currentCash = GameObject.Find("CurrentCash");
		bikeImage = GameObject.Find("BikeImage");
		indicator1 = GameObject.Find("Indicator1");
		indicator2 = GameObject.Find("Indicator2");
		indicator3 = GameObject.Find("Indicator3");
		// The screen always opens on the first bike, whatever "car" holds.
		currentShownBike = 0;
		ShowBike();
		bikeName.GetComponent<Text>().text = bikeNames[currentShownBike];
		bikePrice.GetComponent<Text>().text = "Price: $" + bikesPrices[currentShownBike];
		HandleGroups("LevelsPanel",false);
	}
	public void Update() {
		// This is rewritten every frame, so a deduction made in OnBuy or OnUpgrade shows on the
		// next frame.
		currentCash.GetComponent<Text>().text = "Cash: $"+PlayerPrefs.GetInt("cash");
	}
	public void OnUpgrade(string s) {
	// Each upgrade costs a fraction of the price, rounded up: at price 1234 the engine costs
	// ceil(51.828) = 52, brakes 46 and wheels 41. The stored stat replaces any earlier value for
	// the key, e.g. base acceleration 45 stores ceil(12.6) = 13.
	if (s == "engine") {if(PlayerPrefs.GetInt("cash")>=Mathf.CeilToInt(0.042f * bikesPrices[currentShownBike])) {
			PlayerPrefs.SetInt("acceleration",Mathf.CeilToInt(0.28f * acceleration[currentShownBike]));
			PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") - Mathf.CeilToInt(0.042f * bikesPrices[currentShownBike]));
			PlayerPrefs.SetInt("moneySpent", PlayerPrefs.GetInt("moneySpent") + Mathf.CeilToInt(0.042f * bikesPrices[currentShownBike]));
			PlayerPrefs.Save();
		}
		else {
		HandleGroups( "PopupPanel", true ); 
		GameObject.Find("PopupMessage").GetComponent<Text>().text = "Insufficient Funds!";}
	}
	
	if (s == "brakes") {if(PlayerPrefs.GetInt("cash")>=Mathf.CeilToInt(0.037f * bikesPrices[currentShownBike])) {
			PlayerPrefs.SetInt("brakes",Mathf.CeilToInt(0.28f * brake[currentShownBike]));
			PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") - Mathf.CeilToInt(0.037f * bikesPrices[currentShownBike]));
			PlayerPrefs.SetInt("moneySpent", PlayerPrefs.GetInt("moneySpent") + Mathf.CeilToInt(0.037f * bikesPrices[currentShownBike]));
			PlayerPrefs.Save();
		}
		else {
		HandleGroups( "PopupPanel", true ); 
		GameObject.Find("PopupMessage").GetComponent<Text>().text = "Insufficient Funds!";}
	}
	
	if (s == "wheels") {if(PlayerPrefs.GetInt("cash")>=Mathf.CeilToInt(0.033f * bikesPrices[currentShownBike])) {
			PlayerPrefs.SetInt("handling",Mathf.CeilToInt(0.28f * handling[currentShownBike]));
			PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") - Mathf.CeilToInt(0.033f * bikesPrices[currentShownBike]));
			PlayerPrefs.SetInt("moneySpent", PlayerPrefs.GetInt("moneySpent") + Mathf.CeilToInt(0.033f * bikesPrices[currentShownBike]));
			PlayerPrefs.Save();
		}
		else {
		HandleGroups( "PopupPanel", true ); 
		GameObject.Find("PopupMessage").GetComponent<Text>().text = "Insufficient Funds!";}
	}
		
	}	
	public void OnAcUp() {
		// This hides the account panel by disabling each child's Text and the panel's Image, and
		// leaves the GameObjects active.
		for(int a = 0; a < accountData.transform.childCount; a++)
		accountData.transform.GetChild(a).GetComponent<Text>().enabled = false;
		accountData.GetComponent<Image>().enabled = false;
	}
	public void OnNext() {ChangeBike("next");}
	
	/// <summary>
	/// Mirrors OnDone, passing the same seven group names with every flag inverted.
	/// </summary>
	public void OnBack() {
		HandleGroups("Buy",true);
		HandleGroups("Done",true);
		HandleGroups("Next",true);
		HandleGroups("Previous",true);
		HandleGroups("BikeInfo",true);
		HandleGroups("LevelsPanel",false);
		HandleGroups("Back",false);
	}
	
	public void OnDone() {
		HandleGroups("Buy",false);
		HandleGroups("Done",false);
		HandleGroups("Next",false);
		HandleGroups("Previous",false);
		HandleGroups("BikeInfo",false);
		HandleGroups("LevelsPanel",true);
		HandleGroups("Back",true);
	}
	public void OnNextScene () {
	// Without a "car" key, which OnBuy writes, the popup is shown instead of loading the scene.
	if(!PlayerPrefs.HasKey("car")){
		HandleGroups( "PopupPanel", true );
		GameObject.Find("PopupMessage").GetComponent<Text>().text = "Please purchase a car!";}
		else 
		if(PlayerPrefs.HasKey("car"))
		Application.LoadLevel("game1");
	}
	public void OnPrevious() {ChangeBike("previous");}
	
	public void OnOk() {
		HandleGroups( "PopupPanel", false );
	}
	
	/// <summary>
	/// Wraps the index around: with four bikes, next from 3 gives 0 and previous from 0 gives 3.
	/// Any other string leaves the index unchanged but still redraws.
	/// </summary>
	public void ChangeBike(string direction) {
		if (direction == "next") {
			if (currentShownBike < bikes.Length - 1)
				currentShownBike++;
				else currentShownBike = 0;
		}
		else 
			if (direction == "previous") {
				if (currentShownBike > 0)
					currentShownBike--;
				else currentShownBike = bikes.Length - 1;
			}
			ShowBike();
	}
	
	public void ShowBike() {
		bikeImage.GetComponent<Image>().sprite = bikes[currentShownBike];
		bikeName.GetComponent<Text>().text = bikeNames[currentShownBike];
		bikePrice.GetComponent<Text>().text = "Price: $" + bikesPrices[currentShownBike];}
		
	public void OnBuy() {
		
		// Only the cash balance gates the purchase, and a later purchase overwrites the stored
		// index.
		if(PlayerPrefs.GetInt("cash")>=bikesPrices[currentShownBike]) {
			PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") - bikesPrices[currentShownBike]);
			PlayerPrefs.SetInt("car", currentShownBike);
			HandleGroups( "PopupPanel", true );
			GameObject.Find("PopupMessage").GetComponent<Text>().text = "You purchased a new car!";
			PlayerPrefs.Save();
		}
		else {
		HandleGroups( "PopupPanel", true );
		GameObject.Find("PopupMessage").GetComponent<Text>().text = "Insufficient Funds!";
		}
	}
	public void ShowPerformance() {
		// Each bar is the stored upgrade plus a tenth of the base stat, truncated by int division
		// before Floor. Upgrade 13 and base 45 give 13 + 4 = 17, which fills all ten squares,
		// while a value of 0 or less fills none.
		acc = Mathf.RoundToInt(PlayerPrefs.GetInt("acceleration")+ (Mathf.Floor(acceleration[currentShownBike]/10)));
		brk = Mathf.RoundToInt(PlayerPrefs.GetInt("brakes")+ (Mathf.Floor(brake[currentShownBike]/10)));
		hnd = Mathf.RoundToInt(PlayerPrefs.GetInt("handling")+ (Mathf.Floor(handling[currentShownBike]/10)));
		for (int i = 1; i <= 10; i++) {
			// Squares are named by row, then position, so row 1 square 10 is "square110", and all
			// thirty must exist in the scene.
			if (i <= acc) {GameObject.Find("square1" + i).GetComponent<Image>().sprite = fullSquare;}
			else {GameObject.Find("square1" + i).GetComponent<Image>().sprite = emptySquare;}
		}
		for (int j = 1; j <= 10; j++) {
			if (j <= brk) {GameObject.Find("square2" + j).GetComponent<Image>().sprite = fullSquare;}
			else {GameObject.Find("square2" + j).GetComponent<Image>().sprite = emptySquare;}
		}
		for (int k = 1; k <= 10; k++) {
			if (k <= hnd) {GameObject.Find("square3" + k).GetComponent<Image>().sprite = fullSquare;}
			else {GameObject.Find("square3" + k).GetComponent<Image>().sprite = emptySquare;}
		}
	}
}
