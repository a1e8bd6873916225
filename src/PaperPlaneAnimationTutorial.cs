/*
 * Runs the plane in the tutorial scene with the same movement, bounce, push and collision rules as
 * the main game, but with no countdown. Here taps also step through the tutorial slides. A tap is
 * accepted only when no push is running. After the first and second pushes have finished, the
 * "Tutorial Slide" image changes to the next sprite, and the third tap loads "Game". The score
 * counts up here but is neither shown nor saved.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PaperPlaneAnimationTutorial : MonoBehaviour {
    public Sprite secondSprite;
    public Sprite thirdSprite;
    private float airplaneWidth = 100;
    private Camera camera;
    public float maxPlaneAngleFloating;
    public float speedMultiplier;
    public AudioClip windBlowSoundEffect;
    public float planeSpeed;
    public bool goingRight;
    private float boostPeriod = 1;
    List<float> myWindPhases = new List<float>();
    private float currentScore = 0;
    private AudioSource audio;
    /// <summary>
    /// Counts accepted taps. It drives both the slide shown and the switch to the "Game" scene.
    /// </summary>
    int numberOfBlows = 0;
    bool gameOver = false;
    float timeSinceGameOver = 0;
    void Start() {
        camera = GameObject.Find("Main Camera").GetComponent<Camera>();
        audio = camera.GetComponent<AudioSource>();
        airplaneWidth = GetComponent<RectTransform>().rect.width * GameObject.Find("Canvas").GetComponent<Canvas>().scaleFactor;
        // Same speed rule as the main game: the free width (the screen width minus the plane's
        // width) divided by 550 fixed steps.
        planeSpeed = (Screen.width - airplaneWidth) / (275 * 2);
    }

    // Update is called once per frame
    void Update() {
        // Requiring an empty list means a tap is ignored while the previous push is still running,
        // so taps are at least about 3.14 s apart.
        if (Input.GetMouseButtonDown(0) == true && myWindPhases.Count == 0) {
            if (myWindPhases.Count < 5) {
                myWindPhases.Add(Time.time);
                audio.PlayOneShot(windBlowSoundEffect, .8F);
                numberOfBlows++;
            }
            // The third accepted tap loads the main game at once, right after its push sound
            // starts.
            if (numberOfBlows == 3) {
                SceneManager.LoadScene("Game", LoadSceneMode.Single);
            }
        }
        // The slide changes only when no push is active. For example, after the first tap it waits
        // until that push ends and the list empties, then shows secondSprite.
        if (myWindPhases.Count == 0) {
            switch (numberOfBlows) {
                case 1:
                    GameObject.Find("Tutorial Slide").GetComponent<Image>().sprite = secondSprite;
                    break;
                case 2:
                    GameObject.Find("Tutorial Slide").GetComponent<Image>().sprite = thirdSprite;
                    break;
            }
        }
    }
    // FixedUpdate is called the same amount every time it is called
    void FixedUpdate() {
        // Movement starts right away, because this class has no countdown gate.
        if (!gameOver) {
            transform.Rotate(Vector3.up, 1);
            // The same accumulated-cosine tilt as in the main game, so the practice plane wobbles
            // the same way.
            transform.rotation = Quaternion.Euler(0, 0, (transform.rotation.eulerAngles.z + maxPlaneAngleFloating * Mathf.Cos(speedMultiplier * Time.time)));
            if (goingRight == false) {
                // Edge checks use the plane's center plus or minus half its width, just as in the
                // main game.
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
            // Kept in step with the main game's timing, though nothing here displays or saves it.
            currentScore += Time.deltaTime / 4;
        } else {
            timeSinceGameOver += Time.deltaTime;
            movePlaneDown();
            // A crash in the tutorial still ends in the "Game Over" scene after a fall of more
            // than 3 seconds.
            if (timeSinceGameOver > 3) {
                SceneManager.LoadScene("Game Over", LoadSceneMode.Single);
            }
        }
    }
    void movePlaneLeft() {
        float currentPos = transform.position.x;
        for (int i = 0; i < myWindPhases.Count; i++) {
            currentPos = transform.position.x;
            // A push lasts π / boostPeriod seconds and adds 3·planeSpeed·sin² of its elapsed time.
            // This is the same profile as in the main game.
            if (Time.time - myWindPhases[i] < 3.1415f / boostPeriod) {
                transform.position = new Vector3(currentPos - 3 * planeSpeed * Mathf.Sin((Time.time - myWindPhases[i]) * boostPeriod) * Mathf.Sin((Time.time - myWindPhases[i]) * boostPeriod),
                transform.position.y, 0);
            } else {
                myWindPhases.Remove(myWindPhases[i]);
            }
        }
        // The base leftward step is applied after any push offsets.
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
    void movePlaneDown() {
        float currPos = transform.localPosition.y;
        transform.localPosition = new Vector3(transform.localPosition.x, currPos - 3.25f, 0);
    }
    void OnTriggerEnter2D(Collider2D other) {
        if (gameOver) return;
        if (other.GetComponent<ScoreBoost>()) {
            // In the tutorial, a score pickup is worth 10 points instead of 4.
            currentScore += 10;
            Destroy(other.gameObject);
            audio = GameObject.Find("Main Camera").GetComponent<Camera>().GetComponent<AudioSource>();
            audio.PlayOneShot((AudioClip)Resources.Load("Powerup Gained"), 1);
        } else if (other.GetComponent<ShieldBoost>()) {
            GameObject.Find("Shield").GetComponent<ShieldObject>().turnOnShield();
            Destroy(other.gameObject);
            audio = GameObject.Find("Main Camera").GetComponent<Camera>().GetComponent<AudioSource>();
            audio.PlayOneShot((AudioClip)Resources.Load("Powerup Gained"), 1);
        } else if (other.name != "Shield"){
            GameObject.Find("Game Over").GetComponent<Text>().text = "Game Over!";
            AudioSource audio = this.gameObject.AddComponent<AudioSource>();
            audio.PlayOneShot((AudioClip)Resources.Load("Game Over"), 1);
            camera = GameObject.Find("Main Camera").GetComponent<Camera>();
            audio = camera.GetComponent<AudioSource>();
            // Destroying the camera's source stops its sound. The game-over clip keeps playing
            // because it is on the plane's own new source.
            Destroy(audio);
            gameOver = true;
        }

    }

}
