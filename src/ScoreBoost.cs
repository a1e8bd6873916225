/*
 * Moves a score pickup down the screen at a speed scaled to the screen width. It adds a circle
 * collider at start so the plane's trigger can detect it, and destroys the pickup once it has
 * fully left the bottom of the screen.
 */
using UnityEngine;

public class ScoreBoost : MonoBehaviour {
    private float scrollSpeed;
    private float selfHeight;
    private CircleCollider2D m_Collider;

    // Use this for initialization
    void Start() {
        selfHeight = GetComponent<RectTransform>().sizeDelta.y;
        m_Collider = (CircleCollider2D)gameObject.AddComponent(typeof(CircleCollider2D));
        m_Collider.offset = new Vector3(0, 0f);
        // A radius of half the height makes the collider a circle that fits the pickup's height.
        m_Collider.radius = selfHeight / 2;
        // The 40.25 pixels per second base is for a 320-pixel-wide screen. At 1080 pixels the
        // factor is 3.375, which gives about 135.8 pixels per second.
        scrollSpeed = 40.25f * (Screen.width / 320f);
    }

    // FixedUpdate is called the same amount every time it is called
    void FixedUpdate() {
        // The object is destroyed only once its top edge (y plus half its height) is below 0.
        if (transform.position.y + selfHeight / 2 < 0) {
            Destroy(transform.gameObject);
        } else {
            GetComponent<RectTransform>().position = new Vector3(GetComponent<RectTransform>().position.x,
                GetComponent<RectTransform>().position.y - scrollSpeed * Time.deltaTime, GetComponent<RectTransform>().position.z);
        }
    }
}
