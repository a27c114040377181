/*
 * Runs a tank flamethrower that shows itself and the fire button only while the tank's firethrower
 * PlayerPrefs key is 1. While Fire is held, the particles restart and the volume rises at most
 * once per fireInterval, a start effect spawns once per press, and a fire object spawns every
 * fireObjectInterval. Releasing the button stops the particles, fades the sound and rearms the
 * start effect.
 */
using UnityEngine;

public class FireThrower : MonoBehaviour {
	public t_34 tank;
	public GameObject fireObject;
	public Transform fireTransform;
	public float fireObjectInterval = 0.15f;

	public ParticleSystem[] firethrower;
	
	public float fireInterval = 0.5f;
	public AudioClip fireThrower;
	public GameObject fireThrowerStart;
	
	float nextInterval;
	float nextFireInterval;
	
	bool fire;
	
	void Awake() {
		// The volume starts at 0, so the loop plays silently until firing lerps it up.
		gameObject.AddComponent<AudioSource>().loop = true;
		GetComponent<AudioSource>().clip = fireThrower;
		GetComponent<AudioSource>().volume = 0;
		GetComponent<AudioSource>().Play();
		foreach(ParticleSystem fire in firethrower) {
			fire.Stop();
		}
		if(tank == null) {
			tank = GetComponentInParent<t_34>();
		}		
	}

	void Update () {
		if(PlayerPrefs.GetInt(tank.tankNumber + tank.firethrowerUpdateName) == 1) {
			tank.gameManager.fireButton.SetActive(true);
			gameObject.SetActive(true);
		} else {
			tank.gameManager.fireButton.SetActive(false);
			gameObject.SetActive(false);
		}
		if(CnControls.CnInputManager.GetButton ("Fire")) {
			if(Time.time > nextInterval) {
				nextInterval = Time.time + fireInterval;
				foreach(ParticleSystem fire in firethrower) {
					fire.Play();
				}
				if(!fire) {
					Instantiate(fireThrowerStart, transform.position, transform.rotation);
					fire = true;
				}
				GetComponent<AudioSource>().volume = Mathf.Lerp(GetComponent<AudioSource>().volume, 1, 10 * Time.deltaTime);
			}
			
			if(Time.time > nextFireInterval) {
				nextFireInterval = Time.time + fireObjectInterval;
				Instantiate(fireObject, fireTransform.position, fireTransform.rotation);
			}
		} else {
			foreach(ParticleSystem fire in firethrower) {
				fire.Stop();
			}
			GetComponent<AudioSource>().volume = Mathf.Lerp(GetComponent<AudioSource>().volume, 0, 10 * Time.deltaTime);
			fire = false;
		}
	}
}
