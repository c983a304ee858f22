/*
 * Collects a fixed number of validated keypad inputs for one FMC line, one slot per input, and
 * checks each against a regex chosen by that slot's expected data type. Start subscribes to
 * FMCInputProcessor.OnDataProcessComplete; _OnInputProcess keeps only results whose first
 * fragment's channel equals the awaited channel, stores them as lastSubmissionPendingProcess and
 * runs _Verify. _Verify writes each matching fragment into the next slot, and when the last slot
 * fills it passes the group to ConfirmInputToFlightplan and starts an empty cache. On a mismatch
 * it restores the reader's previous text, shows the not-in-database message and clears every slot.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using static FMCInputProcessor;

public class FMCDualValidation : MonoBehaviour, IFMCDataValidator
{
    /// <summary>
    /// Set in Awake, so the most recently awakened instance replaces any earlier one.
    /// </summary>
    public static FMCDualValidation Instance;
    /// <summary>
    /// One slot per expected input; null or "" marks a slot the Get* methods treat as still
    /// awaited. Awake replaces this array with one of length maxInputCount.
    /// </summary>
    [SerializeField] private string[] awaitedInputs = new string[0];
    /// <summary>
    /// Cache length and loop bound for the Get* methods; GetAwaitedFMCDataType indexes
    /// validationFMCDataType by slot, so that array needs at least this many entries.
    /// </summary>
    [SerializeField] private int maxInputCount = 1;
    /// <summary>
    /// Slot that _Verify writes next; it wraps back to 0 after maxInputCount - 1.
    /// </summary>
    [SerializeField] private int awaitedInputIndex;
    /// <summary>
    /// Parallel to the cache: entry i is the channel awaited for slot i.
    /// </summary>
    [SerializeField] private FMCLRButton.FmcFunc[] channels = new FMCLRButton.FmcFunc[2];
    [SerializeField] private FMCInputProcessor.FMCDataType[] validationFMCDataType = new FMCInputProcessor.FMCDataType[2];

    #region --interface implementation -- IFMCDataValidator --
    public FMCLRButton.FmcFunc[] GetDataChannels()
    {
        return channels;
    }
    public FMCLRButton.FmcFunc GetAwaitedDataChannel()
    {
        // Returns the channel for the first empty slot, clamped to the channels array and to
        // maxInputCount; e.g. 3 slots, 2 channels and slot 2 empty gives index 1.
        for (int i = 0; i < awaitedInputs.Length; i++)
        {
            if (awaitedInputs[i] == null || awaitedInputs[i] == "")
            {
                int _maxSafeLength = GetDataChannels().Length - 1;
                i = Mathf.Clamp(i, 0, _maxSafeLength);
                i = Mathf.Clamp(i, 0, maxInputCount - 1);
                return GetDataChannels()[i];
            }
        }
        // With every slot filled, the second channel is returned.
        return channels[1];
    }

    public FMCInputProcessor.FMCDataType[] GetValidationFMCDataTypes()
    {
        return validationFMCDataType;
    }
    public FMCInputProcessor.FMCDataType GetAwaitedFMCDataType()
    {
        // Same first-empty-slot search as GetAwaitedDataChannel, but unclamped; with every slot
        // filled it falls back to the first type.
        for (int i = 0; i <= awaitedInputs.Length - 1; i++)
        {
            if (awaitedInputs[i] == null || awaitedInputs[i] == "")
            {
                return validationFMCDataType[i];
            }
        }
        return validationFMCDataType[0];
    }

    public string GetAwaitedInput()
    {
        for (int i = 0; i <= maxInputCount - 1; i++)
        {
            // Returns the empty slot's own value, so the result is null or "" while any slot is
            // awaited; only a full cache yields the first cached input.
            if (awaitedInputs[i] == null || awaitedInputs[i] == "")
            {
                return awaitedInputs[i];
            }
        }
        return awaitedInputs[0];
    }

    public int GetAwaitedInputIndex()
    {
        for (int i = 0; i <= maxInputCount - 1; i++)
        {
            if (awaitedInputs[i] == null || awaitedInputs[i] == "")
            {
                return i;
            }
        }
        // Also 0 when every slot is filled, so 0 alone does not say which case occurred.
        return 0; // invalid value result
    }

    public string GetValidationRegularExpressions(int index)
    {
        // Out-of-range indices clamp to the nearest end (e.g. -1 becomes 0). The first table row
        // with a matching type is used, and ^...$ makes the whole input match, not a substring;
        // null if no row matches.
        index = Mathf.Clamp(index, 0, validationFMCDataType.Length - 1);
        foreach (FMCRegexToTypeTable _tb in FMCRegex.SeparationExpressionsTable)
        {
            if (_tb.dataType == validationFMCDataType[index])
            {
                return "^" + _tb.regex + "$";
            }
        }
        return null;
    }

    public void CacheInput(string x)
    {
        // When both the current slot and slot 1 hold values they are cleared before caching. A
        // slot holding "" is not null, so here it counts as taken and x goes to the following
        // slot.
        if (DualInputsFilled())
        {
            ResetDualInputsCache();
        }
        if (awaitedInputs[awaitedInputIndex] == null)
        {
            awaitedInputs[awaitedInputIndex] = x;
            return;
        }
        else
            awaitedInputs[awaitedInputIndex + 1] = x;
    }

    private bool DualInputsFilled()
    {
        return (awaitedInputs[awaitedInputIndex] != null && awaitedInputs[1] != null);
    }

    private void ResetDualInputsCache()
    {
        awaitedInputs[awaitedInputIndex] = null;
        awaitedInputs[awaitedInputIndex + 1] = null;
    }

    /// <summary>
    /// Each finished submission with its verification result; Dictionary.Add throws if the same
    /// object is marked twice.
    /// </summary>
    [SerializeField] Dictionary<FMCProcessedInformation, bool> lastSubmissionPendingProcessHistory = new Dictionary<FMCProcessedInformation, bool>();

    /// <summary>
    /// Data waiting validation
    /// </summary>
    [SerializeField] private FMCProcessedInformation lastSubmissionPendingProcess;
    public FMCProcessedInformation GetLastSubmissionPendingProcess()
    {
        return lastSubmissionPendingProcess;
    }

    public bool ProcessPendingCompletion()
    {
        return lastSubmissionPendingProcess != null;
    }

    /// <summary>
    /// Records the outcome, then clears the pending submission so ProcessPendingCompletion returns
    /// false.
    /// </summary>
    public void MarkVerificationProcessAsComplete(bool verificationResult)
    {
        lastSubmissionPendingProcessHistory.Add(
            lastSubmissionPendingProcess,
            verificationResult);
        lastSubmissionPendingProcess = null;
    }
    #endregion
    public void Awake()
    {
        // Sizing runs here so the cache exists before any Start can call the getters; every slot
        // starts as "", which the Get* methods read as awaited.
        Instance = this;

        // Set cache length
        awaitedInputs = new string[maxInputCount]; // Specify desided length

        // Clear all input cache to start da validator
        for (int i = 0; i < maxInputCount; i++)
        {
            awaitedInputs[i] = ""; // Default value for clear cache
        }
    }

    private void Start()
    {
        // Assign correct index to await the input of a single validation.
        awaitedInputIndex = 0;

        // Build runtime references
        _airportsDatabase = AirportsDB.Instance;

        // Subscribe to FMC input processor complete event.
        FMCInputProcessor.OnDataProcessComplete += _OnInputProcess;
    }

    private void OnDestroy()
    {
        // Unsubscribe from FMC input processor complete event.
        FMCInputProcessor.OnDataProcessComplete -= _OnInputProcess;
    }


    [SerializeField] private AirportsDB _airportsDatabase;
    public virtual void _OnInputProcess(FMCProcessedInformation _processedInput)
    {
        // Opt out _OnInputProcess for undesired channels.
        if (_processedInput.fMCProcessedinputGroups[0].processedInputs[0]._channel != GetAwaitedDataChannel())
        {
            return;
        }

        // Keep track for verification results.
        lastSubmissionPendingProcess = _processedInput;

        // Validation of the awaited input(s) begins.
         _Verify(GetAwaitedDataChannel());
    }


    public void _Verify(FMCLRButton.FmcFunc awaitedChannel)
    {
        Debug.Log(System.DateTime.Now.ToString() + " -- Dual validator Start --");
        Debug.Log(System.DateTime.Now.ToString() + " -- Dual validator Awaited Channel: " + awaitedChannel.ToString() + " --");
        Debug.Log(System.DateTime.Now.ToString() + " -- Dual validator Awaited Data Type: " + Unity.VisualScripting.UnityObjectUtility.ToSafeString(GetAwaitedFMCDataType()) + " --");

        // checks channels of the processed input.
        if (lastSubmissionPendingProcess.fMCProcessedinputGroups[0].processedInputs[0]._channel != awaitedChannel)
        {
            return;
        }

        // enters tho processed info groups of the pending process.
        foreach (FMCProcessedinputGroup group in lastSubmissionPendingProcess.fMCProcessedinputGroups)
        {
            // Every group must carry the data type of the currently awaited slot; the first
            // mismatch returns with cache and index unchanged.
            if (group.GetFMCData() != GetAwaitedFMCDataType())
            {
                Debug.LogError("-- Dual validator abort: " + group.processedInputs +
                    " failed expected " + Unity.VisualScripting.UnityObjectUtility.ToSafeString(GetAwaitedFMCDataType()) + " data type validation match. --");
                return;
            }

            bool _failure = false;

            // Enters all processed fragments and checks on the awaited data type.
            foreach (FMCFragmentProcess group_process in group.processedInputs)
            {
                string _processedFragmentInput = group_process._inputString;
                Debug.Log(System.DateTime.Now.ToString() + " -- Dual validator input: " + _processedFragmentInput + " --");
                // If the input does not match the awaited data type.
                if (Regex.Match(_processedFragmentInput, GetValidationRegularExpressions(GetAwaitedInputIndex())).Success == false)
                {
                    Debug.LogError("Dual validator: " + _processedFragmentInput + " verification failure");
                    _failure = true;
                    // reverse input state to previous one and notify the user

                    // Get previous input from log.
                    string[] _readerHistory = lastSubmissionPendingProcess.fMCProcessedinputGroups[0].processedInputs[0]._ProcessedFragment.FMCScreenUIElement.subInputHistory.ToArray();
                    // Takes the second-to-last history entry, the text before this submission;
                    // needs at least two entries in the history.
                    string _previousInput = _readerHistory[_readerHistory.Length - 2];

                    // Restore previous.
                    lastSubmissionPendingProcess.fMCProcessedinputGroups[0].processedInputs[0]._ProcessedFragment.FMCScreenUIElement.SetSubText(_previousInput);

                    FMCScreenRenderer.Instance.SetKeypad(FMCInputManager.GetNotInDatabaseMessage());
                    Debug.Log(System.DateTime.Now.ToString() + " Dual validator: END - input validation failure");
                    break;
                }

                // the dual input cache gets filled after the validations go through correctly.
                awaitedInputs[awaitedInputIndex] = _processedFragmentInput;

                // index of input goes up 
                awaitedInputIndex++;

                // index is reversed if count is exceeded.
                if (awaitedInputIndex > maxInputCount - 1)
                {
                    awaitedInputIndex = 0;
                }

                // if the total cache is filled; 
                if (string.IsNullOrEmpty(awaitedInputs[maxInputCount - 1]) == false)
                {
                    string _elements = "Input cache full (" + awaitedInputs.Length + ")."; // string to build for log.
                    for (int i = 0; i <= maxInputCount - 1; i++)
                    {
                        _elements += "\n " + awaitedInputs[i] + " from channel: " + channels[i];
                    }
                    Debug.Log(_elements);
                    // processed event info is cached to be processed by a data writer.
                    FMCProcessedInformation _recalibratedProcessedInfo = new FMCProcessedInformation();
                    // Only the current group is forwarded, wrapped in a fresh
                    // FMCProcessedInformation.
                    _recalibratedProcessedInfo.fMCProcessedinputGroups = new FMCProcessedinputGroup[1] { group };
                    ConfirmInputToFlightplan(_recalibratedProcessedInfo);
                    // A new array of nulls, so every slot reads as awaited again.
                    awaitedInputs = new string[maxInputCount];
                }
                Debug.Log(System.DateTime.Now.ToString() + " Dual validator: END - input validation successful");
            }

            // If unsuccessful; reset wainting inputs and index.
            if (_failure)
            {
                for (int i = 0; i < awaitedInputs.Length; i++)
                {
                    awaitedInputs[i] = null;
                }
                awaitedInputIndex = 0;
                return;
            }
        }
    }

    public void ConfirmInputToFlightplan(FMCProcessedInformation _info)
    {
        // Only logs; no flight plan value is written here.
        Debug.Log("validator announcing processed info.");
    }

    #region -- NO IMPLEMENTATION -- IFMCDataValidator --
    /// <summary>
    /// These interface members return fixed defaults (None, an empty array) or do nothing.
    /// </summary>
    public FMCLRButton.FmcFunc GetDataChannel()
    {
        return FMCLRButton.FmcFunc.None;
    }

    public FMCDataType[] GetUniqueFmcDataTypesExpected()
    {
        return new FMCDataType[0];
    }

    public void OnInputProcessCompletedListener(FMCProcessedInformation _processedInput)
    {
    }

    public void _Verify(FMCProcessedInformation info)
    {
    }
    #endregion
}
