/*
 * Attack spawns a bullet here only when the cooldown that Update counts down has reached zero,
 * sets the marder_fire and soldier fire animator flags, and restarts the cooldown at shootingRate.
 */
using UnityEngine;

public class gunOfMarder_2 : MonoBehaviour {
	
	public Transform Bullet;
	public Animator shooting;
	public Animator soldier;
	private float shootCoolDown;
	public float shootingRate;
	public bool fire;
	
	GameObject tank;
	t_34 t_34;

	void Start () {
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
			shooting.SetBool ("marder_fire", fire);
			soldier.SetBool ("fire", fire);
			shootCoolDown = shootingRate;
			// The bullet keeps its prefab rotation; only the position is set.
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
