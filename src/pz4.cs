/*
 * Each frame copies the sibling Enemies_hp health into the HP parameter of five animators, which
 * must all be assigned or Update throws.
 */
using UnityEngine;

public class pz4 : MonoBehaviour {

		private Enemies_hp Health;

	
		public Animator status;
		public Animator fire;
		public Animator fire1;
		public Animator smoke;
		public Animator Explosion;

		void Start () {
			Health = gameObject.GetComponent<Enemies_hp> ();

		}
		
		
		void Update () {

		status.SetFloat ("HP", Health.HP);
		fire.SetFloat ("HP", Health.HP);
		smoke.SetFloat ("HP", Health.HP);
		fire1.SetFloat ("HP", Health.HP);
		Explosion.SetFloat ("HP", Health.HP);

		}
}
