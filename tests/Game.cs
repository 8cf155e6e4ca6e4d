using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state and the game's statics are process-wide: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts each test as a new process would, through play's own start and typed lines.
static class Game
{
    public static void Start(bool plain = false)
    {
        foreach (var go in Host.Objects.Where(go => go.transform.parent == null)) Object.DestroyImmediate(go);
        Set(typeof(ChassieStats), "singelton", false);
        LevelHandler.resetLevel();
        Application.quitRequested = false;
        Play.Start(plain);
    }

    // The menu's ButtonA, then one frame so that the scene's scripts have started.
    public static void Planet(bool plain = false)
    {
        Start(plain);
        Play.Line("ButtonA");
        Play.Line("");
    }

    public static void Garage()
    {
        Planet();
        Load(Constants.garageSceneName);
    }

    public static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Play.Line("");
        Play.Line("");
    }

    public static T Find<T>() => All<T>().First();
    public static List<T> All<T>() => Host.Objects.Select(go => go.GetComponent<T>()).Where(c => c != null).ToList();
    public static int Count(string name) => Host.Objects.Count(go => go.name == name);

    public static object Get(object target, string name) => Field(target.GetType(), name).GetValue(target);
    public static void Set(object target, string name, object value) => Field(target as System.Type ?? target.GetType(), name).SetValue(target is System.Type ? null : target, value);

    static FieldInfo Field(System.Type type, string name)
    {
        const BindingFlags all = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
        for (; type != null; type = type.BaseType)
            if (type.GetField(name, all) is FieldInfo field) return field;
        throw new System.MissingFieldException(name);
    }

    public static float Angle(Vector3 position) => (Mathf.Atan2(position.y, position.x) * Mathf.Rad2Deg + 360) % 360;

    // Signed turn from one angle to another, within -180..180.
    public static float Turn(float from, float to) => ((to - from) % 360 + 540) % 360 - 180;
}
