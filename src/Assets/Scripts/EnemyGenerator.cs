/*
 * Spawns a random enemy ahead of the player each time the player has covered a randomly chosen
 * distance since the last spawn.
 */
using UnityEngine;

public class EnemyGenerator : MonoBehaviour
{
    public float DistanceFromPlayer = 25.0f;
    public float minSpeed = 15, maxSpeed = 20;
    public Transform playerTransform;
    public GameObject[] enemyPrefab;
    private int randomEnemy;

    private float xSpeed;
    private float lastXPos;

    void Start()
    {
        xSpeed = Random.Range(minSpeed, maxSpeed);
        // Negative infinity makes the check pass on the first frame, so one enemy spawns
        // immediately.
        lastXPos = float.NegativeInfinity;
    }

    // Update is called once per frame
    void Update()
    {
        // xSpeed is a distance gap, not a speed: with the last spawn at x 100 and xSpeed 17, the
        // next spawn comes at x 117 or later.
        if(playerTransform.position.x-lastXPos >= xSpeed)
        {
            // Integer Random.Range excludes its upper bound, giving 0 to 4, so enemyPrefab needs
            // at least five entries.
            randomEnemy = Random.Range(0, 5);
            Instantiate(enemyPrefab[randomEnemy], new Vector3((playerTransform.position.x + DistanceFromPlayer), -2.5f, 0), Quaternion.identity);
            lastXPos = playerTransform.position.x;
            xSpeed = Random.Range(minSpeed, maxSpeed);
        } 
    }
}
