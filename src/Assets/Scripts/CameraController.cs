/*
 * Follows the player horizontally once per frame after movement, keeping the starting x-offset
 * while y and z stay at their initial values.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{
    public GameObject player;
    private Vector3 offset, cameraPos;

    void Start()
    {
        offset = transform.position - player.transform.position;
        cameraPos = transform.position;
    }

    private void LateUpdate()
    {
        transform.position = new Vector3(player.transform.position.x + offset.x, cameraPos.y, cameraPos.z);
    }
}
