/*
 * Drives the game-over scene straight from saved values. GameOver agrees to the terms, writes the
 * cash, crash, distance and level prefs, then loads gameOver through Settle. The tests check the
 * pay, the texts, the best and total distances, the unlocking of levels and where the buttons
 * lead.
 */
using UnityEngine;
using Xunit;

public class GameOverTests : GameTest {
	static void GameOver(int level, string distance) {
		Start("click controlTerms OnAgree");
		PlayerPrefs.SetInt("cash", 1000);
		PlayerPrefs.SetString("crash", "GTR");
		PlayerPrefs.SetString("roadLength", distance);
		PlayerPrefs.SetInt("currentLevel", level);
		PlayerPrefs.SetInt("levels", 2);
		Application.LoadLevel("gameOver");
		Host.Settle();
	}

	[Fact]
	public void GameOverPaysKeepsTheDistancesAndUnlocksTheNextLevel() {
		GameOver(2, "52.35");
		// The level 2 run at 52.35 raises cash from 1000 to 1260.
		Assert.Equal(1260, PlayerPrefs.GetInt("cash"));
		Assert.Equal("Last hit: <b>GTR!</b>", Text("crashText").text);
		Assert.Equal("Distance: <b>52.35</b>", Text("roadLength").text);
		Assert.Equal("Current cash: $<b>1260</b>", Text("cash").text);
		Assert.Equal("Best Distance: 0", Text("bestDistance").text);
		Assert.Equal(52.35f, PlayerPrefs.GetFloat("bestDistance"));
		Assert.Equal(3, PlayerPrefs.GetInt("levels"));
		Do("click controlGameOver OnMoreGames", "click controlGameOver OnMenu");
		Assert.Contains("open URL: market://search?q=pub:DalvaTra", output.ToString());
		Assert.Equal("garage", Application.loadedLevelName);
		// The second run, 10 at level 1, leaves the best at 52.35, while the total becomes 52.35 +
		// 10 = 62.35, compared to three decimals.
		GameOver(1, "10");
		Assert.Equal(52.35f, PlayerPrefs.GetFloat("bestDistance"));
		Assert.Equal(62.35f, PlayerPrefs.GetFloat("totalDistance"), 3);
	}

	[Fact]
	public void ANewLevelUnlocksOnlyFromTheNewestLevelOverFifty() {
		GameOver(1, "80");
		Assert.Equal(2, PlayerPrefs.GetInt("levels"));
		// Reaching exactly 50 on the newest level does not unlock level 3.
		GameOver(2, "50");
		Assert.Equal(2, PlayerPrefs.GetInt("levels"));
		Do("click controlGameOver OnReplay");
		Assert.Equal("game1", Application.loadedLevelName);
	}
}
