/*
 * Fires bullets with muzzle flashes while Shot is held and builds heat in currentFill, which is
 * shown on the GunFill-tagged image. Once heat reaches 1, firing locks for three seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using CnControls;


public class MachineGun : MonoBehaviour {

	public Image gunFill;
	public float currentFill;

	public t_34 tank;
	Transform target;
	public Transform bulletTransform;
	public GameObject bullet;
	public GameObject muzzleFlash;
	public float fireRate;
	private float nextShot;
	public bool lockFire;

	// Use this for initialization
	void Start () {
		gunFill = GameObject.FindGameObjectWithTag ("GunFill").GetComponent<Image>();
	}
	
	// Update is called once per frame
	void Update () {
		gunFill.fillAmount = currentFill;
		if (currentFill > 0) { // progress
			// Cools by 1/7.5 per second, so full heat drains in 7.5 s.
			currentFill -= Time.deltaTime / 7.5f;
		} else {
			currentFill = 0;
		}

		tank.gameManager.gunButton.SetActive(true);
		transform.parent.gameObject.SetActive(true);

		if (CnInputManager.GetButton("Shot") && !lockFire && Time.time > nextShot) { //spawn bullet
			// Each shot adds 0.05, so twenty shots without cooling reach the lock.
			currentFill += 0.05f;
			nextShot = Time.time + fireRate;
			Instantiate (bullet, bulletTransform.position, bulletTransform.rotation);
			GameObject flash = Instantiate (muzzleFlash, bulletTransform.position, bulletTransform.rotation);
			flash.transform.parent = bulletTransform.transform;
		}

		if (currentFill >= 1) {
			lockFire = true;
			// Cooling goes on during the 3 s lock and removes 0.4 heat, so heat is below 1 again
			// when firing unlocks.
			Invoke(("UnlockFire"),3);
		}

		if (tank && tank.health <= 0) { //died
			enabled = false;
		}
	}

	void UnlockFire(){
		lockFire = false;
	}
}
