using Xunit;
using static FMCInputProcessor;
using static FMCLRButton;

[Collection("Scene")]
public class RulesTests
{
    private readonly SceneFixture s;
    public RulesTests(SceneFixture fixture) { s = fixture; }

    [Fact]
    public void FragmenterAndProcessorSplitAnEntryIntoTypedGroups()
    {
        s.Show("INIT");
        FMCProcessedInformation info = null;
        System.Action<FMCProcessedInformation> listener = i => info = i;
        // The event is static, so the listener is removed right after use to keep it from firing
        // in later tests.
        OnDataProcessComplete += listener;
        s.Renderer.SetKeypad("KJFK/EGLL 350 122.800");
        FMCInputFragmenter.Fragment(s.Line("L4"));
        OnDataProcessComplete -= listener;

        Assert.Equal(FmcFunc.None, info.GetFMCChannel());
        Assert.Equal(new[] { "KJFK", "EGLL" }, info.GetGroupByDataType(FMCDataType.Airport).GetAllStringsFromAllFragments());
        // Contains is used because the Digits group may hold more than the 350 fragment.
        Assert.Contains("350", info.GetGroupByDataType(FMCDataType.Digits).GetAllStringsFromAllFragments());
        Assert.Equal(new[] { "122.800" }, info.GetGroupByDataType(FMCDataType.Frequency).GetAllStringsFromAllFragments());
        // A type with no matching fragment yields null rather than an empty group.
        Assert.Null(info.GetGroupByDataType(FMCDataType.Runway));
        s.Renderer.ClearKeypad();
    }

    [Fact]
    public void ChannelExpressionsCheckTheEntryFormat()
    {
        FMCRegex regex = FMCRegex.instance;
        Assert.True(regex.CheckValidRead("KJFK/EGLL", FmcFunc.Set_Departure_Arrival));
        Assert.False(regex.CheckValidRead("KJFK", FmcFunc.Set_Departure_Arrival));
        Assert.True(regex.CheckValidRead("999", FmcFunc.Set_CostIndex));
        Assert.False(regex.CheckValidRead("1000", FmcFunc.Set_CostIndex));
        Assert.True(regex.CheckValidRead("22R", FmcFunc.Set_Runway));
        Assert.False(regex.CheckValidRead("M78", FmcFunc.Set_CruiseMach));
        // A channel with no expression gives null.
        Assert.Null(regex.GetChannelRegex(FmcFunc.PageLoad));
    }

    [Fact]
    public void MemoryPushRefusesAWrongFormatPullReadsAndEraseEmpties()
    {
        FMCDataDB memory = FMCDataRelay.instance.GetSelectedFMCDatabase();
        memory.PushData(FmcFunc.Set_TROPO, "36090");
        Assert.Equal("36090", memory.PullData(FmcFunc.Set_TROPO));
        // A value that fails the channel format is refused, and the stored value stays.
        memory.PushData(FmcFunc.Set_TROPO, "TROPO");
        Assert.Equal("36090", memory.PullData(FmcFunc.Set_TROPO));
        memory.EraseData(FmcFunc.Set_TROPO, "");
        Assert.Equal("", memory.PullData(FmcFunc.Set_TROPO));
        Assert.Null(memory.PullData(FmcFunc.PageLoad));
    }
}
