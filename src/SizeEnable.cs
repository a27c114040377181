/*
 * Every frame, hides enableTarget while target's x or y scale is 0.01 or less, and shows it
 * otherwise.
 */
using UnityEngine;

public class SizeEnable : MonoBehaviour {

    public RectTransform target;
    public GameObject enableTarget;

    void Start () {

    }

    void Update () {
        if (target.localScale.x <= 0.01f || target.localScale.y <= 0.01f) {
            enableTarget.SetActive(false);
        } else {
            enableTarget.SetActive(true);
        }
    }
}
