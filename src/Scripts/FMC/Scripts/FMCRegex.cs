/*
 * Maps FMC data channels to regular expressions and checks keypad text against them. Awake loads
 * every FMCRegularExpression asset from a Resources folder into DataChannelRegex and publishes the
 * static instance. Pressing F5 reloads the same folder while running. CheckValidRead asks
 * GetChannelRegex for the first expression whose channel list contains the channel, then runs
 * Regex.Match on the test string. The static SeparationExpressionsTable pairs fixed patterns with
 * FMCInputProcessor data types, and FMCDataTranslation stores fragments with the time they were
 * made.
 */
using System.Text.RegularExpressions;
using AYellowpaper.SerializedCollections;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;


public class FMCRegex : MonoBehaviour
{
    public static FMCRegex instance;

    [SerializeField] private FMCRegularExpression[] DataChannelRegex = new FMCRegularExpression[0];
    public static string _airportRegex = "[A-Z]{4}";
    public static string _digitRegex = "[0-9]{1,5}";
    public static string freqRegex = "[0-9]{3}\\.[0-9]{3}";
    public static string floatRegex = "-?[0-9]{1,3}(\\.?[0-9]{1,2})";
    public static string rwyRegex = "RWY[0-9]{2}[LR]";
    public static string navAidRegex = "[A-Z]{3}";
    public static FMCRegexToTypeTable[] SeparationExpressionsTable = new FMCRegexToTypeTable[]
    {
        new FMCRegexToTypeTable(_airportRegex, FMCInputProcessor.FMCDataType.Airport),
        new FMCRegexToTypeTable(_digitRegex, FMCInputProcessor.FMCDataType.Digits),
        new FMCRegexToTypeTable(freqRegex, FMCInputProcessor.FMCDataType.Frequency),
        new FMCRegexToTypeTable(floatRegex, FMCInputProcessor.FMCDataType.Float),
        new FMCRegexToTypeTable(rwyRegex, FMCInputProcessor.FMCDataType.Runway),
        new FMCRegexToTypeTable(navAidRegex, FMCInputProcessor.FMCDataType.NavAid)
    };
    /// <summary>
    /// Scans the assets in load order and returns the first expression that lists the channel, or
    /// null when none does; the keypad text is read only for the log line.
    /// </summary>
    public string GetChannelRegex(FMCLRButton.FmcFunc _ch)
    {
        foreach (FMCRegularExpression exp in DataChannelRegex)
        {
            foreach (FMCLRButton.FmcFunc channel in exp.GetDataChannels())
            {
                if (_ch == channel)
                {
                    string _inputText = FMCScreenRenderer.Instance.GetKeypadText();
                    Debug.Log(DateTime.Now + " input testing: " + _inputText + " against " + exp.GetRegularExpression() + " in channel " + channel.ToString());
                    return exp.GetRegularExpression();
                }
            }
        }
        return null;
    }

    public bool CheckValidRead(string test, FMCLRButton.FmcFunc _channel)
    {
        string regText = GetChannelRegex(_channel);
        if (regText == null) return false;
        // Regex.Match succeeds on a match anywhere in the text unless the pattern itself carries ^
        // and $ anchors, and a channel with no expression gives false.
        return Regex.Match(test, regText).Success;
    }
    private void Awake()
    {
        DataChannelRegex = Resources.LoadAll<FMCRegularExpression>("Self Load/FMC Regular Expressions/Regular Expressions/");
        instance = this;
    }
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.F5))
        DataChannelRegex = Resources.LoadAll<FMCRegularExpression>("Self Load/FMC Regular Expressions/Regular Expressions/");
    }
}

public sealed class FMCDataTranslation
{
    private float _time;
    public FMCExtractionFragment[] _translatedFragments;
    public FMCDataTranslation(List<FMCExtractionFragment> _list)
    {
        // Time.time is the number of seconds since the game started, captured when the translation
        // is created.
        _time = Time.time;
        _translatedFragments = _list.ToArray();
    }
}
public sealed class FMCRegexToTypeTable
{
    public readonly string regex;
    public readonly FMCInputProcessor.FMCDataType dataType;
    public FMCRegexToTypeTable(string reg, FMCInputProcessor.FMCDataType _type)
    {
        regex = reg;
        dataType = _type;
    }
}
