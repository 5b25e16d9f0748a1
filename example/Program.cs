// The start: does the engine's part. It builds the game's scenes (Scenes.cs) when the engine loads
// them, starts at "Splash", then takes its arguments in order: "Object.Method" taps that object,
// a number runs the frames for that many seconds. At the end it prints every object and Text.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

SceneManager.sceneLoaded += Scenes.Build;
SceneManager.LoadSceneAsync("Splash");
foreach (var arg in args)
{
    var tap = arg.Split('.', 2);
    if (float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds))
        Engine.Run(seconds);
    else if (tap.Length == 2 && GameObject.Find(tap[0]) is GameObject target)
        target.SendMessage(tap[1]);
    else
        Console.Error.WriteLine($"No active object to tap for '{arg}'");
}
Console.WriteLine("-- " + SceneManager.GetActiveScene().name);
foreach (var go in Resources.FindObjectsOfTypeAll<GameObject>())
    Console.WriteLine($"{go.name}: {(go.activeSelf ? "active" : "inactive")}" +
                      (go.GetComponent<Text>() is Text text ? $" \"{text.text}\"" : ""));
