// Stand-in for the Unity engine's scene loading, over the build scenes that the start sets.
using System;

namespace UnityEngine.SceneManagement;

public struct Scene
{
    public string name;
    public int buildIndex;
}

public static class SceneManager
{
    public static string[] buildScenes;
    static Scene active;

    public static int sceneCountInBuildSettings => buildScenes.Length;

    public static Scene GetActiveScene() => active;

    public static void LoadScene(string sceneName) => LoadScene(Array.IndexOf(buildScenes, sceneName));

    public static void LoadScene(int sceneBuildIndex)
    {
        Engine.Unload();
        active = new Scene { name = buildScenes[sceneBuildIndex], buildIndex = sceneBuildIndex };
    }
}
