/*
 * Runs the player forward, handles jumping, scoring and game over, and shares its static speed and
 * pause flag with the other scripts. startGame sets gamePaused before play, and this class sets it
 * again on enemy contact. Time.timeScale is set to 0 at start and at game over, and Time.deltaTime
 * is then zero, so speed, movement and score freeze. Each frame, while not paused, a jump is
 * allowed only when a ground box cast hits. The player then moves right by currentSpeed, which
 * grows by acc per second toward maxSpeed.
 */
using UnityEngine;
using UnityEngine.UI;

public class Player : MonoBehaviour
{
    public static float minSpeed = 8, maxSpeed = 25;
    public static float currentSpeed;
    public float acc;
    public bool isAlive;
    public float score;
    public static bool gamePaused = false;
    [SerializeField] private LayerMask groundLayerMask;
    private Rigidbody2D rigidbody2d;
    private BoxCollider2D boxCollider2d;
    public Text scoreText, gameOverText;
    public GameObject restartButon, quitButton;
    [SerializeField] public AudioSource jumpSound, failSound;

    private void Awake()
    {
        rigidbody2d = transform.GetComponent<Rigidbody2D>();
        boxCollider2d = transform.GetComponent<BoxCollider2D>();
        currentSpeed = minSpeed;
        score = 0;
        isAlive = true;
        gameOverText.enabled = false;
 
    }

    private void Update()
    {
        if (gamePaused == false)
        {
            if (Input.GetButtonDown("Jump"))
            {
                if (IsGrounded())
                {
                    float jumpVelocity = 12f;
                    // This sets x velocity to zero, which does not stop the run because forward
                    // motion comes from Translate, not physics.
                    rigidbody2d.velocity = Vector2.up * jumpVelocity;
                    jumpSound.Play();
                }
            }

            transform.Translate(Vector2.right * currentSpeed * Time.deltaTime);
        }

        if (currentSpeed < maxSpeed)
        {
            // The check runs before the add, so speed can pass maxSpeed by one frame's step.
            currentSpeed += acc * Time.deltaTime;
        }

        if (isAlive == true)
        {
            // The score is the distance covered, shown rounded to a whole number.
            score += currentSpeed * Time.deltaTime;
            scoreText.text = "SCORE: " + score.ToString("F0");
            restartButon.SetActive(false);
            quitButton.SetActive(false);


        }

        if (gamePaused == true)
        {
            quitButton.SetActive(true);
        }
 
    }

    public bool IsGrounded()
    {
        // Casts the collider box down 0.1 units against the ground layer, so only ground just
        // below counts.
        RaycastHit2D raycastHit2d = Physics2D.BoxCast(boxCollider2d.bounds.center, boxCollider2d.size, 0f, Vector2.down, 0.1f, groundLayerMask);
        return raycastHit2d.collider != null;
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("enemy"))
        {
            failSound.Play();
            isAlive = false;
            Time.timeScale = 0f;
            gameOverText.enabled = true;
            restartButon.SetActive(true);
            quitButton.SetActive(true);
            gamePaused = true;
        }
    }
}
