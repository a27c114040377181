using UnityEngine;

public class LineRenderCatepillar : MonoBehaviour {

	public Vector3 startPositon;
	public int index;
	public Transform target;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		GetComponent<LineRenderer>().SetPosition(index, new Vector3(startPositon.x, target.localPosition.y, startPositon.z));
	}
}
