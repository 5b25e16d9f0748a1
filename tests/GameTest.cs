using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static, so the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene, on Android, with nothing bought and new services, and
/// reads what the game logs.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly List<string> logs = new List<string>();

    static GameTest()
    {
        SceneManager.sceneLoaded += Scenes.Build;
    }

    protected GameTest()
    {
        SceneManager.LoadSceneAsync("Empty");
        Engine.Run(Time.deltaTime);
        Application.platform = RuntimePlatform.Android;
        PlayerPrefs.DeleteAll();
        UnityPurchasing.PaidProducts.Clear();
        typeof(Singleton<ServicesManager>).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        Application.logMessageReceived += OnLog;
    }

    void OnLog(string condition, string stackTrace, LogType type) =>
        logs.Add(type == LogType.Error ? "Error: " + condition : condition);

    public void Dispose() => Application.logMessageReceived -= OnLog;

    /// <summary>Loads the Main scene and runs its first frame.</summary>
    protected static void LoadMain()
    {
        SceneManager.LoadSceneAsync("Main");
        Engine.Run(Time.deltaTime);
    }

    protected static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();

    protected static void AssertActive(bool active, params GameObject[] objects) =>
        Assert.All(objects, go => Assert.Equal(active, go.activeSelf));
}
