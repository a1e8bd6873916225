/*
 * Starts the main menu's background sound and handles its three buttons, each of which loads a
 * scene. The newScene flag is set on the first press, so later presses do nothing while that scene
 * loads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour {
    AudioSource audio;
    public AudioClip paperSoundEffect;
    bool newScene;
    void Start() {
        audio = GameObject.Find("Main Camera").GetComponent<Camera>().GetComponent<AudioSource>();
        audio.PlayOneShot((AudioClip)Resources.Load("Paper Sound"), 1);
    }
    void Update() {
    }

    public void newGame() {
        if (!newScene) {
            // The PlayerPrefs key "FirstLaunch" defaults to 0. The first "new game" press sets it
            // to 1 and shows the tutorial, and later presses go straight to "Game".
            if (PlayerPrefs.GetInt("FirstLaunch", 0) == 0) {
                PlayerPrefs.SetInt("FirstLaunch", 1);
                SceneManager.LoadScene("Static Tutorial", LoadSceneMode.Single);
            } else {
                SceneManager.LoadScene("Game", LoadSceneMode.Single);
            }

        }
        newScene = true;
    }
    public void viewTutorial() {
        if (!newScene) {
            SceneManager.LoadScene("Static Tutorial", LoadSceneMode.Single);
        }
        newScene = true;
    }

    public void friendScores() {
        if (!newScene) {
            SceneManager.LoadScene("Scores", LoadSceneMode.Single);
        }
        newScene = true;
    }


}
