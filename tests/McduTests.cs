using UnityEngine;
using Xunit;

[Collection("Scene")]
public class McduTests
{
    private readonly SceneFixture s;
    public McduTests(SceneFixture fixture) { s = fixture; }

    [Fact]
    public void StartsDarkWithTheSplashAwaitingLaunch()
    {
        // These values were recorded by the fixture before launch, since the shared scene is
        // already launched when any test runs.
        Assert.Empty(s.StartExceptions);
        Assert.Equal(0f, s.StartBrightness);
        Assert.True(s.StartSplash);
        Assert.False(s.StartMCDUCanvas);
        Assert.Equal("Awaiting Launch...", s.StartLoadingText);
    }

    [Fact]
    public void LaunchLightsTheMcduThenBrtAndDimStepWithinZeroAndOne()
    {
        Assert.Equal(1f, s.BrightnessAfterBRT);
        Assert.False(s.Host.Scene.Splash.enabled);
        Assert.True(s.Host.Scene.MCDUCanvas.enabled);
        Assert.True(FMCStarter.GetFMCReady());

        // Each BRT or DIM step moves alpha by 0.1 and clamps to 0..1. At 1, BRT stays at 1, and
        // two DIMs give 0.8.
        s.Renderer.SetScreenBrightness01(1);
        s.Click("BRT");
        Assert.Equal(1f, s.Renderer.GetCanvasGroup().alpha);
        s.Click("DIM DIM");
        Assert.Equal(0.8f, s.Renderer.GetCanvasGroup().alpha, 3);
        // From 0.05, DIM clamps to 0 rather than -0.05, and BRT then steps from 0 to 0.1.
        s.Renderer.SetScreenBrightness01(0.05f);
        s.Click("DIM");
        Assert.Equal(0f, s.Renderer.GetCanvasGroup().alpha);
        s.Click("BRT");
        Assert.Equal(0.1f, s.Renderer.GetCanvasGroup().alpha, 3);
        // Restored to full so later tests on the shared scene start bright.
        s.Renderer.SetScreenBrightness01(1);
    }

    [Fact]
    public void KeysTypeAndClrDeletesThenAsksForTheItemToDelete()
    {
        s.Show("INIT");
        s.Click("1 2 3");
        Assert.Equal("123", s.Scratchpad);
        s.Click("CLR");
        Assert.Equal("12", s.Scratchpad);
        // Two CLRs empty the scratchpad. A CLR on an empty scratchpad shows the delete prompt,
        // which the next key replaces.
        s.Click("CLR CLR CLR");
        Assert.Equal("Select item to delete.", s.Scratchpad);
        s.Click("A");
        Assert.Equal("A", s.Scratchpad);
        s.Renderer.ClearKeypad();
    }

    [Fact]
    public void KeyboardModeTypesLettersAndBackspaceDeletes()
    {
        s.Show("INIT");
        s.Click("KBD");
        Assert.Equal("KEYBOARD MODE ACTIVE.", s.Scratchpad);
        s.Host.Press(KeyCode.A);
        s.Host.Press(KeyCode.B);
        s.Host.Press(KeyCode.Alpha1);
        Assert.Equal("AB1", s.Scratchpad);
        s.Host.Press(KeyCode.Backspace);
        Assert.Equal("AB", s.Scratchpad);
        s.Click("KBD");
        Assert.Equal("KEYBOARD MODE INACTIVE.", s.Scratchpad);
        // With keyboard mode off, key presses leave the scratchpad unchanged.
        s.Host.Press(KeyCode.C);
        Assert.Equal("KEYBOARD MODE INACTIVE.", s.Scratchpad);
        s.Renderer.ClearKeypad();
    }

    [Fact]
    public void PageKeysShowTheirPages()
    {
        s.Show("PERF");
        Assert.Equal("TAKE OFF", s.Title);
        Assert.Equal("V1", s.Line("L1").GetMainText());
        Assert.Equal("ENG OUT ACC", s.Line("R5").GetMainText());
        s.Show("F-PLN");
        Assert.Equal("F-PLN", s.Title);
        Assert.Equal("<DEPARTURE", s.Line("L1").GetMainText());
        s.Show("INIT");
        Assert.Equal("INIT", s.Title);
        Assert.Equal("FROM/TO", s.Line("R1").GetMainText());
        Assert.Equal("COST INDEX", s.Line("L5").GetMainText());
    }

    [Fact]
    public void NextAndPrevFlipBetweenInitAAndInitBWithThePageCounter()
    {
        Assert.Equal("2/2", s.CounterOnNextAtStart);
        s.Show("INIT");
        Assert.Equal("1/2", s.Counter);
        s.Click("NEXT");
        Assert.Equal("INIT FUEL PREDICTION", s.Title);
        Assert.Equal("2/2", s.Counter);
        Assert.Equal("ZFW/ZFWCG", s.Line("R1").GetMainText());
        // NEXT past the last page wraps to page 1, and PREV below page 1 wraps to the last.
        s.Click("NEXT");
        Assert.Equal("INIT", s.Title);
        Assert.Equal("1/2", s.Counter);
        s.Click("PREV");
        Assert.Equal("INIT FUEL PREDICTION", s.Title);
        Assert.Equal("2/2", s.Counter);
        s.Click("PREV");
        Assert.Equal("INIT", s.Title);
        Assert.Equal("1/2", s.Counter);
    }
}
