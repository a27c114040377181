/*
 * Fires a Bullet on the Fire2 input, limited by shootCoolDown. Each shot is mirrored into the
 * animator's fire_2 bool.
 */
using UnityEngine;

public class Gun_2OfTank : MonoBehaviour {

	public Transform Bullet;
	
	private float shootCoolDown;
	
	/// <summary>
	/// At the default 0.25 s, repeated presses produce at most four shots per second.
	/// </summary>
	public float shootingRate = 0.25f;

 	public Animator fire_Anim;

	public bool fire_2;
	
	void Start () {
		shootCoolDown = 0f;
	}
	
	void Update () {
		if (shootCoolDown > 0){
			shootCoolDown -= Time.deltaTime;
		}

		if(Input.GetButtonDown("Fire2")){
			Attack();
		} else {
			fire_2 = false;
		}

		fire_Anim.SetBool("fire_2", fire_2);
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

			fire_2 = true;

			fire_Anim.SetBool("fire_2", fire_2);
		}
		
	}
}
