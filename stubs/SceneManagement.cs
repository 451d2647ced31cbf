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

    public static void LoadScene(string sceneName)
    {
        int index = Array.IndexOf(buildScenes, sceneName);
        if (index < 0)
            Console.WriteLine("Error: no scene " + sceneName);
        else
            LoadScene(index);
    }

    public static void LoadScene(int sceneBuildIndex)
    {
        Engine.Unload();
        active = new Scene { name = buildScenes[sceneBuildIndex], buildIndex = sceneBuildIndex };
    }
}
