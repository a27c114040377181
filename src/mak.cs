/*
 * Each frame copies the sibling Enemies_hp health into the mak_hp parameter of five animators, so
 * all parts animate from one value.
 */
using UnityEngine;

public class mak : MonoBehaviour {

		private Enemies_hp Health;

		[SerializeField]
		public Animator m_Anim;
		public Animator soldier_2;
		public Animator shelter;
		public Animator soldier_1;
		public Animator explosion;

		void Start () {
			Health = gameObject.GetComponent<Enemies_hp> ();
		}
		
		
		void Update () {
		m_Anim.SetFloat ("mak_hp", Health.HP);
		soldier_2.SetFloat ("mak_hp", Health.HP);
		shelter.SetFloat ("mak_hp", Health.HP);
		soldier_1.SetFloat ("mak_hp", Health.HP);
		explosion.SetFloat ("mak_hp", Health.HP);
			
		}
}
