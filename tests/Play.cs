using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The stand-ins keep scenes, preferences and controllers in static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the game as the example program does: its scenes, frames and controllers.</summary>
static class Play
{
    static Play()
    {
        Scenes.Register();
        Console.SetError(TextWriter.Null);
    }

    public static string Do(params string[] commands)
    {
        var output = new StringWriter();
        foreach (string command in commands)
            Program.Execute(command, output);
        return output.ToString();
    }

    public static GameObject Find(string name) => PlayerLoop.sceneObjects.FirstOrDefault(o => o.name == name);

    public static T Get<T>() => PlayerLoop.sceneObjects.Select(o => o.GetComponent<T>()).First(c => c != null);

    /// <summary>The Game scene with player 0 on red, player 1 on blue and the game shown.</summary>
    public static void StartGame() =>
        Do("load Game", "0 Move -1", "0 Interact", "1 Move 1", "1 Interact", "0 Move 0", "1 Move 0", "wait 0.02");
}
