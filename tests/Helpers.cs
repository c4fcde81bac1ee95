using System;
using System.IO;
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

    /// <summary>What the action writes to standard error: Unity's console and the speaker's stand-in.</summary>
    protected static string Stderr(Action action)
    {
        var old = Console.Error;
        var written = new StringWriter();
        Console.SetError(written);
        try { action(); }
        finally { Console.SetError(old); }
        return written.ToString();
    }

    protected static void Run(int frames, float deltaTime = 0.02f)
    {
        for (int i = 0; i < frames; i++) Host.Step(deltaTime);
    }
}
