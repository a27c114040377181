/*
 * Attack spawns one bullet at the gun's position only once the cooldown that Update counts down
 * has run out, then sets the animator fire flag and restarts the cooldown at shootingRate.
 */
using UnityEngine;

public class gunOfEnemy : MonoBehaviour {

	public Transform Bullet;
	public Animator shooting;
	private float shootCoolDown;
	public float shootingRate;
	public bool fire;

	GameObject tank;
	t_34 t_34;

	void Start()
	{
		shootCoolDown = 0;
		tank = GameObject.Find("tank");
		t_34 = tank.gameObject.GetComponent<t_34> ();
	}
	
	// Update is called once per frame
	void Update () {
		if (shootCoolDown > 0) {
				shootCoolDown -= Time.deltaTime;
		}
	}

	public void Attack() {
		if (CanAttack) {
			fire = true;
			shooting.SetBool ("fire", fire);
			shootCoolDown = shootingRate;
			var bulletTransform = Instantiate(Bullet);
			bulletTransform.position = transform.position;
		}
	}
	
	public bool CanAttack {
		get {
			return shootCoolDown <= 0f;
		}
	}



}
