/*
 * Checks the garage, reached from the terms and the menu: browsing, buying, upgrades, swapping
 * panels and going on to a race. Each test starts with its own fresh prefs file, so cash begins at
 * 10000.
 */
using UnityEngine;
using Xunit;

public class GarageTests : GameTest {
	static void Garage() => Start("click controlTerms OnAgree", "click Buttons OnPlay");

	[Fact]
	public void BrowsingWrapsAtBothEnds() {
		Garage();
		// Going back from the first car, the Pickup, wraps to the last one, the Roadster.
		Do("frames 1", "click controlGaraj OnPrevious");
		Assert.Equal("Cash: $10000", Text("CurrentCash").text);
		Assert.Equal("Roadster", Text("BikeName").text);
		Assert.Equal("Price: $25000", Text("BikePrice").text);
		Assert.Equal("Roadster", Image("BikeImage").sprite.name);
		// Two steps forward from the Roadster pass the Pickup and reach the Van.
		Do("click controlGaraj OnNext", "click controlGaraj OnNext");
		Assert.Equal("Van", Text("BikeName").text);
	}

	[Fact]
	public void BuyingTakesThePriceOnlyWhenTheCashAllows() {
		Garage();
		// The Pickup costs 4000, so 10000 - 4000 leaves 6000.
		Do("click controlGaraj OnBuy");
		Assert.Equal("You purchased a new car!", Text("PopupMessage").text);
		Assert.Equal(6000, PlayerPrefs.GetInt("cash"));
		Do("click controlGaraj OnOk");
		Assert.False(Image("PopupPanel").enabled || Text("PopupMessage").enabled);
		// Going back from the Pickup wraps to the 25000 Roadster, more than the 6000 left, so
		// nothing is bought and car stays 0.
		Do("click controlGaraj OnPrevious", "click controlGaraj OnBuy");
		Assert.True(Text("PopupMessage").enabled);
		Assert.Equal("Insufficient Funds!", Text("PopupMessage").text);
		Assert.Equal(6000, PlayerPrefs.GetInt("cash"));
		Assert.Equal(0, PlayerPrefs.GetInt("car"));
	}

	[Fact]
	public void UpgradesCostAShareOfThePriceAndFillTheSquares() {
		Garage();
		Do("click controlGaraj OnUpgrade engine", "click controlGaraj ShowPerformance");
		// The engine upgrade takes 168 and sets acceleration to 6. The squares then show 8 full
		// for the first stat and 3 full for the second.
		Assert.Equal(10000 - 168, PlayerPrefs.GetInt("cash"));
		Assert.Equal(6, PlayerPrefs.GetInt("acceleration"));
		Assert.Equal("full square", Image("square18").sprite.name);
		Assert.Equal("empty square", Image("square19").sprite.name);
		Assert.Equal("full square", Image("square23").sprite.name);
		Assert.Equal("empty square", Image("square24").sprite.name);
		PlayerPrefs.SetInt("cash", 100);
		Do("click controlGaraj OnUpgrade wheels");
		Assert.Equal("Insufficient Funds!", Text("PopupMessage").text);
		Assert.Equal(0, PlayerPrefs.GetInt("handling"));
	}

	[Fact]
	public void PanelsSwapBrowsingForLevels() {
		Garage();
		Assert.False(Image("LevelsPanel").enabled);
		Do("click controlGaraj OnDone");
		Assert.True(Image("LevelsPanel").enabled && Image("Back").enabled);
		Assert.False(Image("Buy").enabled || Text("BikeName").enabled);
		Do("click controlGaraj OnBack");
		Assert.False(Image("LevelsPanel").enabled || Image("Back").enabled);
		Assert.True(Image("Buy").enabled && Text("BikeName").enabled);
		// OnAcUp also hides CurrentCash, a child of AccountData, because HandleGroups goes through
		// every child.
		Do("click controlGaraj OnAcUp");
		Assert.False(Image("AccountData").enabled || Text("CurrentCash").enabled);
	}

	[Fact]
	public void RaceStartsOnlyAfterAPurchase() {
		Garage();
		// With no car bought, the popup asks for one and the scene stays garage.
		Do("click controlGaraj OnNextScene");
		Assert.Equal("Please purchase a car!", Text("PopupMessage").text);
		Assert.Equal("garage", Application.loadedLevelName);
		Do("click controlGaraj OnNext", "click controlGaraj OnBuy", "click controlGaraj OnNextScene");
		Assert.Equal("game1", Application.loadedLevelName);
		// The bought Van is brought from its waiting z of 1000 to -0.3.
		Assert.Equal(-0.3f, Find("Van").transform.localPosition.z);
	}
}
