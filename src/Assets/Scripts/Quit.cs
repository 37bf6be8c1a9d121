/*
 * Quits the running application when OnClick is called; this does nothing in the Editor.
 */
using UnityEngine;

public class quitGame : MonoBehaviour
{
    public void OnClick()
    {
        Application.Quit();
    }
}
