using UnityEngine;
using Xunit;

// The stand-in engine's state is static: tests run one at a time, each from a clean host.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest
{
    protected SceneTest() => Host.Reset();

    protected static GameObject Make(string tag = "Untagged", float x = 0, float y = 0)
    {
        var g = new GameObject(tag) { tag = tag };
        g.transform.position = new Vector3(x, y, 0);
        return g;
    }

    protected static void Run(int frames, float deltaTime = 0.02f)
    {
        for (int i = 0; i < frames; i++) Host.Step(deltaTime);
    }
}
