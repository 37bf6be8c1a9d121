/*
 * Moves a background sprite by a fraction of the camera's motion for parallax. It moves its anchor
 * forward by one sprite width after the camera has passed that width.
 */
using UnityEngine;

public class ScrollingBackground : MonoBehaviour {
    private float length;
    private float startpos;
    private float yAxisPos;
    public GameObject camera;
    public float scrollMultiply;
    // Start is called before the first frame update
    void Start() {
        startpos = transform.position.x;
        yAxisPos = transform.position.y;
        length = GetComponent<SpriteRenderer>().bounds.size.x;
    }

    // Update is called once per frame
    void Update() {
        float cameraMove = camera.transform.position.x * scrollMultiply;
        // This is how far the camera has moved ahead of the background.
        float dist = camera.transform.position.x * (1 - scrollMultiply);
        float yMove = camera.transform.position.y * scrollMultiply;

        transform.position = new Vector3(startpos + cameraMove, yAxisPos + yMove, transform.position.z);

        // With scrollMultiply 0.5, length 20 and startpos 0, a camera at x 42 gives dist 21, so
        // startpos becomes 20 and the sprite sits at 41.
        if (dist > startpos + length) { startpos += length; 
        }
    }
}
