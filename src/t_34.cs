/*
 * Runs the player tank. Start sets body and wheel mass from stored upgrade values; each Update
 * scrolls the track texture, eases engine volume with speed, spawns dirt, fires on Jump within
 * ammo and cooldown limits, and pushes health, ammo and coins into the GameManager UI. Damage and
 * Destroy only change health, which Update turns into damage sprites, one-time particles and the
 * game-over screen. Airplane spawns at the point ChangeTransform last stored.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using GooglePlayGames;


public class t_34 : MonoBehaviour {

	// Graphics
	public LineRenderer catepillar;
	public Airplane tankSupport;

	// Wheels mass fix
	public Rigidbody2D[] wheels;

	// Saving data
	public int tankNumber;
	public string updateName;
	public string firethrowerUpdateName;
	public string gunUpdateName;
	public int firethrowerUpdate;
	public int gunUpdate;



	// Moving audio source clip
	public AudioClip moveAudio;


	// Shot audio source
	public GameObject shotSound;

	public GameManager gameManager;

	// HP bar colors
	public Color fullHealthColor;
	public Color lowHealthColor;

	// Health sprites
	public GameObject fullHealthSprite;
	public GameObject middleHealthSprite;
	public GameObject lowHealthSprite;

	// Parent particles
	public GameObject smokeParticle;
	public GameObject fireParticle;
	public GameObject explosionParticle;

	public GameObject bigSmokeParticle;

	// Dirt particles
	public GameObject dirtParticle;
	public Transform smokePosition;
	public Transform firePosition;
	public Transform[] dirtPosition;

	// Set in inspector
	public int startAmmo = 7;
	public float health = 60;
	[HideInInspector]
	public float startHealth;

	// Particles
	private bool middleHealthParticles;
	/// <summary>
	/// Like its neighbours, set after the first spawn so each damage effect appears once, not every
	/// frame.
	/// </summary>
	private bool lowHealthParticles;
	private bool deadParticles;

	//Shot Fire rate
	public GameObject bullet;
	public GameObject shotParticle;
	public Transform bulletTransform;
	public int currentAmmo;
	public float fireRate = 2f;
	/// <summary>
	/// Time.time before which the next shot is refused; starting at 0 lets the first press fire.
	/// </summary>
	private float nextShot;

	// Dirt
	public float dirtInterval = 0.3f;
	private float nextDirt;

	// Private variables
	private Transform airplaneTransform;

	private Transform supportTransform;
	private float caterpillarOffset;
	private Transform currentSupportTransform;
	public RaycastHit2D dirtHit;
	private RaycastHit2D hit;

	void Start () {
		// Adds to any inspector value, so a currentAmmo of 2 plus startAmmo 7 starts at 9.
		currentAmmo += startAmmo;
		if (!GetComponent<AudioSource> ()) {
			gameObject.AddComponent<AudioSource> ().clip = moveAudio;
		}

		PlayerPrefs.SetFloat ("FireRate", fireRate);
		
		foreach(Rigidbody2D wheel in wheels) {
			// The key joins tankNumber, updateName and Update; its value is the body mass, and
			// each wheel gets two thirds of it, so 3 gives wheels of 2.
			wheel.mass = PlayerPrefs.GetFloat (tankNumber + updateName + "Update") / 1.5f;
		}

		GetComponent<Rigidbody2D>().mass = PlayerPrefs.GetFloat (tankNumber + updateName + "Update");

		// Any value other than 1, including a missing key, leaves firethrowerUpdate at 0.
		if (PlayerPrefs.GetInt(tankNumber + firethrowerUpdateName) == 1) {
			firethrowerUpdate = 1;
		} else {
			firethrowerUpdate = 0;
		}

		gunUpdate = 1;

		startHealth = health;

		GetComponent<AudioSource> ().clip = moveAudio;
		GetComponent<AudioSource> ().Play ();
		GetComponent<AudioSource> ().loop = true;

		if (gameManager == null) {
			gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		}
		// Max equals starting health, so the bar's value over max in Update is the health
		// fraction.
		gameManager.healthSlider.GetComponent<Slider> ().maxValue = health;
	}

	void Update () {
		PlayerPrefs.SetFloat ("FireRate", fireRate);
		if (catepillar == null) {
			catepillar = GetComponentInChildren<LineRenderer>();
		} else {
			// The step is x velocity over 10, clamped to ±0.3: 2 units/s moves 0.2 per frame, 5
			// units/s only 0.3. Through sharedMaterial, every renderer using that material scrolls
			// too.
			caterpillarOffset -= Mathf.Clamp(GetComponent<Rigidbody2D>().velocity.x / 10, -0.3f, 0.3f);
			catepillar.sharedMaterial.SetTextureOffset("_MainTex", new Vector2(caterpillarOffset, 0));
		}

		if (airplaneTransform == null) {
			airplaneTransform = GameObject.FindGameObjectWithTag("AirplaneTransform").transform;
		}

		if (supportTransform == null) {
			supportTransform = GameObject.FindGameObjectWithTag("SupportTransform").transform;
		}


		// Above squared speed 7, about 2.65 units/s, volume eases toward 0.8; below it, toward
		// 0.2; at exactly 7 it holds.
		if (GetComponent<Rigidbody2D> ().velocity.sqrMagnitude > 7f) {
			GetComponent<AudioSource>().volume = Mathf.Lerp(GetComponent<AudioSource>().volume, 0.8f, 5f * Time.deltaTime);
		}

		if (GetComponent<Rigidbody2D> ().velocity.sqrMagnitude < 7f) {
			GetComponent<AudioSource>().volume = Mathf.Lerp(GetComponent<AudioSource>().volume, 0.2f, 5f * Time.deltaTime);
		}

		// Dirt particles
		if (Time.time > nextDirt) {
			// Checked once per dirtInterval, not every frame; dirt spawns only past 8 units/s, at
			// dirtPosition 0 when moving right and 1 when moving left.
			nextDirt = Time.time + dirtInterval;
			if (GetComponent<Rigidbody2D>().velocity.x > 8f) {
				Instantiate(dirtParticle, dirtPosition[0].position, dirtPosition[0].transform.rotation);
			}

			if (GetComponent<Rigidbody2D>().velocity.x < -8f) {
				Instantiate(dirtParticle, dirtPosition[1].position, dirtPosition[1].transform.rotation);
			}
		}

		if (gameManager == null) {
			gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		}

		gameManager.coinScoreText.text = "Собрано монет: " + gameManager.coinScore;

		// The bar eases toward health by 10 times frame time of the gap; the color then blends by
		// the bar's fraction, so 30 of 60 gives the midpoint.
		gameManager.healthSlider.GetComponent<Slider> ().value = Mathf.Lerp(gameManager.healthSlider.GetComponent<Slider> ().value, health, 10f * Time.deltaTime);
		gameManager.healthImage.color = Color.Lerp(lowHealthColor, fullHealthColor, gameManager.healthSlider.GetComponent<Slider> ().value / gameManager.healthSlider.GetComponent<Slider> ().maxValue);
		
		gameManager.coinText.GetComponent<Text> ().text = string.Empty + Mathf.Round(gameManager.collectedCoins);

		gameManager.ammoText.text = "" + currentAmmo;

		// A shot needs ammo, health above 0, the cooldown passed and a Jump press this frame; it
		// spends one round.
		if (currentAmmo > 0 && health > 0) {
			if (Time.time > nextShot) {
				if (CnControls.CnInputManager.GetButtonDown("Jump"))
				{
					currentAmmo--;
					// With fireRate 2, a shot at 10 s refuses further shots until after 12 s.
					nextShot = Time.time + fireRate;	
					Instantiate(bullet, bulletTransform.position, bulletTransform.rotation);
					Instantiate(shotSound, bulletTransform.position, bulletTransform.rotation);
					Instantiate(shotParticle, bulletTransform.position, bulletTransform.rotation);
				}
			}
		}

		// The later threshold blocks override this sprite choice in the same frame; with
		// startHealth 60 the middle sprite appears at 30 or less.
		if (health <= (startHealth / 2)) {
			fullHealthSprite.GetComponent<MeshRenderer> ().enabled = false;
			middleHealthSprite.GetComponent<MeshRenderer> ().enabled = true;
			lowHealthSprite.GetComponent<MeshRenderer> ().enabled = false;

			if (middleHealthParticles == false) {
				GameObject smoke = Instantiate (smokeParticle, smokePosition.position, smokePosition.rotation);
				smoke.transform.parent = smokePosition.transform;
				middleHealthParticles = true;
			}
		}

		// Fixed at 3 whatever the starting health; the half-health smoke stays when fire is added.
		if (health <= 3) {
			fullHealthSprite.GetComponent<MeshRenderer> ().enabled = false;
			middleHealthSprite.GetComponent<MeshRenderer> ().enabled = false;
			lowHealthSprite.GetComponent<MeshRenderer> ().enabled = true;

			if (lowHealthParticles == false) {
				GameObject fire = Instantiate(fireParticle, firePosition.position, firePosition.rotation);
				fire.transform.parent = firePosition.transform;
				lowHealthParticles = true;
			}
		}

		// Runs every frame while health is 0 or less, so the screen scale and blood tint keep
		// easing in; deadParticles limits the explosion to once.
		if (health <= 0) {
			GetComponent<ControlForward>().speed = 0;
			// Change game Over screen transform
			gameManager.gameOverScreen.GetComponent<RectTransform>().localScale = Vector2.Lerp(gameManager.gameOverScreen.GetComponent<RectTransform>().localScale, new Vector2(1, 1), 5f * Time.deltaTime);
			// Blood
			gameManager.bloodImage.color = Color.Lerp(gameManager.bloodImage.color, gameManager.bloodColor, Time.deltaTime * 5);
			gameManager.pauseButton.SetActive(false);
			gameManager.restartButton.SetActive(false);
			Button[] buttons = gameManager.gameOverScreen.GetComponentsInChildren<Button>();
			foreach(Button button in buttons)  {
				button.interactable = true;
			}
			fullHealthSprite.GetComponent<MeshRenderer> ().enabled = false;
			middleHealthSprite.GetComponent<MeshRenderer> ().enabled = false;
			lowHealthSprite.GetComponent<MeshRenderer> ().enabled = true;
			if (deadParticles == false) {
				Instantiate(explosionParticle, transform.position, explosionParticle.transform.rotation);
				GameObject smoke = Instantiate(bigSmokeParticle, transform.position, bigSmokeParticle.transform.rotation);
				smoke.transform.parent = gameObject.transform;
				deadParticles = true;
				}
				
			}

		// While alive, eases the overlay toward bloodColor at zero alpha, keeping it hidden.
		if(health > 0) {
			gameManager.bloodImage.color = Color.Lerp(gameManager.bloodImage.color, new Color (gameManager.bloodColor.r, gameManager.bloodColor.g, gameManager.bloodColor.b, 0), Time.deltaTime * 5);
		}



	}

	public void Damage (float damage) {
		health -= damage;
	}

	public void Destroy() {
		health = 0;
	}

	public void ChangeTransform(Transform newTransform) {
		currentSupportTransform = newTransform;
	}

	public void Airplane(GameObject airplane) {
		Instantiate(airplane, currentSupportTransform.position, currentSupportTransform.transform.rotation);
	}

}
