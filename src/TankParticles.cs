/*
 * Plays this object's ParticleSystem when the Player-tagged object's t_34 health is at or below
 * particleHealth and stops it otherwise; playParticles keeps Play from being restarted every
 * frame.
 */
using UnityEngine;

public class TankParticles : MonoBehaviour {
	public GameObject	player;
	public float		particleHealth;
	public bool			playParticles;

	void Start () {
		if (player == null) {
			player = GameObject.FindGameObjectWithTag("Player");
		}
	}

	void Update () {
		if (player == null) {
			player = GameObject.FindGameObjectWithTag("Player");
		}
		if (player.GetComponent<t_34>().health <= particleHealth) {
			if (!playParticles) {
				GetComponent<ParticleSystem>().Play();
				playParticles = true;
			}
		}
		else {
			GetComponent<ParticleSystem>().Stop();
			playParticles = false;
		}
	}
}
