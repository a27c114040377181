/*
 * Covers the shop's purchase, ad and achievement flows through the Purchaser, ad and Social paths,
 * reading the coin total through Coins. The dialogs open and close by scale, and OpenShop waits
 * half a second for the shop's open animation to finish.
 */
using CompleteProject;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class ShopTests : Game {
	static float Scale(string dialog) { return GameObject.Find(dialog).transform.localScale.x; }

	static void OpenShop() {
		Load("Menu");
		Click("ShopButton");
		Host.Run(0.5f);
	}

	[Fact]
	public void BuyCoins_TheUnpaidPurchaseClosesTheDialogAndOpensTheErrorAfterTheMenuReloads() {
		Load("Menu");
		OpenShop();
		Coins = 100;
		Click("CoinsButton");
		Host.Run(0.5f);
		Assert.Equal(1, Scale("CoinsDialog"), 2);
		Assert.Contains("PaymentDeclined", Log(() => Click("BuyCoins1")));
		Host.Run(0.5f);
		// A declined payment scales the coins dialog down and the error dialog up, and the coin
		// total stays at 100.
		Assert.Equal(0, Scale("CoinsDialog"), 2);
		Assert.Equal(1, Scale("PurchaseError"), 2);
		Assert.Equal(100, Coins);
		Assert.Contains("Not supported on this platform", Log(() => Click("RestorePurchases")));
	}

	[Fact]
	public void APaidPurchaseAddsItsCoinsAndOpensTheSuccessDialog() {
		OpenShop();
		// Products coins_1 to coins_4 each add their own amount, starting from zero every time.
		float[] added = { 9750, 14625, 24375, 34125 };
		for (int i = 0; i < 4; i++) {
			Coins = 0;
			Find<Purchaser>("Store").ProcessPurchase(new PurchaseEventArgs(new Product("coins_" + (i + 1), ProductType.Consumable)));
			Assert.Equal(added[i], Coins);
		}
		Host.Run(0.5f);
		Assert.Equal(1, Scale("PurchaseSuccess"), 2);
	}

	[Fact]
	public void RewardedAd_AFinishedViewAdds500Coins() {
		OpenShop();
		Coins = 10;
		Assert.Contains("Ad shown: rewardedVideo", Log(() => Click("WatchAd")));
		// A finished rewarded video adds 500, so 10 becomes 510.
		Assert.Equal(510, Coins);
	}

	[Fact]
	public void SignInAndAchievements_ReportedWhenSignedIn() {
		Load("Menu");
		Assert.True(Social.localUser.authenticated);
		Find<UnlockAchivement>("Achievements").Achivement(2);
		Assert.Equal(100, Social.progress[T34Resources.achievement_first_tank]);
		PlayerPrefs.SetFloat(Scenes.level + "MaxScore", 2500);
		Load(Scenes.level);
		// A saved best of 2500 reports the 2000 distance achievement but not the 5000 one.
		Assert.True(Social.progress.ContainsKey("ACHIEVEMENT_ID_DISTANCE_2000"));
		Assert.False(Social.progress.ContainsKey("ACHIEVEMENT_ID_DISTANCE_5000"));
	}

	[Fact]
	public void NoAchievementIsReportedWithoutSignIn() {
		UnlockAchivement unlock = new GameObject("Achievements").AddComponent<UnlockAchivement>();
		unlock.achivements = new[] { T34Resources.achievement_tactics };
		// Without loading the menu no user has signed in, so unlocking reports no progress.
		unlock.Achivement(0);
		Assert.Empty(Social.progress);
	}
}
