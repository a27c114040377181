/*
 * Copies the world positions of the position transforms into the LineRenderer's vertices. In play
 * mode this runs from Update; in the editor, ExecuteInEditMode and OnRenderObject keep the line
 * matched while editing.
 */
using UnityEngine;

[ExecuteInEditMode]
public class Catepillar : MonoBehaviour {
	public Transform[] position;
	private int i;

	void Update()
	{
		if (Application.isPlaying) {
			Updating();
		}
	}

	void OnRenderObject()
	{
		if (!Application.isPlaying){
			Updating();
		}
	}

	void Updating()
	{
		// Vertex i follows position[i], so the LineRenderer needs at least position.Length
		// vertices.
		for (int i = 0; i < position.Length; i++) {
			GetComponent<LineRenderer>().SetPosition(i,new Vector3(position[i].position.x,position[i].position.y,position[i].position.z));
		}
	}
}
