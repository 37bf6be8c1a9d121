// A plain stand-in for Unity's scene manager; the host registers the scenes.
using System.Collections.Generic;

namespace UnityEngine.SceneManagement;

public enum LoadSceneMode
{
    Single
}

public static class SceneManager
{
    public static Dictionary<string, System.Action> builders = new();
    static string pending;

    public static void LoadScene(string sceneName, LoadSceneMode mode) => pending = sceneName;

    internal static void Load()
    {
        if (pending == null)
            return;
        Object.scene.Clear();
        // An unregistered name throws here, while Unity logs an error instead.
        builders[pending]();
        pending = null;
        Object.SendToAll("Awake");
        Object.SendToAll("Start");
    }
}
