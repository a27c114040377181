/*
 * Defines a component whose Start and Update do nothing.
 */
using UnityEngine;

public class CatepillarFollow : MonoBehaviour {

	void Start () {

	}

	void Update () {

	}
}
