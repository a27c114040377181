/*
 * Plays the prototype scene by clicking hit and fire buttons and holding input axes, then reads
 * back the animator parameters, shell counts and positions that the scripts set. A second test
 * turns Application.isPlaying off so that editor-time updates run, then turns it back on to drive
 * the blur plane with held keys.
 */
using System;
using UnityEngine;
using Xunit;

public class PrototypeTests : Game {
	/// <summary>
	/// Counts the enemy bullets whose clone name marks them as shells.
	/// </summary>
	static int Shells() { return Array.FindAll(All<Bullet_of_enemy>(), b => b.name == "Shell(Clone)").Length; }

	[Fact]
	public void PrototypeScripts_FeedHpToTheAnimatorsAndFireWithACooldown() {
		Load("Prototype");
		foreach (string target in new[] { "WoodHouse", "Mak", "Marder2", "Pz4" }) Click("Hit" + target);
		Host.Frame();
		// One hit on each target drops its HP to 75, and every animator gets that same value under
		// its own parameter name.
		Assert.Equal(75, Find<Enemies_hp>("Mak").HP);
		Assert.Equal(75, Find<Animator>("WoodHouse").GetFloat("HP_ofWoodHouse"));
		Assert.Equal(75, Find<Animator>("MakShelter").GetFloat("mak_hp"));
		Assert.Equal(75, Find<Animator>("MarderSmoke").GetFloat("HP"));
		Assert.Equal(75, Find<Animator>("Pz4Explosion").GetFloat("HP"));
		for (int i = 0; i < 3; i++) Click("HitWoodHouse");
		Host.Frame();
		Assert.True(Find<Animator>("HouseSmoke").GetBool("smoke"));
		Click("Pz4Fire");
		// The second shot falls inside the cooldown, so there is still only one shell.
		Click("Pz4Fire");
		Assert.Equal(1, Shells());
		Assert.True(Find<Animator>("Pz4Status").GetBool("fire"));
		Transform shell = GameObject.Find("Shell(Clone)").transform;
		float y = shell.position.y;
		Input.Hold("Jump");
		Input.Hold("Fire2");
		Host.Frame();
		Assert.Equal(y + 0.2f, shell.position.y, 3);
		// Holding Fire2 for one frame takes the count from 1 to 3, while Jump lifts the shell by
		// 0.2.
		Assert.Equal(3, Shells());
		Assert.True(Find<Animator>("Gun").GetBool("fire_2"));
		Input.SetAxis("Horizontal", 0.5f);
		Host.Run(0.5f);
		// An axis of 0.5 leaves the tank at x 0, but a full axis for 0.5 seconds moves it between
		// 4.5 and about 5.24, which is 600 degrees per second in radians times the half second.
		Assert.Equal(0, GameObject.Find("tank").transform.position.x);
		Input.SetAxis("Horizontal", 1);
		Host.Run(0.5f);
		Assert.InRange(GameObject.Find("tank").transform.position.x, 4.5f, 600 * Mathf.Deg2Rad * 0.5f);
	}

	[Fact]
	public void EditorTools_UpdateInEditModeAndTheBlurPlaneShowsItsValue() {
		t_34 tank = Level();
		ExplosionForce2D blast = Place(tank.explosionParticle, 50).GetComponent<ExplosionForce2D>();
		Host.Frame();
		Assert.Empty(blast.colliders);
		// With play mode off, the edit-mode paths run: the prefs reset, the caterpillar follows
		// the wheels, the shadow is placed and the blast collects colliders.
		Application.isPlaying = false;
		PlayerPrefsDelete prefs = new GameObject("Prefs").AddComponent<PlayerPrefsDelete>();
		prefs.deletePrefs = true;
		Place(Enemies[0], 50);
		tank.transform.position = new Vector3(5, 2, 0);
		Host.Frame();
		Assert.Equal(0, PlayerPrefs.GetInt("GameStart"));
		Assert.False(prefs.deletePrefs);
		Assert.Equal(tank.wheels[0].transform.position, tank.catepillar.GetPosition(0));
		Assert.Equal(new Vector3(2, 0, -0.99f), GameObject.Find("Shadow").GetComponent<LineRenderer>().GetPosition(0));
		Assert.NotEmpty(blast.colliders);
		Application.isPlaying = true;
		Load("Prototype");
		Input.Hold("Up");
		Host.Run(1);
		float blur = Find<Renderer>("BlurPlane").material.GetFloat("_blurSizeXY");
		Assert.Equal(1, blur, 2);
		Assert.EndsWith("Current value: " + blur, GUI.drawn[0]);
		Input.Release("Up");
		Input.Hold("Down");
		Host.Run(2);
		// Two seconds of Down starting from about 1 ends at exactly 0, so the blur stops at 0 and
		// does not go below it.
		Assert.Equal(0, Find<Renderer>("BlurPlane").material.GetFloat("_blurSizeXY"));
	}
}
