// The host's part: runs frames, turns typed commands into clicks and key presses, and prints the screen.
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Turns typed commands into input on the scene and reads the screen back as text. Run splits off
/// the verb and dispatches to Click, Hover, Press, the search field or Wait. Names are looked up
/// upper-cased in Scene.UIButtons and Scene.Keys. The hovered field keeps the last pointer target
/// between calls, so exit and enter handlers fire only when that target changes. Screen turns the
/// renderer's texts and the scene's panels into lines.
/// </summary>
public class Host
{
    public readonly SceneBuilder Scene = new SceneBuilder();
    private GameObject hovered;

    public void Frames(int count)
    {
        for (int i = 0; i < count; i++) PlayerLoop.RunFrame();
    }

    /// <summary>Runs one command line, then half a second of frames.</summary>
    public void Run(string line)
    {
        // Bad arguments are not caught here. An unknown key name makes Enum.Parse throw
        // ArgumentException, and a bad number makes float.Parse throw FormatException. A wait with
        // no argument throws IndexOutOfRangeException.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        string[] args = words.Skip(1).ToArray();
        switch (words[0].ToLowerInvariant())
        {
            case "click": foreach (string name in args) Click(name); break;
            case "hover": Hover(args.FirstOrDefault()); break;
            case "press": foreach (string key in args) Press(Enum.Parse<KeyCode>(key, true)); break;
            // Only the exact lower-case argument search matches, so "set search KLAX 24" puts
            // "KLAX 24" in the field. Any other set line falls to default, which returns without
            // running frames.
            case "set" when args.Length > 0 && args[0] == "search": Scene.SearchField.text = string.Join(" ", args.Skip(1)); break;
            case "wait": Wait(float.Parse(args[0], System.Globalization.CultureInfo.InvariantCulture)); break;
            default: Console.WriteLine("Unknown command: " + line); return;
        }
        Frames(30);
    }

    public void Click(string name)
    {
        if (Scene.UIButtons.TryGetValue(name.ToUpperInvariant(), out UnityEngine.UI.Button button))
        {
            try { button.onClick.Invoke(); }
            catch (Exception e) { Debug.LogException(e); }
        }
        else
        {
            // A name that is not a UI button is clicked by hovering it and holding Mouse0 for the
            // next frame. Hover throws for a name it cannot find, before anything is pressed.
            Hover(name);
            Input.Press(KeyCode.Mouse0);
        }
        Frames(1);
    }

    public void Hover(string name)
    {
        GameObject target = null;
        // Keys wins over UIButtons when both hold the same name. A null name leaves target null,
        // which clears the hover.
        if (name != null && !Scene.Keys.TryGetValue(name.ToUpperInvariant(), out target))
            target = Scene.UIButtons.TryGetValue(name.ToUpperInvariant(), out UnityEngine.UI.Button b) ? b.gameObject : throw new ArgumentException("No such key: " + name);
        if (hovered != null && hovered != target)
            foreach (IPointerExitHandler h in hovered.GetComponents<IPointerExitHandler>()) h.OnPointerExit(new PointerEventData());
        // With no target, the pointer moves to (10000, 10000) rather than keeping its last place.
        Input.mousePosition = target != null ? target.transform.position : new Vector3(10000, 10000, 0);
        if (target != null && target != hovered && target.transform is RectTransform)
            foreach (IPointerEnterHandler h in target.GetComponents<IPointerEnterHandler>()) h.OnPointerEnter(new PointerEventData());
        hovered = target;
    }

    public void Press(KeyCode key)
    {
        Input.Press(key);
        Frames(1);
    }

    /// <summary>Lets real time pass, frames running, so that the caching threads can work.</summary>
    public void Wait(float seconds)
    {
        // Uses wall-clock time, not Time.time, so work on other threads gets real seconds. Each
        // pass runs one frame and sleeps 16 ms, so one second gives at most about 60 frames.
        DateTime end = DateTime.Now.AddSeconds(seconds);
        while (DateTime.Now < end)
        {
            Frames(1);
            Thread.Sleep(16);
        }
    }

    /// <summary>
    /// "&lt;color=red&gt;ABC&lt;/color&gt;\nDEF" becomes "ABC DEF", and null becomes an empty
    /// string.
    /// </summary>
    private static string Plain(string text) { return Regex.Replace(text ?? "", "</?color[^>]*>", "").Replace("\n", " "); }

    public string Screen()
    {
        StringBuilder s = new StringBuilder();
        FMCScreenRenderer renderer = FMCScreenRenderer.Instance;
        s.AppendLine($"== MCDU  brightness {renderer.GetCanvasGroup().alpha:0.0} ==");
        if (Scene.Splash.enabled) s.AppendLine("[splash] " + Scene.LoadingText.text);
        s.AppendLine($"{renderer.GetPageTitleText().text,-30} {renderer.GetPageCounterText().text}");
        foreach (int n in Enumerable.Range(1, 6))
        {
            string left = Plain(FMCScreenRenderer.GetUIReader(FMCLRButton.FMCLR.L, n).GetReaderText());
            string right = Plain(FMCScreenRenderer.GetUIReader(FMCLRButton.FMCLR.R, n).GetReaderText());
            s.AppendLine($"L{n} {left,-32} R{n} {right}");
        }
        s.AppendLine("[" + renderer.GetKeypadText() + "]");
        UIButtonDescription box = UIButtonDescription.instance;
        // The box grows and shrinks by scale, so it is listed only once it is more than halfway
        // grown.
        if (box.transform.localScale.x > 0.5f)
            s.AppendLine($"[description] {box.GetTitleTextMesh().text}: {box.GetContentTextMesh().text}");
        if (Scene.SearchInfo[0].text != "")
            s.AppendLine("[search] " + string.Join(" | ", Scene.SearchInfo.Select(t => t.text)));
        if (Scene.ExitPrompt.GetComponent<Canvas>().enabled)
            s.AppendLine("[exit prompt] " + string.Join(" | ", Scene.ExitPromptTexts.Select(t => t.text)));
        if (Scene.FlightPlanSheet.text != "") s.AppendLine("[flight plan] " + Scene.FlightPlanSheet.text.Replace("\n", " | "));
        return s.ToString();
    }
}
