// Runs the example's scenes on the engine stand-in and collects what they print. The engine's state
// is static, so tests run one at a time.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest
{
    readonly StringWriter output = new();

    protected SceneTest()
    {
        Console.SetOut(output);
        Scenes.Begin();
    }

    /// <summary>Runs the example's commands and returns what was printed since the last call.</summary>
    protected string Run(params string[] commands)
    {
        foreach (var command in commands) Scenes.Command(command);
        var printed = output.ToString();
        output.GetStringBuilder().Clear();
        return printed;
    }

    protected static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();
}
