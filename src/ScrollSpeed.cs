/*
 * Moves an object down the screen at 75.25 pixels per second, scaled from a 320-pixel-wide screen.
 * It adds a circle collider with a fixed offset and radius at start, and destroys the object once
 * it has fully scrolled off the bottom.
 */
using UnityEngine;

public class ScrollSpeed : MonoBehaviour {
    private float scrollSpeed = 75.25f;
    private float selfHeight;
    private CircleCollider2D m_Collider;

    // Use this for initialization
    void Start() {
        selfHeight = GetComponent<RectTransform>().sizeDelta.y;
        m_Collider = (CircleCollider2D)gameObject.AddComponent(typeof(CircleCollider2D));
        m_Collider.offset = new Vector3(0, -19.89f);
        m_Collider.radius = 34.38f;
        // Scaling by Screen.width / 320 keeps the pace proportional to the screen: at 640 pixels
        // wide the speed becomes 150.5 pixels per second.
        scrollSpeed *= (Screen.width / 320f);
    }

    // FixedUpdate is called the same amount every time it is called
    void FixedUpdate() {
        // Half the height is added so the object is removed only after it is completely below the
        // screen.
        if (transform.position.y + selfHeight / 2 < 0) {
            Destroy(transform.gameObject);
        } else {
            GetComponent<RectTransform>().position = new Vector3(GetComponent<RectTransform>().position.x,
                GetComponent<RectTransform>().position.y - scrollSpeed * Time.deltaTime, GetComponent<RectTransform>().position.z);
        }
    }
}
