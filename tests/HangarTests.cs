/*
 * Drives the Menu scene's hangar, shop and map choice through their buttons, and checks the saved
 * preferences, coin count and labels that each action leaves behind. Every test starts from Game's
 * fresh player and loads Menu, usually as a trained player. It sets Coins or saved keys around the
 * load and then clicks buttons by object name. Host.Frame or Host.Run comes between clicks
 * wherever a test reads text or button state that the scene refreshes in a later frame. Assertions
 * read PlayerPrefs directly, so the key strings here must match the ones the game writes.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HangarTests : Game {
	[Fact]
	public void FirstStartAndTraining_SignsInGivesTrainingCoinsThenOwnsTheDefaultTank() {
		// Passing false skips setting GameStart, so the menu takes its first-start path. The test
		// expects that path to store 2, sign the local player in and credit 1500 coins while Start
		// and Settings stay off.
		Load("Menu", false);
		Assert.Equal(2, PlayerPrefs.GetInt("GameStart"));
		Assert.True(Social.localUser.authenticated);
		Assert.Equal(1500, Coins);
		Assert.Equal(Vector3.one, GameObject.Find("TrainingSplash").transform.localScale);
		Assert.False(Find<Button>("SettingsButton").interactable);
		Assert.False(Find<Button>("StartButton").interactable);
		Click("TrainingOkButton");
		Host.Run(1);
		// One second of fading is enough as long as the alpha ends below 0.01, not exactly zero.
		Assert.True(Find<Text>("TrainingText").color.a < 0.01f);
		Click("EndTrainingButton");
		Assert.Equal(1, PlayerPrefs.GetInt("GameStart"));
		Host.Frame();
		// GameStart is back at 1 as soon as training ends, but ownership of the default tank is
		// only checked after one more frame.
		Assert.Equal(1, PlayerPrefs.GetInt("MediumBuyTank"));
		Assert.True(Find<Button>("StartButton").interactable);
		Assert.True(Find<Button>("SettingsButton").interactable);
	}

	[Fact]
	public void TankChoice_WrapsAroundLocksUnownedTanksAndSlides() {
		Load("Menu");
		Click("HangarButton");
		Host.Run(1);
		TankSelectButton heavy = Find<TankSelectButton>("TankEntry1");
		// The entry's starting position is kept so the test can later check that it slides back to
		// where it began.
		Vector3 start = heavy.transform.position;
		// One step left from tank 0 must select tank 1, which is not owned, so Start goes off and
		// the entry shows its locked colour.
		Click("TankLeft");
		Host.Frame();
		Assert.Equal(1, PlayerPrefs.GetInt("CurrentTank"));
		Assert.False(Find<Button>("StartButton").interactable);
		Assert.Equal(heavy.lockedColor, heavy.GetComponent<Image>().color);
		Host.Run(1);
		// The third argument is xUnit's precision, so positions match to one decimal place while
		// the slide settles.
		Assert.Equal(heavy.leftTransform.position.x, heavy.transform.position.x, 1);
		Click("TankRight");
		Click("TankBack");
		Host.Run(1);
		Assert.Equal(0, PlayerPrefs.GetInt("CurrentTank"));
		Assert.True(Find<Button>("StartButton").interactable);
		Assert.Equal(start.x, heavy.transform.position.x, 1);
		Click("TankLeft");
		Host.Run(1);
		Assert.Equal(heavy.leftTransform.position.x, heavy.transform.position.x, 1);
		// HangarLeft moves the hangar's own index, saved as HangarCurrentTank, separately from
		// CurrentTank.
		Click("HangarLeft");
		Assert.Equal(1, PlayerPrefs.GetInt("HangarCurrentTank"));
	}

	[Fact]
	public void BuyATank_NeedsMoreCoinsThanItsCost() {
		Load("Menu");
		Coins = 2000;
		Click("BuyTank1");
		Assert.Equal(0, PlayerPrefs.GetInt("HeavyBuyTank"));
		// 2000 coins are refused and 2500 coins leave 500. The price is therefore 2000, and the
		// purchase needs strictly more coins than that.
		Assert.Equal(2000, Coins);
		Coins = 2500;
		Click("BuyTank1");
		Assert.Equal(1, PlayerPrefs.GetInt("HeavyBuyTank"));
		Assert.Equal(500, Coins);
	}

	[Fact]
	public void UpgradeTankStats_LevelsWithinWhatIsLeftThenSavesTheStat() {
		Load("Menu");
		Coins = 1000;
		Click("SpeedUpgrade0");
		Host.Frame();
		for (int i = 0; i < 3; i++) Click("UpgradeUp");
		Host.Frame();
		// After three ups the dialog reads 3 levels at 1600 and Up is off. The three downs that
		// follow show the count stopping at 1.
		Assert.Equal("Levels: 3", TextOf("UpgradeLevel"));
		Assert.Equal("Cost: 1600", TextOf("UpgradeCost"));
		Assert.False(Find<Button>("UpgradeUp").interactable);
		Click("UpgradeDown");
		Click("UpgradeDown");
		Click("UpgradeDown");
		Host.Frame();
		Assert.Equal("Levels: 1", TextOf("UpgradeLevel"));
		Assert.False(Find<Button>("UpgradeDown").interactable);
		Click("UpgradeUp");
		Host.Frame();
		Assert.Equal("Cost: 800", TextOf("UpgradeCost"));
		Click("UpgradeBuy");
		// One up from 1 level costs 800, and buying spends exactly that, taking 1000 coins to 200.
		// The stat is then saved as level 2 with the value 700.
		Assert.Equal(200, Coins);
		Assert.Equal(2, PlayerPrefs.GetInt("0SpeedCurrentValue"));
		Assert.Equal(700, PlayerPrefs.GetFloat("0SpeedUpdate"));
		Assert.Equal("Speed 700 km/h", TextOf("SpeedText0"));
	}

	[Fact]
	public void AnUpgradeWithTooFewCoinsChangesNothingAndTheTopLevelTurnsTheButtonOff() {
		// The stat is seeded at level 1 before the load so the hangar reads it. A buy with 1000
		// coins must then change neither the level nor the coins.
		PlayerPrefs.SetInt("0SpeedCurrentValue", 1);
		Load("Menu");
		Coins = 1000;
		Click("SpeedUpgrade0");
		Host.Frame();
		Click("UpgradeUp");
		Click("UpgradeBuy");
		Assert.Equal(1, PlayerPrefs.GetInt("0SpeedCurrentValue"));
		Assert.Equal(1000, Coins);
		Coins = 1400;
		Click("SpeedUpgrade0");
		Click("UpgradeUp");
		Click("UpgradeBuy");
		// 1400 coins less 100 means the next level cost 1300. After that, half a second must write
		// nothing to stderr, and the stat must show 800 with its button off and the label "Top
		// level".
		Assert.Equal(100, Coins);
		Assert.Equal("", Log(() => Host.Run(0.5f), true));
		Assert.Equal(800, PlayerPrefs.GetFloat("0SpeedUpdate"));
		Assert.Equal("Speed 800 km/h", TextOf("SpeedText0"));
		Assert.False(Find<Button>("SpeedUpgrade0").interactable);
		Assert.Equal("Top level", TextOf("SpeedCost0"));
	}

	[Fact]
	public void BuyTheFlamethrower_OnceSavedUnderTheTankNumber() {
		// The heavy tank is owned first so its slot, number 1, can take the flamethrower. The flag
		// is saved under that number, and no key for tank 0 appears.
		PlayerPrefs.SetInt("HeavyBuyTank", 1);
		Load("Menu");
		Coins = 2500;
		Click("FlamethrowerUpgrade1");
		Click("FlamethrowerBuy");
		Assert.Equal(1, PlayerPrefs.GetInt("1Firethrower"));
		Assert.False(PlayerPrefs.saved.ContainsKey("0Firethrower"));
		Assert.Equal(1500, Coins);
		Assert.Equal("Installed", TextOf("FlamethrowerCost1"));
		Assert.False(Find<Button>("FlamethrowerUpgrade1").interactable);
		Assert.Equal(100, Social.progress["ACHIEVEMENT_ID_PLACEHOLDER"]);
		// Clearing the recorded progress lets the second buy show that it neither spends coins nor
		// reports again.
		Social.progress.Clear();
		Click("FlamethrowerBuy");
		Assert.Equal(1500, Coins);
		Assert.False(Social.progress.ContainsKey("ACHIEVEMENT_ID_PLACEHOLDER"));
	}

	[Fact]
	public void BuySupports_UpToWhatIsLeftForTheCostTimesTheLevels() {
		PlayerPrefs.SetFloat("AirplaneAmount", 8);
		Load("Menu");
		Coins = 1000;
		Click("AirplaneBuy");
		Host.Frame();
		Click("SupportUp");
		Click("SupportUp");
		Host.Frame();
		Assert.Equal("Amount: 2", TextOf("SupportCount"));
		Assert.Equal("Cost: 500", TextOf("SupportCost"));
		Click("SupportConfirm");
		Host.Frame();
		// Starting from 8 airplanes, two ups show 2 for 500, and confirming takes the stock to 10
		// and the coins from 1000 to 500.
		Assert.Equal(10, PlayerPrefs.GetFloat("AirplaneAmount"));
		Assert.Equal(500, Coins);
		Assert.Equal("10", TextOf("AirplaneAmountText"));
		Assert.Equal(1, Find<Image>("SupportAmounts").color.a);
	}

	[Fact]
	public void TheShopsSupportDialogBuysNothingWithTooFewCoins() {
		Load("Menu");
		Coins = 300;
		Click("ShopButton");
		Host.Run(0.5f);
		Click("ShopContinue");
		Click("ShopSupportConfirm");
		Assert.Equal(0, PlayerPrefs.GetFloat("ContinueAmount"));
		Coins = 500;
		Click("ShopContinue");
		Click("ShopSupportConfirm");
		// 300 coins buy nothing, while 500 coins buy one continue and leave 100, so the price is
		// 400.
		Assert.Equal(1, PlayerPrefs.GetFloat("ContinueAmount"));
		Assert.Equal(100, Coins);
	}

	[Fact]
	public void MapChoice_SetsTheLoadersSceneAndShowsTheRecord() {
		Load("Menu");
		Assert.Equal("No record yet", TextOf("MapScore0"));
		Assert.Equal(Scenes.level, Find<MenuCtrl>("Loader").SceneName);
		Click("MapLeft");
		Host.Frame();
		Assert.Equal("Level2", Find<MenuCtrl>("Loader").SceneName);
		// The score 1234.4 is saved for Level2 and shown as "Record: 1234 m" on map 1 after the
		// menu loads again, while map 0 still has no record.
		PlayerPrefs.SetFloat("Level2MaxScore", 1234.4f);
		Load("Menu");
		Assert.Equal("No record yet", TextOf("MapScore0"));
		Assert.Equal("Record: 1234 m", TextOf("MapScore1"));
		Click("StartButton");
		Host.Frame();
		// Start carries the chosen map's name to the level's StartZone.
		Assert.Equal("Level2", Find<DistanceScore>("StartZone").mapName);
	}
	[Fact]
	public void ABoughtFlamethrowerShowsNoPriceWhenTheHangarLoadsAgain() {
		Load("Menu");
		Coins = 1500;
		Click("FlamethrowerUpgrade0");
		Click("FlamethrowerBuy");
		Load("Menu");
		// The Installed label must also come from the saved flag when the hangar is built again,
		// not only right after the purchase.
		Assert.Equal("Installed", TextOf("FlamethrowerCost0"));
	}

	[Fact]
	public void TheUpgradeDialogPreviewsTheValueOfTheLevelBeingBought() {
		PlayerPrefs.SetInt("0SpeedCurrentValue", 1);
		Load("Menu");
		Click("SpeedUpgrade0");
		Host.Frame();
		// With the stat at level 1, the preview shows the value of the next level, 700, with its
		// price of 500.
		Assert.Equal("Speed 700 km/h", TextOf("UpgradeText"));
		Assert.Equal("Cost: 500", TextOf("UpgradeCost"));
	}

	[Fact]
	public void AnUpgradeSpendsThePriceShownWithTheTanksCostMultiplier() {
		Load("Menu");
		Coins = 1000;
		Assert.Equal("Cost: 600", TextOf("SpeedCost1"));
		Click("SpeedUpgrade1");
		Click("UpgradeBuy");
		// Tank 1's displayed price of 600 is exactly what is taken: 1000 coins become 400.
		Assert.Equal(400, Coins);
	}
}
