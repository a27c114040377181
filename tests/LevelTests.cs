/*
 * Plays the level scene and checks its systems by their visible results: world generation, the
 * player's tank and weapons, enemies and their deaths, pickups, air support, the HUD, pause and
 * game over. Most tests start from Level, which loads Menu then the level and runs 2.5 seconds.
 * They then place enemy or pickup prefabs at chosen x positions around the tank at x = 0. They
 * drive input through Input's axes or Press, advance with Host.Frame or Host.Run, and count
 * results by object name. Distances and times are chosen so that an effect has happened, or surely
 * has not, by the time each assertion reads it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets._2D;
using Xunit;

public class LevelTests : Game {
	/// <summary>
	/// Holds the button for one frame and releases it in the next, so the game sees one press and
	/// then one release.
	/// </summary>
	static void Press(string button) {
		Input.Hold(button);
		Host.Frame();
		Input.Release(button);
		Host.Frame();
	}

	/// <summary>
	/// Matches the exact name, so callers include the "(Clone)" suffix for spawned objects.
	/// </summary>
	static int Count(string name) { return Array.FindAll(All<Transform>(), t => t.name == name).Length; }

	[Fact]
	public void WorldGeneration_LaysTerrainAheadOfTheCameraAndRemovesTerrainBehind() {
		t_34 tank = Level();
		TerrainPrefab first = All<TerrainPrefab>()[0];
		Assert.Single(All<TerrainPrefab>());
		Assert.Equal(first.transform, GameObject.Find("Sky(Clone)").transform.parent);
		Assert.NotEmpty(All<TankEnemy>());
		Assert.All(All<HumanEnemy>(), soldier => Assert.Equal(0.5f, soldier.transform.position.y, 2));
		// Moving the tank to x = 400 must add a second terrain piece and put the pivot at 1000.
		// Moving the destroyer to 250 then removes the first piece.
		tank.transform.position = new Vector3(400, 1.5f, 0);
		Host.Run(3);
		Assert.Equal(2, All<TerrainPrefab>().Length);
		Assert.Equal(1000, Find<WorldGeneration>("World").terrainPivot.transform.position.x);
		GameObject.Find("TerrainDestroyer").transform.position = new Vector3(250, 0, 0);
		Host.Frame();
		Assert.True(first == null);
		Assert.Single(All<TerrainPrefab>());
		WorldGeneration world = Find<WorldGeneration>("World");
		// A bare object stands in as the world's camera and is kept on the pivot every frame. The
		// test expects three more 500-unit steps in 30 frames, ending at 1000 + 3 × 500 = 2500.
		world.camera = new GameObject("View");
		for (int frame = 0; frame < 30; frame++) {
			world.camera.transform.position = world.terrainPivot.transform.position;
			Host.Frame();
		}
		Assert.Equal(1000 + 3 * 500, world.terrainPivot.transform.position.x);
	}

	[Fact]
	public void TreesScaleGrassBendsAndSceneObjectsArriveOneByOne() {
		PlayerPrefs.SetInt("DetailEnabled", 1);
		Level();
		Assert.All(All<Tree>(), tree => {
			// Scale y must lie in 0.8 to 1.4, with x the same size but allowed to be mirrored, and
			// depth must lie in 1 to 5.
			Assert.InRange(tree.transform.localScale.y, 0.8f, 1.4f);
			Assert.Equal(tree.transform.localScale.y, Mathf.Abs(tree.transform.localScale.x));
			Assert.InRange(tree.transform.position.z, 1, 5);
		});
		Assert.Equal(0.5f, GameObject.Find("GrassTuft0").transform.localScale.y, 2);
		Assert.Equal(1, GameObject.Find("GrassTuft2").transform.localScale.y, 2);
		int trees = All<Tree>().Length;
		// A tree spawner placed high at (900, 100) must run for a second with no error output and
		// add no tree.
		Assert.Equal("", Log(() => { Place(Find<WorldGeneration>("World").treeSpawner, 900, 100); Host.Run(1); }, true));
		Assert.Equal(trees, All<Tree>().Length);
		Assert.NotNull(GameObject.Find("Controls(Clone)"));
		Assert.NotNull(GameObject.Find("BackgroundCamera(Clone)"));
	}

	[Fact]
	public void PlayerSpawn_PlacesTheChosenTankOnTheGround() {
		PlayerPrefs.SetInt("CurrentTank", 1);
		t_34 tank = Level();
		Assert.Equal(1, tank.tankNumber);
		Assert.Equal("tank", tank.name);
		Assert.Equal(new Vector3(0, 1.5f, 0), tank.transform.position);
		// With tank 1 chosen, the body mass is 4 and each wheel's mass is 4 / 1.5.
		Assert.Equal(4, tank.GetComponent<Rigidbody2D>().mass);
		Assert.Equal(4 / 1.5f, tank.wheels[0].mass);
		Assert.Null(GameObject.Find("PlayerSpawn"));
	}

	[Fact]
	public void Drive_TheWheelMotorsMoveTheTankAndTheTrackSoundAndCamerasFollow() {
		t_34 tank = Level();
		Input.SetAxis("Horizontal", 1);
		Host.Run(1);
		Assert.Equal(-500, tank.GetComponent<WheelJoint2D>().motor.motorSpeed);
		// The motor speed of -500 becomes a body velocity of 500° per second in radians, about
		// 8.73 per second, so one second from x = 0 leaves the tank between 8 and 9.
		Assert.Equal(500 * Mathf.Deg2Rad, tank.GetComponent<Rigidbody2D>().velocity.x, 3);
		Assert.InRange(tank.transform.position.x, 8, 9);
		Assert.Equal(tank.wheels[1].transform.position, tank.catepillar.GetPosition(1));
		Assert.NotEqual(0, tank.catepillar.sharedMaterial.GetTextureOffset("_MainTex").x);
		Assert.Equal(0, GameObject.Find("TrackPoint0").transform.position.y, 2);
		Assert.Equal(-1.5f, GameObject.Find("TrackBottom").GetComponent<LineRenderer>().GetPosition(0).y, 2);
		Assert.Equal(0, GameObject.Find("Shadow").GetComponent<LineRenderer>().GetPosition(4).y, 2);
		Assert.Equal(0.8f, tank.GetComponent<AudioSource>().volume, 1);
		Assert.NotEqual(0, Count("Dirt(Clone)"));
		Host.Run(2);
		Assert.Equal(tank.transform.position.x + 10, GameObject.Find("CameraTarget").transform.position.x, 0);
		Assert.InRange(GameObject.Find("MainCamera").transform.position.x - tank.transform.position.x, 8, 10);
		Assert.InRange(GameObject.Find("BackgroundCamera(Clone)").transform.position.x, tank.transform.position.x - 8, tank.transform.position.x);
		// Lifting the tank 20 units must lift the track points with it within one frame.
		tank.transform.position += new Vector3(0, 20, 0);
		Host.Frame();
		Assert.InRange(GameObject.Find("TrackPoint0").transform.position.y, 10, 30);
	}

	[Fact]
	public void MainGun_FiresOnTheFireButtonWithinTheFireRateAndHitsAnEnemyTankForTheDamageUpgrade() {
		PlayerPrefs.SetInt("CurrentTank", 1);
		t_34 tank = Level();
		TankEnemy enemy = Place(Enemies[0], 12).GetComponentInChildren<TankEnemy>();
		Click("BulletButton");
		Host.Frame();
		Assert.Equal(6, tank.currentAmmo);
		Assert.False(Find<Button>("BulletButton").interactable);
		// Pressing Jump inside the fire-rate wait does not fire, so the ammo stays at 6.
		Press("Jump");
		Assert.Equal(6, tank.currentAmmo);
		Host.Run(1);
		// The enemy placed at 12 is hit within a second, and its expected health is written as 60
		// less two amounts of damage.
		Assert.Equal(60 - 30 - 10, enemy.health);
		Host.Run(1.1f);
		Assert.True(Find<Button>("BulletButton").interactable);
		tank.currentAmmo = 0;
		Host.Frame();
		Assert.False(Find<Button>("BulletButton").interactable);
		// With no ammo the button goes off. An ammo pickup placed on the tank must turn it back on
		// within 0.1 seconds.
		Place(Spawned(Find<WorldGeneration>("World").ammoSpawner)[0], tank.transform.position.x, 1);
		Host.Run(0.1f);
		Assert.True(Find<Button>("BulletButton").interactable);
	}

	[Fact]
	public void AShellCollapsesAHouse() {
		t_34 tank = Level();
		HouseDebris house = All<HouseDebris>()[0];
		Place(tank.bullet, house.transform.position.x, 3);
		Host.Frame();
		// A shell placed above the house must free its debris bodies and disable the house
		// collider in one frame.
		Assert.False(house.debris[0].GetComponent<Rigidbody2D>().isKinematic);
		Assert.False(house.GetComponent<Collider2D>().enabled);
	}

	[Fact]
	public void AimingTurnsTheGunWithVerticalAndMarksWhereItPoints() {
		t_34 tank = Level();
		Place(Enemies[0], 20);
		Host.Run(1);
		// With an enemy at x = 20, the aim mark should settle near x = 17.
		Assert.Equal(17, GameObject.Find("AimMark").transform.position.x, 0);
		Input.SetAxis("Vertical", 1);
		Host.Run(1);
		// For a turn about z, the quaternion's z is sin(θ/2), close to θ/2 in radians. Doubling it
		// and dividing by Deg2Rad therefore gives about 20 degrees, compared in whole degrees.
		Assert.Equal(20, tank.GetComponentInChildren<TankGunMove>().transform.localRotation.z / Mathf.Deg2Rad * 2, 0);
	}

	[Fact]
	public void MachineGun_FiresOnShotHeatsUpAndLocksForThreeSecondsWhenFull() {
		t_34 tank = Level();
		MachineGun gun = tank.GetComponentInChildren<MachineGun>();
		HumanEnemy soldier = Place(Enemies[3], 9).GetComponent<HumanEnemy>();
		Input.Hold("Shot");
		Host.Run(0.2f);
		BulletPhysics bullet = Array.Find(All<BulletPhysics>(), b => b.gunBullet);
		float damage = bullet.damage;
		Host.Frame();
		// The damage of the same gun bullet must have dropped one frame after it was read.
		Assert.True(bullet.damage < damage);
		Host.Run(4);
		// Holding Shot for over four seconds must kill the soldier at x = 9 and lock the gun. The
		// lock must lift 3.1 seconds after release.
		Assert.True(soldier == null);
		Assert.True(gun.lockFire);
		Input.Release("Shot");
		Host.Run(3.1f);
		Assert.False(gun.lockFire);
	}

	[Fact]
	public void Flamethrower_WhenBoughtBurnsASoldierOnceItsFlameExceedsHisHealth() {
		PlayerPrefs.SetInt("0Firethrower", 1);
		t_34 tank = Level();
		Assert.True(Find<GameManager>("GameManager").fireButton.activeSelf);
		HumanEnemy soldier = Place(Enemies[3], 9).GetComponent<HumanEnemy>();
		Input.Hold("Fire");
		Host.Run(0.4f);
		// After 0.4 seconds of flame the soldier is down to 5 health and not yet burning. After
		// 0.3 seconds more he is burning.
		Assert.Equal(5, soldier.health);
		Assert.False(soldier.burning);
		Host.Run(0.3f);
		Assert.True(soldier.burning);
	}

	[Fact]
	public void AFlamethrowerNotBoughtStaysOffWithItsButton() {
		t_34 tank = Level();
		// Asserting false on "is not null" checks that the tank has no FireThrower.
		Assert.False(tank.GetComponentInChildren<FireThrower>() != null);
		Assert.False(Find<GameManager>("GameManager").fireButton.activeSelf);
	}

	[Fact]
	public void EnemyTank_FiresInRangeShowsDamageOnceAndDropsOneCoin() {
		t_34 tank = Level();
		TankEnemy enemy = Place(Enemies[0], 15).GetComponentInChildren<TankEnemy>();
		Host.Run(1.5f);
		Assert.True(tank.health < 60);
		enemy.Damage(25);
		Host.Run(0.2f);
		// 25 damage must show the middle damage sprites. 20 more swaps them for the low ones. A
		// final 20 brings the total to 65, past the 60 health, and leaves exactly one coin, one
		// smoke and one fire while disabling the wreck's collider and aiming.
		Assert.True(enemy.middleHealthSprites[0].GetComponent<MeshRenderer>().enabled);
		enemy.Damage(20);
		Host.Run(0.2f);
		Assert.False(enemy.middleHealthSprites[0].GetComponent<MeshRenderer>().enabled);
		Assert.True(enemy.lowHealthSprites[0].GetComponent<MeshRenderer>().enabled);
		int coins = Count("Coin(Clone)");
		enemy.Damage(20);
		Host.Run(1);
		Assert.Equal(coins + 1, Count("Coin(Clone)"));
		Assert.Equal(1, Count("Smoke(Clone)"));
		Assert.Equal(1, Count("Fire(Clone)"));
		Assert.False(enemy.GetComponent<Collider2D>().enabled);
		Assert.False(enemy.GetComponentInChildren<LookAtPlayer>().enabled);
	}

	[Fact]
	public void PakAndMarderCrews_DieWithTheGunLeaveTheWreckAndARammedPakIsDestroyed() {
		Level();
		TankEnemy pak = Place(Enemies[1], 40).GetComponentInChildren<TankEnemy>();
		HumanEnemyPak crew = pak.humanPak;
		pak.Damage(30);
		Host.Run(0.04f);
		// The pak's crew dies within 0.04 seconds of 30 damage while the gun remains, and the gun
		// itself is gone after 0.5 seconds.
		Assert.True(crew == null);
		Assert.True(pak);
		Host.Run(0.5f);
		Assert.True(pak.humanEnemyPak == null);
		Assert.True(pak == null);
		int wrecks = Count("PakWreck(Clone)");
		// A pak placed at x = 0, right on the tank, must be destroyed within 0.3 seconds and leave
		// one more wreck.
		TankEnemy rammed = Place(Enemies[1], 0).GetComponentInChildren<TankEnemy>();
		Host.Run(0.3f);
		Assert.True(rammed == null);
		Assert.Equal(wrecks + 1, Count("PakWreck(Clone)"));
		TankEnemy marder = Place(Enemies[2], 60).GetComponentInChildren<TankEnemy>();
		int soldiers = All<HumanEnemy>().Length;
		marder.Damage(60);
		Host.Run(1.5f);
		// Killing the Marder with 60 damage must add one soldier, its crew member, within 1.5
		// seconds.
		Assert.Equal(soldiers + 1, All<HumanEnemy>().Length);
	}

	[Fact]
	public void Soldier_ShootsInRangeThrowsGrenadesAndDiesWithRagdollSoundAndCoin() {
		t_34 tank = Level();
		Place(Enemies[3], -15);
		Host.Run(2.5f);
		// A soldier behind the tank at x = -15 fires nothing. One ahead at x = 15 hurts the tank
		// and throws grenades.
		Assert.Equal(0, Count("SoldierBullet(Clone)"));
		HumanEnemy soldier = Place(Enemies[3], 15).GetComponent<HumanEnemy>();
		Host.Run(2.5f);
		Assert.True(tank.health < 60);
		Host.Run(2);
		Assert.NotEqual(0, Count("Grenade(Clone)") + Count("GrenadeBlast(Clone)"));
		soldier.Damage(20);
		Host.Frame();
		// 20 damage kills the soldier in one frame and leaves one ragdoll, one death cry and at
		// least one coin.
		Assert.True(soldier == null);
		Assert.Equal(1, Count("Ragdoll(Clone)"));
		Assert.Equal(1, Count("DeathCry(Clone)"));
		Assert.NotEqual(0, Count("Coin(Clone)"));
	}

	[Fact]
	public void ASoldierIsRunOverOnlyAboveTheSpeedAndBleeds() {
		t_34 tank = Level();
		HumanEnemy standing = Place(Enemies[3], 2).GetComponent<HumanEnemy>();
		HumanEnemy ahead = Place(Enemies[3], 12).GetComponent<HumanEnemy>();
		Place(Enemies[3], 13).GetComponent<HumanEnemy>().Burn();
		Host.Run(0.2f);
		// The soldier at x = 2 keeps 20 health while the tank stands still, so contact alone does
		// not kill him.
		Assert.Equal(20, standing.health);
		Input.SetAxis("Horizontal", 1);
		Host.Run(1.2f);
		Assert.True(ahead == null);
		// Driving for 1.2 seconds must kill the soldier at x = 12. The burning one at x = 13 must
		// leave a single burning ragdoll.
		Assert.Equal(1, Count("BurningRagdoll(Clone)"));
		Assert.NotEqual(0, Count("BloodSplash(Clone)"));
	}

	[Fact]
	public void RagdollsStopCollidingThenVanish() {
		t_34 tank = Level();
		GameObject ragdoll = Place(Enemies[3].GetComponent<HumanEnemy>().ragdoll, 30);
		Host.Run(15.1f);
		Assert.All(ragdoll.GetComponentsInChildren<Collider2D>(), c => Assert.False(c.enabled));
		Host.Run(5);
		// A ragdoll's colliders are all off after 15.1 seconds, and the ragdoll itself is gone
		// after 5 seconds more.
		Assert.True(ragdoll == null);
	}

	[Fact]
	public void EnemyFireAndExplosions_DamageThePlayerUnlessTurnedOffAndPushBodies() {
		t_34 tank = Level();
		Place(Enemies[0].GetComponentInChildren<TankEnemy>().bullet, 0, 2);
		Host.Run(0.1f);
		// The enemy tank's shell dropped at (0, 2) takes the tank from 60 to 48 within 0.1
		// seconds. The grenade blast placed there then takes 10 more, to 38.
		Assert.Equal(60 - 10 - 2, tank.health);
		ExplosionForce2D blast = Enemies[3].GetComponent<HumanEnemy>().grenade.GetComponent<BulletPhysics>().explosion.GetComponent<ExplosionForce2D>();
		Place(blast.gameObject, 0, 2);
		Host.Frame();
		Assert.Equal(38, tank.health);
		blast.damagePlayer = false;
		Place(blast.gameObject, 0, 2);
		Host.Frame();
		// With damagePlayer off, the same blast leaves the health at 38.
		Assert.Equal(38, tank.health);
		GameObject ragdoll = Place(Enemies[3].GetComponent<HumanEnemy>().ragdoll, 30);
		Place(tank.explosionParticle, 32);
		Host.Frame();
		// A blast at x = 32 must push the ragdoll at x = 30 toward negative x.
		Assert.True(ragdoll.GetComponentInChildren<Rigidbody2D>().velocity.x < 0);
	}

	[Fact]
	public void Pickups_AmmoHealthWhileHurtAndCoinsOnce() {
		t_34 tank = Level();
		WorldGeneration world = Find<WorldGeneration>("World");
		Place(Spawned(world.ammoSpawner)[0], 0, 1);
		Place(Spawned(world.healthSpawner)[0], 0, 1);
		Host.Run(0.1f);
		Assert.Equal(11, tank.currentAmmo);
		// The ammo pickup raises the ammo from the HUD's starting 7 to 11, while the health pickup
		// leaves full health at 60.
		Assert.Equal(60, tank.health);
		tank.Damage(30);
		Place(Spawned(world.healthSpawner)[0], 0, 1);
		Host.Run(0.1f);
		// After 30 damage, one health pickup takes the tank from 30 to 90.
		Assert.Equal(90, tank.health);
		Place(Enemies[3].GetComponent<HumanEnemy>().coin, 0, 1.5f);
		Host.Run(0.1f);
		tank.transform.position = new Vector3(50, 1.5f, 0);
		Host.Frame();
		tank.transform.position = new Vector3(0, 1.5f, 0);
		Host.Run(0.5f);
		// The tank leaves and comes back over the coin's spot, yet the coins must be counted only
		// once, landing between 25 and 35 and matching the manager's score.
		Assert.InRange(Coins, 25, 35);
		Assert.Equal(Coins, Find<GameManager>("GameManager").coinScore);
	}

	[Fact]
	public void AirSupport_SpendsOneAndTheAirplaneBombsDropsACrateAndLendsTheCameraItsView() {
		PlayerPrefs.SetFloat("AirplaneAmount", 1);
		Level();
		int crates = Count("AmmoCrate(Clone)");
		Assert.Equal(1, Find<Image>("SupportButtons").color.a);
		Click("AirplaneButton");
		// One click spends the only airplane, reports the achievement at 100 and turns the button
		// off.
		Assert.Equal(0, PlayerPrefs.GetFloat("AirplaneAmount"));
		Assert.Equal(100, Social.progress["ACHIEVEMENT_ID_PLACEHOLDER"]);
		Assert.False(Find<Button>("AirplaneButton").interactable);
		Host.Run(1);
		Assert.NotEmpty(All<Airplane>());
		Assert.Equal("PlaneView", Find<Camera2DFollow>("MainCamera").target.name);
		Assert.NotEqual(0, Count("Bomb(Clone)"));
		Host.Run(3.5f);
		// The main camera follows PlaneView while the plane is out and returns to CameraTarget
		// after 3.5 seconds more.
		Assert.Equal("CameraTarget", Find<Camera2DFollow>("MainCamera").target.name);
		Host.Run(1.5f);
		Assert.Equal(crates + 1, Count("AmmoCrate(Clone)"));
		Host.Run(5);
		int planes = Count("Airplane(Clone)");
		Input.Hold("Airplane");
		Host.Frame();
		Input.Release("Airplane");
		Host.Run(1);
		// With no airplanes left, the Airplane key must launch no new plane.
		Assert.Equal(planes, Count("Airplane(Clone)"));
	}

	[Fact]
	public void HudAndDistance_ShowTheTanksStateAndKeepTheRecord() {
		t_34 tank = Level();
		Assert.Equal("7", TextOf("Ammo"));
		tank.Damage(30);
		Host.Run(1);
		Assert.Equal(30, Find<Slider>("HealthBar").value, 0);
		// 30 damage leaves the bar at 30 with the fill's red at 0.5. 28 more leaves 2 health,
		// which shows the low-health sprite and starts the damage smoke.
		Assert.Equal(0.5f, Find<RawImage>("HealthFill").color.r, 1);
		Assert.True(tank.middleHealthSprite.GetComponent<MeshRenderer>().enabled);
		Assert.False(GameObject.Find("DamageSmoke").GetComponent<ParticleSystem>().isPlaying);
		tank.Damage(28);
		Host.Run(0.5f);
		Assert.True(tank.lowHealthSprite.GetComponent<MeshRenderer>().enabled);
		Assert.True(GameObject.Find("DamageSmoke").GetComponent<ParticleSystem>().isPlaying);
		Assert.Equal(1, Count("Smoke(Clone)"));
		Assert.Equal(1, Count("Fire(Clone)"));
		Input.SetAxis("Horizontal", 1);
		Host.Run(3);
		Assert.Equal("Пройдено метров: 9", TextOf("Distance"));
		// Three seconds of driving must show 9 on the Distance text and save 9 as the level's max
		// score.
		Assert.Equal(9, PlayerPrefs.GetFloat(Scenes.level + "MaxScore"), 0);
	}

	[Fact]
	public void Pause_TogglesTheTimeScaleAndThePauseButtons() {
		Level();
		Press("Pause");
		// Pause slows time to 0.02 rather than stopping it, and a second press restores 1.
		Assert.Equal(0.02f, Time.timeScale);
		Assert.NotNull(GameObject.Find("PauseMenu"));
		Press("Pause");
		Assert.Equal(1, Time.timeScale);
		Assert.Null(GameObject.Find("PauseMenu"));
	}

	[Fact]
	public void GameOverAndContinue_StopsTheTankShowsTheScreenAndContinuesWithHealth() {
		PlayerPrefs.SetFloat("ContinueAmount", 1);
		t_34 tank = Level();
		Assert.Null(GameObject.Find("BlurPanel"));
		tank.Destroy();
		Host.Run(1);
		// Destroying the tank stops its forward speed and shows the game-over screen with the blur
		// and blood.
		Assert.Equal(0, tank.GetComponent<ControlForward>().speed);
		Assert.Equal(1, GameObject.Find("GameOver").transform.localScale.x, 1);
		Assert.True(Find<Button>("RestartLevel").interactable);
		Assert.Null(GameObject.Find("PauseButton"));
		Assert.Equal(0.5f, Find<Image>("Blood").color.a, 1);
		Assert.Equal(1, Count("BigSmoke(Clone)"));
		Assert.Equal(3.5f, Find<Image>("BlurPanel").material.GetFloat("_Size"), 1);
		Click("Continue");
		Host.Run(1);
		// Continue spends the one saved continue, restores 80 health and sets the speed back to
		// 500.
		Assert.Equal(80, tank.health);
		Assert.Equal(500, tank.GetComponent<ControlForward>().speed);
		Assert.Equal(0, PlayerPrefs.GetFloat("ContinueAmount"));
	}

	[Fact]
	public void ContinueAndTheSupportButtonsHideWithoutSupports() {
		Level();
		Assert.Null(GameObject.Find("Continue"));
		// With no supports saved, the Continue button is absent and the support buttons are faded.
		Assert.True(Find<Image>("SupportButtons").color.a < 0.1f);
	}
}
