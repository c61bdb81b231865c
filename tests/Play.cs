using System;
using System.IO;
using UnityEngine;
using Xunit;

// The Unity stand-in's state is static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts with no scene loaded, nothing saved, the game's flags off, time running, and
/// standard output captured: the Java calls and the ad requests are read from it.
/// </summary>
public abstract class Play : IDisposable
{
    readonly TextWriter console = Console.Out;
    readonly StringWriter output = new StringWriter();

    protected Play()
    {
        Application.LoadLevel(0);
        PlayerPrefs.DeleteAll();
        foreach (var field in typeof(ConstantClass).GetFields())
            if (field.FieldType == typeof(bool))
                field.SetValue(null, false);
        Time.timeScale = 1;
        Console.SetOut(output);
    }

    protected string Output
    {
        get { return output.ToString(); }
    }

    protected static int SavedPoints
    {
        get { return PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs); }
    }

    public void Dispose()
    {
        Console.SetOut(console);
    }
}
