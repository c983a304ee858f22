/*
 * Splits the upper-cased keypad text into fragments by matching every pattern in
 * FMCRegex.SeparationExpressionsTable, tagging each match with the reader's channel, regex, LR
 * button, prior sub text and screen element. Fragments from all patterns collect in the static
 * _fragments list, are raised once as an array through OnFMCInputExtractionComplete, and the list
 * is then cleared for the next call.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

using static FMCController;
using static FMCInputProcessor;

public sealed class FMCExtractionFragment
{
    public string _fragmentString = "";
    public string regexExtractedFrom = "";
    public string regexUsedToExtract = "";
    public string originalRegex = "";
    public string previousInput = "";
    public float _time;

    public FMCExtractionFragment()
    {
        // Stamped with Time.time, seconds since play started, when the fragment is built.
        _time = Time.time;
    }

    public FMCLRButton.FmcFunc dataChannel;
    public FMCInputProcessor.FMCDataType _fmcDataType;
    public FMCPage loadedFMCPage;
    public FMCScreenUIElement _reader;
    public FMCLRButton correspondingLRButton;
    public FMCScreenUIElement FMCScreenUIElement;
}

public class FMCInputFragmenter
{
    public static event System.Action<FMCExtractionFragment[]> OnFMCInputExtractionComplete;

    /// <summary>
    /// Shared buffer emptied at the end of every Fragment call; subscribers receive a copy from
    /// ToArray, so clearing does not empty what they hold.
    /// </summary>
    public static List<FMCExtractionFragment> _fragments = new List<FMCExtractionFragment>();

    public static void Fragment(FMCScreenUIElement _reader)
    {
        FMCLRButton.FmcFunc _ch = _reader.GetUIReaderDataChannel();
        string _reg = FMCScreenRenderer.Instance.GetUIReaderRegularExpression(_reader);

        // Upper-casing first means patterns only have to match capitals.
        string _input = FMCScreenRenderer.Instance.GetKeypadText().ToUpper();
        for (int i = 0; i < FMCRegex.SeparationExpressionsTable.Length; i++) // Iterates Separation regular expressions to identify input data.
        {
            // One input can yield fragments from several patterns; fragments are ordered by table
            // row, then by match position.
            MatchCollection compoundInput = Regex.Matches(_input, FMCRegex.SeparationExpressionsTable[i].regex); // Retreives collected match based on regular expression.
            Debug.Log(System.DateTime.Now.ToString() + " Fragmenting " + _input + " using: " + FMCRegex.SeparationExpressionsTable[i].regex);
            if (compoundInput.Count == 0)
            {
                continue; // No maches? no problem! We don't break anything. 
            }

            Debug.Log(System.DateTime.Now.ToString() + " Fragmenter detected matches: [" + compoundInput.Count + "]");
            for (int m = 0; m < compoundInput.Count; m++)
            {
                FMCExtractionFragment frag = new FMCExtractionFragment();
                frag._fragmentString = compoundInput[m].Value;
                frag.regexUsedToExtract = FMCRegex.SeparationExpressionsTable[i].regex;
                frag.regexExtractedFrom = _reg;
                frag.dataChannel = _ch;
                frag._reader = _reader;
                frag.correspondingLRButton = _reader.GetCorrespondingFMCLRButton();
                // Captured before any write, so the reader's earlier text stays available.
                frag.previousInput = _reader.GetSubText();
                // Looked up by channel, so it can be a different element from _reader.
                frag.FMCScreenUIElement = FMCScreenRenderer.GetUIReader(_ch);

                Debug.Log(System.DateTime.Now.ToString() + " FRAGMENT: " + frag._fragmentString +
                    " \n From user-input: \n" + _reader.GetSubText() +
                    " \n Extracted from: \n" + _reg +
                    " \n Separated by: \n " + frag.regexUsedToExtract +
                    " \n Channel: \n" + frag.dataChannel.ToString() +
                    " \n Reader: \n" + frag._reader.GetMainText() +
                    " \n LR Side: \n" + frag.correspondingLRButton.fMCLRSide.ToString() +
                    " \n FMC Page: \n" + FMCController.Instance.GetCurrentPage().GetPageTitle() +
                    " \n Page CAT: \n" + FMCController.Instance.GetCurrentPage().GetFMCPageCategory().ToString());

                _fragments.Add(frag);
            }
        }

        // The event is skipped when no pattern matched, but the list is cleared either way.
        if (_fragments.Count > 0)
        {
            OnFMCInputExtractionComplete?.Invoke(_fragments.ToArray());
        }
        _fragments.Clear();
    }
}
