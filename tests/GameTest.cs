using System;
using System.IO;
using UnityEngine;
using Xunit;

// The game keeps static state, as Unity games do, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest {
    protected GameTest() {
        PlayerPrefs.DeleteAll();
    }

    // What the action writes to the console.
    protected static string Logged(Action action) {
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try {
            action();
        } finally {
            Console.SetOut(console);
        }
        return log.ToString();
    }
}
