using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Opens one of the start's scenes on a fresh engine, with a data folder of the test's own whose
/// Files/highscore.txt holds best, and drives it as the start does.
/// </summary>
static class Play
{
    public static string Best => Application.dataPath + "/Files/highscore.txt";

    /// <summary>
    /// Builds the scene; its scripts start with the next frame.
    /// </summary>
    public static void Open(string scene, string best = "0.000")
    {
        Engine.Reset();
        Application.dataPath = Directory.CreateTempSubdirectory().FullName;
        Directory.CreateDirectory(Application.dataPath + "/Files");
        File.WriteAllText(Best, best);
        SceneManager.build = Scenes.Build;
        SceneManager.LoadScene(scene);
        Engine.Frame();
    }

    /// <summary>
    /// The game scene without the Spawner's random waves; its prefabs stay at hand until the next
    /// frame.
    /// </summary>
    public static void Gameplay(string best = "0.000")
    {
        Open("Gameplay", best);
        Object.Destroy(GameObject.Find("Spawner"));
    }

    public static T Find<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    public static Vector3 At(string name)
    {
        return GameObject.Find(name).transform.position;
    }

    public static void Hold(float seconds, params (string axis, float value)[] axes)
    {
        foreach ((string axis, float value) in axes)
            Input.axes[axis] = value;
        Engine.Run(seconds);
        Input.axes.Clear();
    }

    public static void Place(string name, float x, float y)
    {
        GameObject.Find(name).transform.position = new Vector3(x, y, 0);
        Engine.Frame();
    }

    public static void Near(float x, float y, Vector3 actual)
    {
        Assert.Equal(x, actual.x, 3);
        Assert.Equal(y, actual.y, 3);
    }

    public static GameObject Spawn(GameObject prefab, Vector3 position)
    {
        return Object.Instantiate(prefab, position, Quaternion.identity);
    }
}
