using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the player afresh, with the game's scenes registered and a fixed random seed.</summary>
public abstract class Game {
	protected Game() {
		Host.Reset();
		UnityEngine.Random.InitState(7);
		Scenes.Register();
	}

	/// <summary>Loads a scene and runs its first frame; a trained player skips the first-run training.</summary>
	protected static void Load(string scene, bool trained = true) {
		if (trained) PlayerPrefs.SetInt("GameStart", 1);
		SceneManager.LoadScene(scene);
		Host.Frame();
	}

	/// <summary>Loads the menu, whose hangar saves the tank's stats, then the level, until its spawners are done.</summary>
	protected static t_34 Level() {
		Load("Menu");
		Load(Scenes.level);
		Host.Run(2.5f);
		return GameObject.FindGameObjectWithTag("Player").GetComponent<t_34>();
	}

	/// <summary>The level's enemy prefabs, as its spawner holds them: tank, pak, Marder, soldier.</summary>
	protected static GameObject[] Enemies { get { return Spawned(Find<WorldGeneration>("World").enemySpawner); } }
	protected static GameObject[] Spawned(GameObject spawner) { return spawner.GetComponentInChildren<EnemySpawner>().prefabs; }
	protected static GameObject Place(GameObject prefab, float x, float y = 0.5f) { return UnityEngine.Object.Instantiate(prefab, new Vector3(x, y, 0), Quaternion.identity); }
	protected static T[] All<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectsOfType<T>(); }

	/// <summary>What the game logs (or, with errors set, writes to stderr) while the action runs.</summary>
	protected static string Log(Action action, bool errors = false) {
		TextWriter console = errors ? Console.Error : Console.Out;
		StringWriter log = new StringWriter();
		if (errors) Console.SetError(log); else Console.SetOut(log);
		try {
			action();
		} finally {
			if (errors) Console.SetError(console); else Console.SetOut(console);
		}
		return log.ToString();
	}

	protected static T Find<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }
	protected static void Click(string button) { Find<Button>(button).onClick.Invoke(); }
	protected static string TextOf(string name) { return Find<Text>(name).text; }

	protected static float Coins {
		get { return PlayerPrefs.GetFloat("CollectedCoins"); }
		set { PlayerPrefs.SetFloat("CollectedCoins", value); }
	}
}
