using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Game {
	[Fact]
	public void StartUpPlaysTheLogoThenLoadsTheMenuBehindTheLoadingScreen() {
		SceneManager.Register("Menu", () => new GameObject("MenuCanvas"));
		Host.Build(() => {
			GameObject loadingScreen = new GameObject("LoadingScreen");
			loadingScreen.SetActive(false);
			MenuCtrl loader = new GameObject("Loader").AddComponent<MenuCtrl>();
			loader.loadingScreen = loadingScreen;
			loader.slider = new GameObject("Progress").AddComponent<Scrollbar>();
			Logo logo = new GameObject("Logo").AddComponent<Logo>();
			logo.logoName = "logo.mp4";
			logo.logoTime = 1;
			logo.sceneName = "Menu";
			logo.loader = loader;
		});
		Host.Run(0.9f);
		Assert.False(GameObject.Find("Loader").GetComponent<MenuCtrl>().loadingScreen.activeSelf);
		Host.Run(0.12f);
		MenuCtrl menuLoader = Object.FindObjectOfType<MenuCtrl>();
		Assert.True(menuLoader.loadingScreen.activeSelf);
		Host.Frame();
		Assert.Equal("Menu", SceneManager.loadedScene);
		Assert.True(menuLoader.ASync.isDone);
		Assert.NotNull(GameObject.Find("MenuCanvas"));
	}
}
