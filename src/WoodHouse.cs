/*
 * Each frame feeds the sibling Enemies_hp health to the house animator, and switches smoke on for
 * good once health drops below 1.
 */
using UnityEngine;

public class WoodHouse : MonoBehaviour {

		private Enemies_hp Health;

		[SerializeField]
		public Animator m_Anim;

		public Animator smoke_Anim;

		public bool smoke;

		void Start () {
			Health = gameObject.GetComponent<Enemies_hp> ();
		}
		
		
		void Update () {
	
		m_Anim.SetFloat ("HP_ofWoodHouse", Health.HP);

		if (Health.HP < 1) {
			smoke = true;
		}

		smoke_Anim.SetBool ("smoke", smoke);

		}
}
