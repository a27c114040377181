/*
 * Holds enemy hit points; Hit subtracts damage with no floor at zero.
 */
using UnityEngine;

public class Enemies_hp : MonoBehaviour {
	public float HP;
	
	public void Hit (float DamageCount){
		HP-=DamageCount;
	}

	void Start () {
	
	}
	
	void Update () {
	
	}
}
