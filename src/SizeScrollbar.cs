/*
 * Eases this object's Scrollbar size toward valueScrollbar's value each frame. It uses unscaled
 * time, so it keeps moving when timeScale is zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class SizeScrollbar : MonoBehaviour {

    public Scrollbar valueScrollbar;
    public float smoothTime = 10;

    void Start () {

    }

    void Update () {
        GetComponent<Scrollbar>().size = Mathf.Lerp(GetComponent<Scrollbar>().size, valueScrollbar.value, smoothTime * Time.unscaledDeltaTime);
    }
}
