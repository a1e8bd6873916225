/*
 * Drives the player's paper plane in the main game. After a three-second countdown it moves the
 * plane across the screen each fixed step, bouncing off either edge. Each tap adds a short push in
 * the direction the plane is travelling. The score grows with survival time and pickups and is
 * shown each step. The first collision with anything other than a pickup or the object named
 * "Shield" ends the run: the plane falls, the score is saved to PlayerPrefs and the "Game Over"
 * scene loads three seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PaperPlaneAnimation : MonoBehaviour {
    /// <summary>
    /// Width in screen pixels (the rect width times the canvas scale factor), used to test the
    /// plane's edges against 0 and Screen.width.
    /// </summary>
    private float airplaneWidth = 100;
    private Camera camera;
    public float maxPlaneAngleFloating;
    public float speedMultiplier;
    public AudioClip windBlowSoundEffect;
    public float planeSpeed;
    public bool goingRight;
    private float boostPeriod = 1;
    /// <summary>
    /// Time.time of each tap whose push is still running. Entries are removed by the move methods
    /// once their push has ended.
    /// </summary>
    List<float> myWindPhases = new List<float>();
    private float currentScore = 0;
    private AudioSource audio;
    /// <summary>
    /// Set by threeSecondCountDown from 0 to 3, one step per second. Taps and movement are accepted
    /// only at 3.
    /// </summary>
    int countdownStatus = 0;
    bool gameOver = false;
    float timeSinceGameOver = 0;
    void Start() {
        camera = GameObject.Find("Main Camera").GetComponent<Camera>();
        audio = camera.GetComponent<AudioSource>();
        StartCoroutine(threeSecondCountDown());
        airplaneWidth = GetComponent<RectTransform>().rect.width * GameObject.Find("Canvas").GetComponent<Canvas>().scaleFactor;
        // Base speed covers the free width in 550 fixed steps. For example, Screen.width 1080 and
        // a width of 180 give 900 / 550 ≈ 1.64 pixels per step.
        planeSpeed = (Screen.width - airplaneWidth) / (275 * 2);
    }

    IEnumerator threeSecondCountDown() {
        yield return new WaitForSeconds(1);
        countdownStatus = 1;
        yield return new WaitForSeconds(1);
        countdownStatus = 2;
        yield return new WaitForSeconds(1);
        countdownStatus = 3;
    }

    // Update is called once per frame
    void Update() {
        // At most 10 pushes can be active at once, and taps are ignored before the countdown ends
        // and after game over.
        if (countdownStatus == 3 && !gameOver && Input.GetMouseButtonDown(0) && myWindPhases.Count < 10) {
            myWindPhases.Add(Time.time);
            audio.PlayOneShot(windBlowSoundEffect, .8F);
        }
    }
    // FixedUpdate is called the same amount every time it is called
    void FixedUpdate() {
        if (countdownStatus == 3) {
            if (!gameOver) {
                transform.Rotate(Vector3.up, 1);
                // The rotation is rebuilt from its z angle alone, adding
                // maxPlaneAngleFloating·cos(speedMultiplier·Time.time) each step, so the
                // accumulated tilt swings back and forth.
                transform.rotation = Quaternion.Euler(0, 0, (transform.rotation.eulerAngles.z + maxPlaneAngleFloating * Mathf.Cos(speedMultiplier * Time.time)));
                if (goingRight == false) {
                    // The position is the plane's center, so its edge touches the screen border at
                    // half the width. At the border it turns, moves once the new way and flips
                    // localScale.x to mirror the sprite.
                    if (transform.position.x - airplaneWidth / 2 <= 0) {
                        goingRight = true;
                        movePlaneRight();
                        Vector3 planeScale = transform.localScale;
                        planeScale.x = 1;
                        transform.localScale = planeScale;
                    } else {
                        movePlaneLeft();
                    }
                } else {
                    if (transform.position.x + airplaneWidth / 2 >= Screen.width) {
                        goingRight = false;
                        movePlaneLeft();
                        Vector3 planeScale = transform.localScale;
                        planeScale.x = -1;
                        transform.localScale = planeScale;
                    } else {
                        movePlaneRight();
                    }
                }
                // A quarter point per second of play, so the shown integer rises by 1 every 4
                // seconds.
                currentScore += Time.deltaTime / 4;
                int score = (int)currentScore;
                GameObject.Find("Score").GetComponent<Text>().text = score.ToString();
                // Keeps the scene's "Shield" object centred on the plane.
                GameObject.Find("Shield").transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);
            } else {
                // After game over the plane drops 3.25 local units per step, and the scene changes
                // once more than 3 seconds have passed.
                timeSinceGameOver += Time.deltaTime;
                movePlaneDown();
                if (timeSinceGameOver > 3) {
                    SceneManager.LoadScene("Game Over", LoadSceneMode.Single);
                }
            }
        }
    }
    void movePlaneLeft() {
        float currentPos = transform.position.x;
        for (int i = 0; i < myWindPhases.Count; i++) {
            currentPos = transform.position.x;
            // Each push lasts π / boostPeriod seconds (about 3.14 s at boostPeriod 1). Its extra
            // step is 3·planeSpeed·sin²(elapsed), which rises from 0 to 3× the base speed at about
            // 1.57 s and falls back to 0. Active pushes add up.
            if (Time.time - myWindPhases[i] < 3.1415f / boostPeriod) {
                transform.position = new Vector3(currentPos - 3 * planeSpeed * Mathf.Sin((Time.time - myWindPhases[i]) * boostPeriod) * Mathf.Sin((Time.time - myWindPhases[i]) * boostPeriod),
                transform.position.y, 0);
            } else {
                myWindPhases.Remove(myWindPhases[i]);
            }
        }
        // The base step is applied after all pushes, whether or not any are active.
        currentPos = transform.position.x;
        transform.position = new Vector3(currentPos - planeSpeed, transform.position.y, 0);
    }
    void movePlaneRight() {
        float currPos = transform.position.x;
        for (int i = 0; i < myWindPhases.Count; i++) {
            currPos = transform.position.x;
            if (Time.time - myWindPhases[i] < 3.1415f / boostPeriod) {
                transform.position = new Vector3(currPos + 3 * planeSpeed * Mathf.Sin((Time.time - myWindPhases[i]) * boostPeriod) * Mathf.Sin((Time.time - myWindPhases[i]) * boostPeriod),
                transform.position.y, 0);
            } else {
                myWindPhases.Remove(myWindPhases[i]);
            }
            
        }
        currPos = GetComponent<RectTransform>().position.x;
        GetComponent<RectTransform>().position = new Vector3(currPos + planeSpeed, GetComponent<RectTransform>().position.y, 0);
    }
    /// <summary>
    /// Moves along local y, not screen x, so only the fall is affected.
    /// </summary>
    void movePlaneDown() {
        float currPos = transform.localPosition.y;
        transform.localPosition = new Vector3(transform.localPosition.x, currPos - 3.25f, 0);
    }
    void OnTriggerEnter2D(Collider2D other) {
        if (gameOver) return;

        if (other.GetComponent<ScoreBoost>()) {
            // A score pickup adds 4 points, which is 16 seconds' worth of survival score.
            currentScore += 4;
            Destroy(other.gameObject);
            audio = GameObject.Find("Main Camera").GetComponent<Camera>().GetComponent<AudioSource>();
            audio.PlayOneShot((AudioClip)Resources.Load("Powerup Gained"), 1);
        } else if (other.GetComponent<ShieldBoost>()) {
            GameObject.Find("Shield").GetComponent<ShieldObject>().turnOnShield();
            Destroy(other.gameObject);
            audio = GameObject.Find("Main Camera").GetComponent<Camera>().GetComponent<AudioSource>();
            audio.PlayOneShot((AudioClip)Resources.Load("Powerup Gained"), 1);
        } else if (other.name != "Shield") {
            GameObject.Find("Game Over").GetComponent<Text>().text = "Game Over!";
            // The game-over clip plays on a new source on the plane because the camera's source is
            // destroyed a few lines later, which stops its sound.
            AudioSource audio = this.gameObject.AddComponent<AudioSource>();
            audio.PlayOneShot((AudioClip)Resources.Load("Game Over"), 1);
            camera = GameObject.Find("Main Camera").GetComponent<Camera>();
            audio = camera.GetComponent<AudioSource>();
            Destroy(audio);
            gameOver = true;
            int score = (int)currentScore;
            // Saved under "Score" for the Game Over scene to read.
            PlayerPrefs.SetInt("Score", score);
        }

    }

}
