/*
 * Keeps the music and sound volume scrollbars in step with PlayerPrefs. Awake loads the saved
 * values into the enabled sliders. LateUpdate, at most once every changeTime seconds, finds
 * missing scrollbars by object name and writes their current values back.
 */
using UnityEngine;
using UnityEngine.UI;

public class SaveSettings : MonoBehaviour {

    public Scrollbar musicVolumeSlider;
    public Scrollbar soundVolumeSlider;
    public bool musicSlider = true;
    public bool soundSlider = true;

    public float changeTime = 0.15f;
    private float currentTime;

    void Awake () {
        if (musicSlider) {
            // GetFloat gives 0 when nothing has been saved yet, so a first run starts this slider
            // at zero.
            musicVolumeSlider.value = PlayerPrefs.GetFloat("MusicVolume");
        }
        if (soundSlider) {
            soundVolumeSlider.value = PlayerPrefs.GetFloat("SoundVolume");
        }
    }

    void LateUpdate () {
        // Throttle: with changeTime 0.15, the lookup and save run roughly every 0.15 s instead of
        // every frame.
        if (Time.time >= currentTime) {
            currentTime = Time.time + changeTime;
            if (musicVolumeSlider == null) {
                // Looks the scrollbar up again by object name when the reference is empty or its
                // object was destroyed.
                if (GameObject.Find("MusicScrollbar")) {
                    musicVolumeSlider = GameObject.Find("MusicScrollbar").GetComponent<Scrollbar>();
                }
            }
        
            if (soundVolumeSlider == null) {
                if (GameObject.Find("SoundScrollbar")) {
                    soundVolumeSlider = GameObject.Find("SoundScrollbar").GetComponent<Scrollbar>();
                }
            }
            if (musicVolumeSlider) {
                PlayerPrefs.SetFloat("MusicVolume", musicVolumeSlider.value);
            }
            if (soundVolumeSlider) {
                PlayerPrefs.SetFloat("SoundVolume", soundVolumeSlider.value);
            }
        }
    }
}
