/*
 * Plays a "3, 2, 1, Go" countdown at the start of a level by moving and re-skinning the scene
 * object named "Countdown" on fixed time windows measured by Time.timeSinceLevelLoad. Each number
 * follows the same cycle: it slides out toward the right, then its sprite is swapped and it is put
 * at the left and slides in to the center. The shared field time is the progress of the current
 * slide and is reset to zero when a window starts. One bool per window makes that reset, and any
 * sprite swap, happen only on its first frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class Gameplay : MonoBehaviour {
    public Sprite two;
    public Sprite one;
    public Sprite go;
    private float time;
    /// <summary>
    /// Stops in the Countdown object's local space: it enters at leftMost, settles at center and
    /// leaves toward rightMost.
    /// </summary>
    Vector3 rightMost = new Vector3(850, 0, 0);
    Vector3 leftMost = new Vector3(-850, 0, 0);
    Vector3 center = new Vector3(0, 0, 0);
    /// <summary>
    /// One flag per window, set on that window's first frame, so its setup is not repeated on later
    /// frames of the same window.
    /// </summary>
    private bool twoRanYet = false;
    private bool twoEndRanYet = false;
    private bool oneRanYet = false;
    private bool oneEndRanYet = false;
    private bool goRanYet = false;
    private bool goEndRanYet = false;
    void Start() {
        // Adds a separate AudioSource to this object just to play the "Countdown" clip alongside
        // the animation.
        AudioSource audio = this.gameObject.AddComponent<AudioSource>();
        audio.PlayOneShot((AudioClip)Resources.Load("Countdown"), 1);
        print(Screen.width);
    }

    // Update is called once per frame
    void Update() {
        // Between 0.7 s and 0.9 s the first digit slides out. Frames that fall in the gaps between
        // windows (for example 1.2–1.7 s) match no branch, so the digit stays where it is.
        if (Time.timeSinceLevelLoad > .7 && Time.timeSinceLevelLoad < .9) {
            // Vector3.Lerp clamps its factor to the 0–1 range. With the factor at 5 * time the
            // slide is halfway at 0.1 s of accumulated time (5 × 0.1 = 0.5) and complete at 0.2 s.
            GameObject.Find("Countdown").transform.localPosition = Vector3.Lerp(transform.localPosition, rightMost, 5 * time);
            time += Time.deltaTime;
        }
        else if (Time.timeSinceLevelLoad > .9 && Time.timeSinceLevelLoad < 1.2) {
            // The entry frame only resets time, moves the digit to leftMost and swaps in the "2"
            // sprite. The slide toward center starts on the next frame.
            if (!twoRanYet) {
                time = 0;
                GameObject.Find("Countdown").transform.localPosition = leftMost;
                GameObject.Find("Countdown").GetComponent<Image>().sprite = two;
                twoRanYet = true;
            } else {
                GameObject.Find("Countdown").transform.localPosition = Vector3.Lerp(leftMost, center, 5 * time);
                time += Time.deltaTime;
            }
        }
        else if (Time.timeSinceLevelLoad > 1.7 && Time.timeSinceLevelLoad < 1.9) {
            if (!twoEndRanYet) {
                time = 0;
                twoEndRanYet = true;
            }
            GameObject.Find("Countdown").transform.localPosition = Vector3.Lerp(transform.localPosition, rightMost, 5 * time);
            time += Time.deltaTime;
        }
        else if (Time.timeSinceLevelLoad > 1.9 && Time.timeSinceLevelLoad < 2.2) {
            if (!oneRanYet) {
                time = 0;
                GameObject.Find("Countdown").transform.localPosition = leftMost;
                GameObject.Find("Countdown").GetComponent<Image>().sprite = one;
                oneRanYet = true;
            } else {
                GameObject.Find("Countdown").transform.localPosition = Vector3.Lerp(leftMost, center, 5 * time);
                time += Time.deltaTime;
            }
        }
        else if (Time.timeSinceLevelLoad > 2.7 && Time.timeSinceLevelLoad < 2.9) {
            if (!oneEndRanYet) {
                time = 0;
                oneEndRanYet = true;
            }
            GameObject.Find("Countdown").transform.localPosition = Vector3.Lerp(transform.localPosition, rightMost, 5 * time);
            time += Time.deltaTime;
        }
        else if (Time.timeSinceLevelLoad > 2.9 && Time.timeSinceLevelLoad < 3.2) {
            if (!goRanYet) {
                time = 0;
                GameObject.Find("Countdown").transform.localPosition = leftMost;
                GameObject.Find("Countdown").GetComponent<Image>().sprite = go;
                goRanYet = true;
            } else {
                GameObject.Find("Countdown").transform.localPosition = Vector3.Lerp(leftMost, center, 5 * time);
                time += Time.deltaTime;
            }
        }
        else if (Time.timeSinceLevelLoad > 4 && Time.timeSinceLevelLoad < 4.5) {
            if (!goEndRanYet) {
                time = 0;
                goEndRanYet = true;
            }
            GameObject.Find("Countdown").transform.localPosition = Vector3.Lerp(transform.localPosition, rightMost, 5 * time);
            time += Time.deltaTime;
        }
    }
}
