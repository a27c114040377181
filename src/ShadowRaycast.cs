/*
 * Draws a shadow line under an object by casting straight down from five points and passing the
 * hit points to a LineRenderer. The same Updating step runs from Update while playing and from
 * OnRenderObject in the editor. ExecuteInEditMode keeps the line updating outside play mode.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ShadowRaycast : MonoBehaviour {

    public LayerMask layerMask;
    public Transform[] raycastPositions;
    public RaycastHit2D hit1, hit2, hit3, hit4, hit5;
    /// <summary>
    /// Z given to every line point, so the line sits at a fixed depth whatever depth the hit has.
    /// </summary>
    public float zOffset = -0.99f;

    void Update () {
        if (Application.isPlaying) {
            Updating();
        }
    }

    void OnRenderObject () {
        if (!Application.isPlaying) {
            Updating();
        }
    }

    void Updating () {
        // Rays have unlimited length and test only layerMask. The five transforms set the five
        // line vertices in order, so raycastPositions needs at least five entries and the
        // LineRenderer five positions.
        hit1 = Physics2D.Raycast(raycastPositions[0].position, Vector2.down, Mathf.Infinity, layerMask);
        hit2 = Physics2D.Raycast(raycastPositions[1].position, Vector2.down, Mathf.Infinity, layerMask);
        hit3 = Physics2D.Raycast(raycastPositions[2].position, Vector2.down, Mathf.Infinity, layerMask);
        hit4 = Physics2D.Raycast(raycastPositions[3].position, Vector2.down, Mathf.Infinity, layerMask);
        hit5 = Physics2D.Raycast(raycastPositions[4].position, Vector2.down, Mathf.Infinity, layerMask);

        // A ray that hits nothing has a zero point, which would put that vertex at the world
        // origin.
        GetComponent<LineRenderer>().SetPosition(0, new Vector3(hit1.point.x, hit1.point.y, zOffset));
        GetComponent<LineRenderer>().SetPosition(1, new Vector3(hit2.point.x, hit2.point.y, zOffset));
        GetComponent<LineRenderer>().SetPosition(2, new Vector3(hit3.point.x, hit3.point.y, zOffset));
        GetComponent<LineRenderer>().SetPosition(3, new Vector3(hit4.point.x, hit4.point.y, zOffset));
        GetComponent<LineRenderer>().SetPosition(4, new Vector3(hit5.point.x, hit5.point.y, zOffset));
    }
}
