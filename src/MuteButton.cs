/*
 * Keeps the mute button's sprite, AudioListener.pause and the PlayerPrefs key "Mute Status" in
 * step. The key holds 1 for sound on (the default) and 0 for muted.
 */
using UnityEngine;
using UnityEngine.UI;

public class MuteButton : MonoBehaviour {
    public Sprite unmutedImage;
    public Sprite mutedImage;
    public Button muteButton;
    // Use this for initialization
    void Start() {
        if (PlayerPrefs.GetInt("Mute Status", 1) != 1) {
            muteButton.image.sprite = mutedImage;
            AudioListener.pause = true;
        }
    }

    // Update is called once per frame
    void Update() {

    }

    public void clickedMute() {
        // The current state is read from the button's sprite name, so the two sprites must have
        // different names.
        if (muteButton.image.sprite.name == unmutedImage.name) {
            muteButton.image.sprite = mutedImage;
            AudioListener.pause = true;
            PlayerPrefs.SetInt("Mute Status", 0);
        } else {
            muteButton.image.sprite = unmutedImage;
            AudioListener.pause = false;
            PlayerPrefs.SetInt("Mute Status", 1);
        }
    }
}
