/*
 * Builds one shared scene for every test in the "Scene" collection, with parallel runs turned off
 * so tests take turns on it. The constructor records the startup state before launch into
 * read-only fields, then waits for the splash to close. Tests read those fields and drive the live
 * scene through the helpers.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

[CollectionDefinition("Scene")]
public class SceneCollection : ICollectionFixture<SceneFixture> { }

/// <summary>One scene for the whole run, as in one Unity play session: built, recorded dark, then launched once.</summary>
public class SceneFixture
{
    public readonly Host Host;
    public readonly float StartBrightness, BrightnessAfterBRT;
    public readonly string StartLoadingText, CounterOnNextAtStart;
    public readonly bool StartSplash, StartMCDUCanvas;
    public readonly List<string> StartExceptions, SearchBeforeLaunchLogs;
    private readonly List<string> logs = new List<string>();

    public SceneFixture()
    {
        // Subscribed before the scene is built so that startup messages are captured too. Each
        // entry is stored as "type: text".
        Application.logMessageReceived += (text, stack, type) => { lock (logs) logs.Add(type + ": " + text); };
        Host = new Host();
        Host.Frames(30);
        StartBrightness = Renderer.GetCanvasGroup().alpha;
        StartLoadingText = Host.Scene.LoadingText.text;
        StartSplash = Host.Scene.Splash.enabled;
        StartMCDUCanvas = Host.Scene.MCDUCanvas.enabled;
        // Keeps only entries whose log type is Exception, because each entry begins with its type
        // name.
        StartExceptions = LogsSince(0).FindAll(l => l.StartsWith("Exception"));
        Host.Click("NEXT");
        CounterOnNextAtStart = Counter;
        Host.Click("PREV");
        // Marks the current log count so that only messages raised by the search are collected.
        int mark = LogMark;
        Host.Scene.SearchField.text = "OERK";
        Host.Click("SEARCH");
        SearchBeforeLaunchLogs = LogsSince(mark);
        Host.Scene.SearchField.text = "";
        Host.Click("BRT");
        BrightnessAfterBRT = Renderer.GetCanvasGroup().alpha;
        // Waits at most 100 × 0.05 s, about 5 seconds, and stops as soon as the splash is
        // disabled.
        for (int i = 0; i < 100 && Host.Scene.Splash.enabled; i++) Host.Wait(0.05f);
    }

    public FMCScreenRenderer Renderer => FMCScreenRenderer.Instance;
    public string Scratchpad => Renderer.GetKeypadText();
    public string Title => Renderer.GetPageTitleText().text;
    public string Counter => Renderer.GetPageCounterText().text;
    /// <summary>
    /// An id such as "R6" picks the side from its first character and the row from its second, so
    /// only single-digit rows work.
    /// </summary>
    public FMCScreenUIElement Line(string id) => FMCScreenRenderer.GetUIReader(id[0] == 'L' ? FMCLRButton.FMCLR.L : FMCLRButton.FMCLR.R, id[1] - '0');

    /// <summary>Shows a page with an empty scratchpad.</summary>
    public void Show(string pageKey)
    {
        Renderer.ClearKeypad();
        Host.Click(pageKey);
    }

    public void Click(string keys)
    {
        // Keys are space-separated and clicked in order.
        foreach (string key in keys.Split(' ')) Host.Click(key);
    }

    /// <summary>
    /// Returns a copy of every entry from the mark onward. The mark must not exceed the current
    /// count.
    /// </summary>
    public List<string> LogsSince(int mark) { lock (logs) return logs.GetRange(mark, logs.Count - mark); }
    public int LogMark { get { lock (logs) return logs.Count; } }
}
