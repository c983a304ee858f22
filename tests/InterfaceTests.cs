using System.IO;
using UnityEngine;
using Xunit;

[Collection("Scene")]
public class InterfaceTests
{
    private readonly SceneFixture s;
    public InterfaceTests(SceneFixture fixture) { s = fixture; }

    private static UIButtonDescription Box => UIButtonDescription.instance;
    private static bool BoxOpen => Box.transform.localScale.x > 0.5f;
    private Canvas ExitCanvas => s.Host.Scene.ExitPrompt.GetComponent<Canvas>();

    private void Hover(string name)
    {
        s.Host.Hover(name);
        s.Host.Frames(30);
    }

    [Fact]
    public void PointerOverAKeyOrAUIButtonOpensItsDescriptionAndElsewhereItCloses()
    {
        s.Show("INIT");
        Hover("L5");
        Assert.True(BoxOpen);
        Assert.Equal("COST INDEX", Box.GetTitleTextMesh().text);
        Assert.Equal("Cost index from 0 to 999: the weight of time cost against fuel cost.", Box.GetContentTextMesh().text);
        Hover(null);
        Assert.False(BoxOpen);

        s.Show("F-PLN");
        Hover("L1");
        Assert.Equal("<DEPARTURE", Box.GetTitleTextMesh().text);
        Assert.Equal("No specific description found for this LR button.", Box.GetContentTextMesh().text);

        Hover("ABOUT");
        Assert.True(BoxOpen);
        Assert.Equal("ABOUT", Box.GetTitleTextMesh().text);
        Hover(null);
        Assert.False(BoxOpen);
    }

    [Fact]
    public void AirportSearchFillsTheInfoTextsAndSlidesTheWindow()
    {
        Assert.Contains("Log: Please wait for the airports caching process to finish before searching.", s.SearchBeforeLaunchLogs);
        Assert.DoesNotContain(s.SearchBeforeLaunchLogs, l => l.StartsWith("Exception"));

        string departure = GlobalFlightData.Instance._flightplanProfile._departureAirport;
        s.Host.Run("set search OERK");
        s.Host.Run("click SEARCH");
        Assert.Equal("King Khalid International Airport \t [OERK/RUH] ", s.Host.Scene.SearchInfo[0].text);
        Assert.Equal("2049ft. \t Lat/Long: (24.957599639892578,46.69879913330078).", s.Host.Scene.SearchInfo[1].text);
        Assert.Equal("AS \t SA \t SA-01", s.Host.Scene.SearchInfo[2].text);
        Assert.Equal(UnityEngine.Screen.height, s.Host.Scene.SearchWindow.anchoredPosition.y, 0);
        Assert.Equal(departure, GlobalFlightData.Instance._flightplanProfile._departureAirport);

        s.Host.Run("set search hECA");
        s.Host.Run("click SEARCH");
        Assert.StartsWith("Cairo International Airport", s.Host.Scene.SearchInfo[0].text);

        s.Renderer.ClearKeypad();
        int mark = s.LogMark;
        s.Host.Run("set search");
        s.Host.Run("click SEARCH");
        Assert.DoesNotContain(s.LogsSince(mark), l => l.StartsWith("Exception"));
        Assert.Equal("", s.Scratchpad);
    }

    [Fact]
    public void AboutOpensTheStudiosAddress()
    {
        TextWriter console = System.Console.Out;
        StringWriter output = new StringWriter();
        System.Console.SetOut(output);
        try { s.Host.Click("ABOUT"); }
        finally { System.Console.SetOut(console); }
        Assert.Contains("https://www.flightdeck-studio.example", output.ToString());
    }

    [Fact]
    public void ExitPromptShowsTheArgsThenSubmitSwitchesTheTargetOffOrLoadsTheScene()
    {
        Behaviour target = s.Host.Scene.Clouds;
        ExitPromptArgs args = new ExitPromptArgs(target) { _title = "Hide clouds", _description = "Switch the clouds off?", _submitButtonText = "Hide" };
        GameManager.instance.PromptExitOrClose(args);
        Assert.True(ExitCanvas.enabled);
        Assert.Equal(new[] { "Hide clouds", "Switch the clouds off?", "Hide", "Cancel" },
            System.Array.ConvertAll(s.Host.Scene.ExitPromptTexts, t => t.text));
        s.Host.Click("SUBMIT");
        Assert.False(target.enabled);
        s.Host.Click("CANCEL");
        Assert.False(ExitCanvas.enabled);
        target.enabled = true;

        GameObject levelObject = new GameObject("Level Object");
        GameManager.instance.PromptExitOrClose(new ExitPromptArgs("Main Menu"));
        s.Host.Click("SUBMIT");
        Assert.True(levelObject == null);
        Assert.False(s.Host.Scene.Root == null);
        Assert.Equal("Main Menu", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        s.Host.Click("CANCEL");
    }

    [Fact]
    public void EscapeTogglesTheExitPromptsCanvas()
    {
        bool shown = ExitCanvas.enabled;
        s.Host.Press(KeyCode.Escape);
        Assert.Equal(!shown, ExitCanvas.enabled);
        s.Host.Press(KeyCode.Escape);
        Assert.Equal(shown, ExitCanvas.enabled);
    }

    [Fact]
    public void StarterAddsTheInputManagerWhichRecordsKeysAndLogsThemOnH()
    {
        GameObject ui = UIButtonDescription.instance.transform.parent.gameObject;
        Assert.Null(ui.GetComponent<Starter>());
        Assert.NotNull(ui.GetComponent<UICanvasManager>());
        Assert.NotNull(ui.GetComponent<InputManager>());
        int mark = s.LogMark;
        s.Host.Press(KeyCode.Q);
        s.Host.Press(KeyCode.H);
        Assert.Contains(s.LogsSince(mark), l => l.StartsWith("Log: Input History: ") && l.EndsWith("Q, H"));
    }

    [Fact]
    public void TheSunTurnsTheCloudsFollowItTheirTextureScrollsAndTheImageTurns()
    {
        Transform sun = s.Host.Scene.SunTransform;
        float sunX = sun.eulerAngles.x, spin = s.Host.Scene.Spinner.eulerAngles.z;
        float offset = s.Host.Scene.Clouds.material.GetTextureOffset("_MainTex").x;
        s.Host.Frames(60);
        Assert.NotEqual(sunX, sun.eulerAngles.x);
        Assert.True(s.Host.Scene.Clouds.material.GetTextureOffset("_MainTex").x > offset);
        Assert.NotEqual(spin, s.Host.Scene.Spinner.eulerAngles.z);

        sun.eulerAngles = new Vector3(90, 0, 0);
        s.Host.Frames(1);
        Assert.Equal(1f, s.Host.Scene.Clouds.color.r, 2);
        sun.eulerAngles = new Vector3(270, 0, 0);
        s.Host.Frames(1);
        Assert.Equal(0f, s.Host.Scene.Clouds.color.r, 2);
        Assert.Equal(1f, s.Host.Scene.Clouds.color.b, 2);

        // Without global colours, a scene with no global lighting takes the clouds' own.
        EnvironmentalTexAmbientLighting lighting = s.Host.Scene.Clouds.GetComponent<EnvironmentalTexAmbientLighting>();
        GlobalTexEnvironmentalLighting global = GlobalTexEnvironmentalLighting.Instance;
        lighting.useGlobalTexAmbientColors = false;
        GlobalTexEnvironmentalLighting.Instance = null;
        s.Host.Frames(1);
        GlobalTexEnvironmentalLighting.Instance = global;
        lighting.useGlobalTexAmbientColors = true;
        Assert.Equal(Color.grey.r, s.Host.Scene.Clouds.color.r, 2);
    }

    [Fact]
    public void TheFlightPlanSheetShowsTheFlightPlan()
    {
        s.Show("INIT");
        s.Click("K J F K / O E J N R1");
        s.Renderer.ClearKeypad();
        s.Click("B A W 7 L3");
        s.Host.Frames(1);
        string sheet = s.Host.Scene.FlightPlanSheet.text;
        Assert.Contains("FLT NBR: BAW7", sheet);
        Assert.Contains("DEPARTURE: KJFK", sheet);
        Assert.Contains("ARRIVAL: OEJN", sheet);
        Assert.Contains("AIRCRAFT: Airbus A320-200", sheet);
        Assert.Contains("COST INDEX: " + GlobalFlightData.Instance._COST_INDEX, sheet);
    }
}
