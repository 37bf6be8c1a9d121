/*
 * Freezes the game at startup by zeroing the time scale and setting the shared pause flag. When
 * OnClick fires, it plays the click sound, restores both and hides the start UI.
 */
using UnityEngine;
using UnityEngine.UI;

public class startGame : MonoBehaviour
{
    [SerializeField] private GameObject startButton, startText;
    [SerializeField] private AudioSource clickSound;
    private void Awake()
    {
        Time.timeScale = 0f;
        Player.gamePaused = true;
    }

    public void OnClick()
    {
        clickSound.Play();
        Time.timeScale = 1f;
        startButton.SetActive(false);
        startText.SetActive(false);
        Player.gamePaused = false;
    }
}
