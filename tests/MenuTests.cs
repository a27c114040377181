/*
 * Drives the menu scene through simulated frames and asserts on the state that results. Load opens
 * a scene, Find and Click reach objects by name, Host.Run and Host.Frame advance time, and Log
 * collects what an action writes out. The tests cover the start-up from logo to menu, the scene
 * buttons, saved audio and graphics preferences, animated panels and slides, and link opening.
 * Some tests save settings in the menu and then load the level, to check that the next scene reads
 * them back.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Game {
	[Fact]
	public void StartUp_PlaysTheLogoMovieThenLoadsTheMenuBehindTheLoadingScreen() {
		Assert.Contains("Movie: logo.mp4", Log(() => Load("Logo")));
		MenuCtrl loader = Find<MenuCtrl>("Loader");
		// At 2.9 seconds after the logo loads the loading screen is still hidden, and by 3.0
		// seconds it is shown, so the menu load begins inside that last tenth of a second.
		Host.Run(2.9f);
		Assert.False(loader.loadingScreen.activeSelf);
		Host.Run(0.1f);
		Assert.True(loader.loadingScreen.activeSelf);
		// The progress bar starts empty, and a single further frame is enough for the menu load to
		// finish.
		Assert.Equal(0, loader.slider.size);
		Host.Frame();
		Assert.Equal("Menu", SceneManager.loadedScene);
		Assert.True(loader.ASync.isDone);
	}

	[Fact]
	public void SceneNavigation_OpensTheSettingsLoadsScenesAndQuits() {
		Load("Menu");
		MenuCtrl loader = Find<MenuCtrl>("Loader");
		Click("SettingsButton");
		Assert.True(loader.settings.activeSelf);
		// The first settingsOff object is hidden while settings are open and comes back when they
		// close.
		Assert.False(loader.settingsOff[0].activeSelf);
		Click("SettingsBack");
		Assert.False(loader.settings.activeSelf);
		Assert.True(loader.settingsOff[0].activeSelf);
		Click("QuitButton");
		// Quitting only sets the host flag, so the same test can still go on to use the other
		// scene buttons.
		Assert.True(Host.quit);
		Click("PrototypeButton");
		Host.Frame();
		Assert.Equal("Prototype", SceneManager.loadedScene);
		Click("BackButton");
		Host.Frame();
		Assert.Equal("Menu", SceneManager.loadedScene);
		Click("StartButton");
		Host.Frame();
		Assert.Equal(Scenes.level, SceneManager.loadedScene);
	}

	[Fact]
	public void AnUnknownSceneNameLoadsNothingAndShowsNoLoadingScreen() {
		Load("Menu");
		MenuCtrl loader = Find<MenuCtrl>("Loader");
		loader.LoadScene("Nowhere");
		Host.Frame();
		Assert.Null(loader.ASync);
		Assert.False(loader.loadingScreen.activeSelf);
		// Through Unity's implicit bool conversion, this checks that the loader object still
		// exists after the unknown name.
		Assert.True(loader);
	}

	[Fact]
	public void SoundSettings_StartAtHalfMusicAndSaveTheScrollbars() {
		Load("Menu");
		AudioSource music = Find<AudioSource>("MenuMusic");
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("MusicVolume"));
		Assert.Equal(1f, PlayerPrefs.GetFloat("SoundVolume"));
		Assert.True(music.isPlaying);
		Click("SettingsButton");
		Find<Scrollbar>("MusicScrollbar").value = 0.2f;
		Find<Scrollbar>("SoundScrollbar").value = 0.3f;
		// Half a second lets the scrollbar changes be written to the prefs and applied to the
		// playing music.
		Host.Run(0.5f);
		Assert.Equal(0.2f, PlayerPrefs.GetFloat("MusicVolume"));
		Assert.Equal(0.2f, music.volume);
		Assert.Equal("SoundScrollbar", Find<SaveSettings>("SettingsSaver").soundVolumeSlider.name);
		// The MusicLevel bar mirrors the music value, compared to two decimal places.
		Assert.Equal(0.2f, Find<Scrollbar>("MusicLevel").size, 2);
		Load(Scenes.level);
		// The saved sound value of 0.3 becomes the global listener volume once the level loads.
		Assert.Equal(0.3f, AudioListener.volume);
	}

	[Fact]
	public void GraphicsSettings_SaveAndApplyAntialiasingDetailAndWeather() {
		Load("Menu");
		Click("SettingsButton");
		Host.Frame();
		int[] samples = { 0, 2, 4, 8 };
		// Counting down goes through indexes 3, 2, 1 and 0, which map to 8, 4, 2 and 0 samples,
		// and ends with antialiasing off.
		for (int i = 3; i >= 0; i--) {
			Find<Dropdown>("AntialiasingDropdown").value = i;
			Host.Frame();
			Assert.Equal(i, PlayerPrefs.GetInt("Antialiasing"));
			Assert.Equal(samples[i], QualitySettings.antiAliasing);
		}
		// Index 2 is set again so that the Pause dropdown in the level can be checked against a
		// known saved value.
		Find<Dropdown>("AntialiasingDropdown").value = 2;
		Find<Toggle>("DetailToggle").isOn = true;
		Host.Frame();
		Assert.Equal(1, PlayerPrefs.GetInt("DetailEnabled"));
		Level();
		Assert.Equal(2, Find<Pause>("Pause").antialiasingDropdown.value);
		Assert.NotNull(GameObject.Find("GrassField"));
		// No rain is present until the weather toggle is turned on inside the level.
		Assert.Null(GameObject.Find("Rain"));
		Find<GameManager>("GameManager").weartherToggle.isOn = true;
		Host.Frame();
		Assert.Equal(1, PlayerPrefs.GetInt("WeatherEnabled"));
		Assert.NotNull(GameObject.Find("Rain"));
	}

	[Fact]
	public void MenuScreens_ChangeSlidesShowOneHintAndOpenPanelsByScale() {
		Load("Menu");
		RectTransform[] images = Find<MenuImageChanger>("MenuImages").images;
		int shown = Array.FindIndex(images, image => image.gameObject.activeSelf);
		Assert.Single(images, image => image.gameObject.activeSelf);
		Assert.Single(Find<LoaderText>("Hints").text, hint => hint.activeSelf);
		Assert.Equal(0, Find<UIColor>("TrainingText").startFade.a);
		Host.Run(8);
		// After 8 seconds the next of three slides is active, and the index wraps from 2 back to
		// 0.
		Assert.True(images[(shown + 1) % 3].gameObject.activeSelf);
		Assert.Null(GameObject.Find("ShopContent"));
		Click("ShopButton");
		Click("HangarButton");
		Host.Run(0.5f);
		Click("CoinsButton");
		Host.Run(0.5f);
		// Both dialogs reach full scale after their half-second open, and opening the coins dialog
		// leaves the hangar open.
		Assert.Equal(1, GameObject.Find("CoinsDialog").transform.localScale.x, 2);
		Assert.Equal(1, GameObject.Find("Hangar").transform.localScale.x, 2);
		Click("SettingsButton");
		Host.Frame();
		Find<Dropdown>("AntialiasingDropdown").value = 1;
		Assert.True(Find<UIFade>("AntialiasingWarning").Fading);
	}

	[Fact]
	public void TheAntialiasingWarningFadesInOnlyOnce() {
		Load("Menu");
		Click("SettingsButton");
		Host.Frame();
		UIWarning warning = Find<UIWarning>("AntialiasingDropdown");
		warning.Warning();
		// Clearing Fading by hand shows that a second Warning call does not start the fade again.
		warning.warning[0].Fading = false;
		warning.Warning();
		Assert.False(warning.warning[0].Fading);
	}

	[Fact]
	public void OpenALink_HandsTheAddressToTheApplication() {
		Load("Menu");
		// The rate button passes its address to the application, and Log records that as an
		// OpenURL line.
		Assert.Contains("OpenURL: https://example.com/rate", Log(() => Click("RateButton")));
	}
}
