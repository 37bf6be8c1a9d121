/*
 * Follows the player's x in LateUpdate at the initial horizontal offset, while y and z stay fixed
 * at where the object started.
 */
using UnityEngine;

public class Follow : MonoBehaviour
{
    public GameObject player;
    private Vector3 offset, triggerPos;

    void Start()
    {
        offset = transform.position - player.transform.position;
        triggerPos = transform.position;
    }

    private void LateUpdate()
    {
        transform.position = new Vector3(player.transform.position.x + offset.x, triggerPos.y, triggerPos.z);
    }
}
