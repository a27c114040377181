using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the player afresh, with the game's scenes registered and a fixed random seed.</summary>
public abstract class Game {
	protected Game() {
		Host.Reset();
		Random.InitState(7);
		Scenes.Register();
	}

	/// <summary>Loads a scene and runs its first frame; a trained player skips the first-run training.</summary>
	protected static void Load(string scene, bool trained = true) {
		if (trained) PlayerPrefs.SetInt("GameStart", 1);
		SceneManager.LoadScene(scene);
		Host.Frame();
	}

	protected static T Find<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }
	protected static void Click(string button) { Find<Button>(button).onClick.Invoke(); }
	protected static string TextOf(string name) { return Find<Text>(name).text; }

	protected static float Coins {
		get { return PlayerPrefs.GetFloat("CollectedCoins"); }
		set { PlayerPrefs.SetFloat("CollectedCoins", value); }
	}
}
