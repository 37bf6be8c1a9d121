/*
 * Reloads the CyberRunner scene and restores the normal time scale, undoing the game-over freeze.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class restartGame : MonoBehaviour
{
    public void RestarGame()
    {
        SceneManager.LoadScene("CyberRunner", LoadSceneMode.Single);
        Time.timeScale = 1f;
    }
}
