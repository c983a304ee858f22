using Xunit;
using static FMCLRButton;

[Collection("Scene")]
public class LineEntryTests
{
    private readonly SceneFixture s;
    public LineEntryTests(SceneFixture fixture) { s = fixture; }

    private static FMCDataDB Memory => FMCDataRelay.instance.GetSelectedFMCDatabase();
    private static FlightplanProfile Flightplan => GlobalFlightData.Instance._flightplanProfile;

    private void Enter(string keys)
    {
        s.Renderer.ClearKeypad();
        s.Click(keys);
    }

    [Fact]
    public void EntryIsCheckedShownKeptAndCopiedBack()
    {
        s.Show("INIT");
        s.Click("3 5 0 L6");
        Assert.Equal("350", s.Line("L6").GetSubText());
        Assert.Equal("350", Memory.PullData(FmcFunc.Set_CruiseAltitude));
        Assert.Equal("", s.Scratchpad);
        s.Show("PERF");
        s.Show("INIT");
        Assert.Equal("350", s.Line("L6").GetSubText());

        s.Click("A B L5");
        Assert.Equal("INCORRECT FORMAT.", s.Scratchpad);
        s.Click("7");
        Assert.Equal("7", s.Scratchpad);
        Enter("1 SP 2 L5");
        Assert.Equal("INCORRECT FORMAT.", s.Scratchpad);
        Enter("L6");
        Assert.Equal("350", s.Scratchpad);
        s.Renderer.ClearKeypad();
    }

    [Fact]
    public void FromToSetsDepartureAndArrivalInTheTypedOrderFromTheAirportsList()
    {
        s.Show("INIT");
        FMCDualValidation.Instance.Awake();
        int mark = s.LogMark;
        Enter("K J F K / E G L L R1");
        Assert.Equal("KJFK/EGLL", s.Line("R1").GetSubText());
        Assert.Equal(("KJFK", "EGLL"), (Flightplan._departureAirport, Flightplan._arrivalAirport));
        Assert.Contains("Log: Input cache full (2).\n KJFK from channel: Set_Departure_Arrival\n EGLL from channel: Set_Departure_Arrival", s.LogsSince(mark));
        Enter("E G L L / K J F K R1");
        Assert.Equal(("EGLL", "KJFK"), (Flightplan._departureAirport, Flightplan._arrivalAirport));
        Enter("K J F K / O E R K R1");
        Assert.Equal(("KJFK", "OERK"), (Flightplan._departureAirport, Flightplan._arrivalAirport));
        Enter("K J F K / Z Z Z Z R1");
        Assert.Equal("NOT IN DATABASE.", s.Scratchpad);
        Assert.Equal(("KJFK", "OERK"), (Flightplan._departureAirport, Flightplan._arrivalAirport));
        Assert.Equal("KJFK/OERK", s.Line("R1").GetSubText());
        Enter("K J F K / K J F K R1");
        Assert.Equal(("KJFK", "KJFK"), (Flightplan._departureAirport, Flightplan._arrivalAirport));

        // A new departure clears the alternate of the one before.
        s.Host.Scene.Root.GetComponent<FMCDataWriter>().SetAirports("KJFK", "EGLL", "OERK");
        Assert.Equal("OERK", Flightplan._alternateAirport);
        Enter("E G L L / K J F K R1");
        Assert.Null(Flightplan._alternateAirport);
        s.Renderer.ClearKeypad();
    }

    [Fact]
    public void CostIndexSetsTheFlightDataNumber()
    {
        s.Show("INIT");
        s.Click("8 0 L5");
        Assert.Equal(80, GlobalFlightData.Instance._COST_INDEX);
        Assert.Equal("80", s.Line("L5").GetSubText());
    }

    [Fact]
    public void FlightNumberSetsTheFlightplan()
    {
        s.Show("INIT");
        s.Click("E T D 4 5 L3");
        Assert.Equal("ETD45", Flightplan._flightNumber);
        Assert.Equal("ETD45", s.Line("L3").GetSubText());
        Enter("A B C L3");
        Assert.Equal("ABC", Flightplan._flightNumber);
    }

    [Fact]
    public void RunwayIsLookedUpAmongTheDepartureAirportsRunways()
    {
        s.Show("INIT");
        Enter("K J F K / E G L L R1");
        s.Show("F-PLN");
        s.Click("SP L1");
        Enter("2 2 R L1");
        Assert.Equal("22R", Flightplan._departureRunway);
        Assert.Equal("22R", s.Line("L1").GetSubText());
        Enter("2 7 L L1");
        Assert.Equal("NOT IN DATABASE.", s.Scratchpad);
        Assert.Equal("22R", Flightplan._departureRunway);
        s.Renderer.ClearKeypad();
    }

    [Fact]
    public void ClrThenALineSelectKeyClearsTheFieldAndItsMemory()
    {
        s.Show("INIT");
        s.Click("3 3 0 L6");
        s.Click("CLR");
        Assert.Equal("Select item to delete.", s.Scratchpad);
        s.Click("L6");
        Assert.Equal("---.-/----", s.Line("L6").GetSubText());
        Assert.Equal("", Memory.PullData(FmcFunc.Set_CruiseAltitude));
        Assert.Equal("", s.Scratchpad);
    }

    [Fact]
    public void ASpaceThenAPageLinkKeyLoadsThatPage()
    {
        s.Show("F-PLN");
        s.Click("SP L1");
        Assert.Equal("DEPARTURE", s.Title);
        s.Click("L6");
        Assert.Equal("F-PLN", s.Title);
        s.Renderer.ClearKeypad();
    }

    [Fact]
    public void EachEntryIsReportedToTheMemoryRelayAndTheScriptHook()
    {
        s.Show("INIT");
        Enter("K J F K / E G L L R1");
        FMCInsertionReport report = null;
        System.Action<FMCInsertionReport> listener = r => report = r;
        FMCInsertionReport.OnInsertionReport += listener;
        int mark = s.LogMark;
        Enter("K J F K / Z Z Z Z R1");
        FMCInsertionReport.OnInsertionReport -= listener;

        Assert.Equal(FmcFunc.Set_Departure_Arrival, report.dataChannel);
        Assert.Equal("KJFK/ZZZZ", report.inputString);
        Assert.Contains("Log: script hook READY BABY!", s.LogsSince(mark));
        // The relay saves what the line shows, over the rejected entry.
        Assert.Equal("KJFK/EGLL", Memory.PullData(FmcFunc.Set_Departure_Arrival));
        s.Renderer.ClearKeypad();
    }
}
