using UnityEngine;
using Xunit;

// The engine stand-in's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts in a new empty scene and builds the objects it needs as a level would.
/// </summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        Engine.NewScene();
    }

    protected static GameObject Make(string name, GameObject parent = null, string tag = "Untagged")
    {
        var obj = new GameObject(name) { tag = tag };
        obj.transform.parent = parent?.transform;
        return obj;
    }

    protected static T Make<T>(string name, GameObject parent = null, string tag = "Untagged") where T : Component, new()
    {
        return Make(name, parent, tag).AddComponent<T>();
    }
}
