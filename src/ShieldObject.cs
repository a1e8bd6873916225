/*
 * Shows or hides a shield image together with its trigger collider. A rain drop touching the
 * active shield is destroyed and turns the shield off, and other code turns it back on through
 * turnOnShield.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShieldObject : MonoBehaviour {

    private Image objectImage;
    private CircleCollider2D objectCollider;
    private AudioSource audio;
    /// <summary>
    /// Lets the hide call in Start run silently, so the loss sound plays only for shields lost
    /// after that.
    /// </summary>
    private bool firstShieldLoss = true;
    public bool shieldIsActive;

	// Use this for initialization
	void Start () {
        objectImage = GetComponent<Image>();
        objectCollider = GetComponent<CircleCollider2D>();
        turnOffShield();
	}

	void Update () {
	}

    void OnTriggerEnter2D(Collider2D other) {
        Debug.Log(other.name);
        if (other.name == "Rain Drop") {
            Debug.Log("Touched Rain Drop");
            Destroy(other.gameObject);
            turnOffShield();
        }
    }

    void turnOffShield() {
        objectImage.enabled = false;
        objectCollider.enabled = false;
        shieldIsActive = false;
        if (!firstShieldLoss) {
            audio = GameObject.Find("Main Camera").GetComponent<Camera>().GetComponent<AudioSource>();
            audio.PlayOneShot(Resources.Load("Powerup Lost") as AudioClip, 1.0f);
        }
        firstShieldLoss = false;
    }

    public void turnOnShield() {
        objectImage.enabled = true;
        objectCollider.enabled = true;
        shieldIsActive = true;
    }
}
