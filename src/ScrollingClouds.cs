/*
 * Scrolls two cloud layers down by a fixed step each frame and wraps them so they tile vertically.
 * The flag records which layer is lower. When that layer would reach -10, it moves to just under
 * 10, gets a random horizontal flip, and the other layer becomes the lower one. Start must find
 * both layers by name before Update runs.
 */
using UnityEngine;

public class ScrollingClouds : MonoBehaviour
{

    private float scrollSpeed = 0.05f;
    private GameObject middle;
    private GameObject top;
    /// <summary>
    /// True while the middle layer is the lower of the two, so it is the one tested against the -10
    /// limit.
    /// </summary>
    private bool middleIsBottom = true;
    private GameObject mainCamera;
    private Camera camera;
    private float backgroundHeight;

    void Start () {
        mainCamera = GameObject.Find("mainCamera");
        camera = GameObject.Find("Main Camera").GetComponent<Camera>();
        middle = GameObject.Find("Parallax Clouds Mid");
        top = GameObject.Find("Parallax Clouds High");
        backgroundHeight = middle.gameObject.transform.lossyScale.y;
    }
    
    void Update () {

        float mid_pos = middle.transform.position.y;
        float top_pos = top.transform.position.y;

        if (middleIsBottom) {
            if (mid_pos - scrollSpeed <= -10.0f) {
                middleIsBottom = false;
                middle.transform.position = new Vector3(0, 10.0f - scrollSpeed, -0.05f);
                
                Vector3 new_scale = middle.transform.localScale;
                // Random.Range(0,2) with ints gives 0 or 1, so the factor is -1 or 1: 1*2-1 keeps
                // the scale and 0*2-1 mirrors it.
                new_scale.x *= Random.Range(0,2)*2-1;
                middle.transform.localScale = new_scale;
            }
            else {
                middle.transform.position = new Vector3(0, mid_pos - scrollSpeed, -0.05f);
                top.transform.position = new Vector3(0, top_pos - scrollSpeed, -0.05f);
            }
        } 
        else if (!middleIsBottom) {
            if (top_pos - scrollSpeed <= -10.0f) {
                middleIsBottom = true;
                top.transform.position = new Vector3(0, 10.0f - scrollSpeed, -0.05f);
                
                Vector3 new_scale = top.transform.localScale;
                new_scale.x *= Random.Range(0,2)*2-1;
                top.transform.localScale = new_scale;
            }
            else {
                middle.transform.position = new Vector3(0, mid_pos - scrollSpeed, -0.05f);
                top.transform.position = new Vector3(0, top_pos - scrollSpeed, -0.05f);
            }
        }
    }
}
