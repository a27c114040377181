/*
 * Each frame copies the sibling Enemies_hp health into seven animators: smoke and both fire
 * animators as HP, the others as marder_hp. Enemies_hp must sit on this object.
 */
using UnityEngine;

public class marder_2 : MonoBehaviour {

		private Enemies_hp Health;

		[SerializeField]
		public Animator blood;
		public Animator tank;
		public Animator soldier;
		public Animator smoke;
		public Animator fire;
		public Animator fire_1;
		public Animator trunk;

		void Start () {
			Health = gameObject.GetComponent<Enemies_hp> ();
		}
		
		
		void Update () {
		blood.SetFloat ("marder_hp", Health.HP);
		tank.SetFloat ("marder_hp", Health.HP);
		soldier.SetFloat ("marder_hp", Health.HP);
		smoke.SetFloat ("HP", Health.HP);
		fire.SetFloat ("HP", Health.HP);
		fire_1.SetFloat ("HP", Health.HP);
		trunk.SetFloat ("marder_hp", Health.HP);
			
		}
}
