/*
 * Fires a Bullet when the CnControls Jump button is pressed. Shots are rate-limited by
 * shootCoolDown, and each shot is mirrored into the animator's fire bool.
 */
using UnityEngine;
using CnControls;

public class GunOfTank : MonoBehaviour {

	public Transform Bullet;

	private float shootCoolDown;

	public float shootingRate;

	public Animator fire_Anim;

	public bool fire;
	private bool shoot;

	void Start () {
		shootCoolDown = 0f;
	}

	void Update () {
		if (shootCoolDown > 0){
			shootCoolDown -= Time.deltaTime;
		}

		if(CnInputManager.GetButtonDown("Jump")){
			Attack();
		} else {
			// Frames without a press reset fire, so the animator sees true only around frames
			// where a shot actually happened.
			fire = false;
		}

		fire_Anim.SetBool("fire", fire);
	}

	public bool CanAttack{
		get{
				return shootCoolDown <= 0f;
		}
	}

	public void Attack(){
		if(CanAttack){
			shootCoolDown = shootingRate;
			
			Transform bulletInstance = Instantiate(Bullet);

			bulletInstance.position = transform.position;

			fire = true;
		
			fire_Anim.SetBool("fire", fire);
		}
	}
}
