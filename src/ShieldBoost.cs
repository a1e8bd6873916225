/*
 * Moves a pickup down the screen each physics step at a speed scaled to screen width, and destroys
 * it once it has fully passed below the bottom edge.
 */
using UnityEngine;

public class ShieldBoost : MonoBehaviour {

    private float scrollSpeed;
    private float selfHeight;

    private CircleCollider2D m_Collider;

    void Start () {
        selfHeight = GetComponent<RectTransform>().sizeDelta.y;
        m_Collider = gameObject.AddComponent<CircleCollider2D>();
        m_Collider.offset = new Vector3(0.0f,0.0f);
        m_Collider.radius = selfHeight/2.0f;
        // Speed scales with width: on a 640-pixel screen it is 40.25*2 = 80.5 units per second.
        scrollSpeed = 40.25f*(Screen.width/320.0f);
    }

    void FixedUpdate () {

       if (transform.position.y + selfHeight/2 < 0) {
            Destroy(transform.gameObject);
       }
       else {
            GetComponent<RectTransform>().position = new Vector3(GetComponent<RectTransform>().position.x,
                     GetComponent<RectTransform>().position.y - scrollSpeed * Time.deltaTime, GetComponent<RectTransform>().position.z);
       }
    }
}
