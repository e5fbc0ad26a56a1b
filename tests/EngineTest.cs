using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty scene and empty saved data.</summary>
public abstract class EngineTest
{
    protected EngineTest() => Engine.Reset();

    protected static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

    protected static Text[] Texts(int count) => Enumerable.Range(0, count).Select(i => Add<Text>("text" + i)).ToArray();

    protected static GameObject[] Objects(int count, bool active = true)
    {
        var objects = Enumerable.Range(0, count).Select(i => new GameObject("object" + i)).ToArray();
        foreach (var o in objects) o.SetActive(active);
        return objects;
    }

    protected static int Count(string name) => Engine.Scene.Count(o => o.name == name);
}
