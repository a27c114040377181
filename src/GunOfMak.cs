/*
 * Gun that other code fires through Attack. Update counts shootCoolDown down by frame time, and
 * Attack spawns a Bullet at this position only after the count reaches zero.
 */
using UnityEngine;

public class GunOfMak : MonoBehaviour {

	public Transform Bullet;

	private float shootCoolDown;

	public float shootingRate;

 	public Animator fire_Anim;

	public Animator soldier1;
	public Animator soldier2;

	public bool fire;

	GameObject tank;
	t_34 t_34;

	void Start () {
		shootCoolDown = 0f;
		tank = GameObject.FindGameObjectWithTag("Player");
		t_34 = tank.gameObject.GetComponent<t_34>();
	}

	void Update () {
		if (shootCoolDown > 0){
			shootCoolDown -= Time.deltaTime;
		}
	}

	public bool CanAttack{
		get{
			return shootCoolDown <= 0f;
		}
	}

	public void Attack(){
		if(CanAttack){
			// With shootingRate 2, a shot is followed by 2 seconds of refused calls.
			shootCoolDown = shootingRate;

			Transform bulletInstance = Instantiate(Bullet);

			bulletInstance.position = transform.position;
		}
	}
}
