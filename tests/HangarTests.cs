using UnityEngine;
using Xunit;

public class HangarTests : Game {
	[Fact]
	public void ABoughtFlamethrowerShowsNoPriceWhenTheHangarLoadsAgain() {
		Load("Menu");
		Coins = 1500;
		Click("FlamethrowerUpgrade");
		Click("FlamethrowerBuy");
		Load("Menu");
		Assert.Equal("", TextOf("FlamethrowerCost"));
	}

	[Fact]
	public void TheUpgradeDialogPreviewsTheValueOfTheLevelBeingBought() {
		PlayerPrefs.SetInt("0SpeedCurrentValue", 1);
		Load("Menu");
		Click("SpeedUpgrade0");
		Host.Frame();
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
		Assert.Equal(400, Coins);
	}
}
