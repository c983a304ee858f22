/*
 * Receives fragment arrays through FMCInputFragmenter's extraction event, which it subscribes to
 * in Start and leaves in OnDestroy. Each fragment is tested as a whole string against every entry
 * of FMCRegex.SeparationExpressionsTable, and each match becomes an FMCFragmentProcess and raises
 * OnFragmentHasBeenProcessed. A fragment that matches several entries therefore produces several
 * processes with different types. The processes are then grouped by FMCDataType and published as
 * one FMCProcessedInformation, and the working lists are cleared so that each call stands alone.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System;

public class FMCInputProcessor : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so the last component to awake becomes the instance.
    /// </summary>
    public static FMCInputProcessor Instance;

    /// <summary>
    /// The grouping loop walks these values by their integer from None up to NavAid, so a new type
    /// only gets grouped if it sits at or before NavAid.
    /// </summary>
    public enum FMCDataType
    {
        None, Airport, Digits, Frequency, Float, Runway, NavAid
    }
    /// <summary>
    /// Working lists that are filled during a single ProcessFMCInputFragments call and emptied at
    /// its end.
    /// </summary>
    public List<FMCFragmentProcess> fMCProcessedInputs = new List<FMCFragmentProcess> { };
    public List<FMCProcessedinputGroup> fMCProcessedinputGroups = new List<FMCProcessedinputGroup>();

    public static event Action<FMCFragmentProcess> OnFragmentHasBeenProcessed;
    public static event Action<FMCProcessedInformation> OnDataProcessComplete;


    private void Awake()
    {
        Instance = this;
    }
    private void Start()
    {
        FMCInputFragmenter.OnFMCInputExtractionComplete += ProcessFMCInputFragments;
    }

    private void OnDestroy()
    {
        FMCInputFragmenter.OnFMCInputExtractionComplete -= ProcessFMCInputFragments;
    }

    public virtual void ProcessFMCInputFragments(FMCExtractionFragment[] _frags)
    {
        // A null or empty array returns before any event fires, so OnDataProcessComplete
        // subscribers hear nothing for that input.
        if (_frags == null ||_frags.Length == 0)
        {
            return;
        }

        
         {

            foreach (FMCExtractionFragment frag in _frags)
            {
                foreach (FMCRegexToTypeTable _checkpoint in FMCRegex.SeparationExpressionsTable)
                {
                    // Wrapping the pattern in ^ and $ forces it to match the whole fragment: a
                    // pattern such as [0-9]+ matches "123" but not "12A".
                    string _matcher = $"^{_checkpoint.regex}$";

                    if(Regex.Match(frag._fragmentString, _matcher).Success)
                    {
                        FMCFragmentProcess fmcfp = new FMCFragmentProcess();
                        fmcfp._inputString = frag._fragmentString;
                        fmcfp._fmcDataType = _checkpoint.dataType;
                        fmcfp._ProcessedFragment = frag;
                        fmcfp._channel = frag.dataChannel;

                        // Empty fragment strings are dropped even when a table pattern accepts
                        // them.
                        if (fmcfp._inputString != "")
                        {
                            Debug.Log($"{DateTime.Now.ToString()} processed: " + fmcfp._inputString + " \n" + $"As: {fmcfp._fmcDataType} \n" + $"In channel: {fmcfp._channel}");
                            
                            fMCProcessedInputs.Add(fmcfp);

                           
                            OnFragmentHasBeenProcessed?.Invoke(fmcfp);
                            
                        }
                    }
                }
            }
            Debug.Log($"{DateTime.Now.ToString()} process finished.");
         }

        // One candidate group per enum value, None included.
        for (int i = 0; i <= (int)FMCDataType.NavAid; i++)
        {
            FMCProcessedinputGroup _group = new FMCProcessedinputGroup();

            foreach (FMCFragmentProcess _proc in fMCProcessedInputs)
            {
                if ((int)_proc._fmcDataType == i)
                {
                    _group.processedInputs.Add(_proc);
                }
            }

            bool isEmpty = true;

            // Empty strings never reach fMCProcessedInputs because of the check above, so in
            // practice this loop only clears isEmpty when the group holds any entry.
            for (int j = 0; j < _group.processedInputs.Count; j++)
            {
                FMCFragmentProcess item = _group.processedInputs[j];
                if (item._inputString == "")
                {
                    _group.processedInputs.Remove(item);
                    _group.processedInputs.TrimExcess();
                }
                else
                {
                    isEmpty = false;
                }
            }


            // Only groups with entries are published, and the logged channel is taken from the
            // group's first entry.
            if(isEmpty == false)
            {
                fMCProcessedinputGroups.Add(_group);

                string thisIsProcessedInputGroup = $"{DateTime.Now.ToString()} Processed input grouping: \n";
                thisIsProcessedInputGroup += "Group FMC Type: " + ((FMCDataType)i).ToString() + " \n";
                thisIsProcessedInputGroup += $"Channel: {_group.processedInputs[0]._channel} \n";
                thisIsProcessedInputGroup += "Words: \n";
                foreach (FMCFragmentProcess item in _group.processedInputs)
                {
                    thisIsProcessedInputGroup += item._ProcessedFragment._fragmentString + " \n";
                }

                Debug.Log(thisIsProcessedInputGroup);
            }
            
        }


        // The array copy is taken before the lists are cleared, so subscribers keep their groups
        // after the Clear calls below.
        var info = new FMCProcessedInformation();
        info.fMCProcessedinputGroups = fMCProcessedinputGroups.ToArray();

        OnDataProcessComplete?.Invoke(info);

        fMCProcessedInputs.Clear();
        fMCProcessedinputGroups.Clear();


    }
}

/// <summary>
/// One fragment classified as a single data type, together with the channel it came from.
/// </summary>
public sealed class FMCFragmentProcess
{
    public FMCInputProcessor.FMCDataType _fmcDataType;
    public FMCLRButton.FmcFunc _channel;
    public FMCExtractionFragment _ProcessedFragment;
    public string _inputString = "";
}

public sealed class FMCProcessedinputGroup
{
    public List<FMCFragmentProcess> processedInputs = new List<FMCFragmentProcess>();

    public int Count { get 
        { 
            return processedInputs.Count; 
        } 
    }

    private FMCInputProcessor.FMCDataType _fmcData;

    /// <summary>
    /// The type is read from the first entry, so an empty group throws on the index. The fallback
    /// field is never assigned inside this class, so it returns None.
    /// </summary>
    public FMCInputProcessor.FMCDataType GetFMCData()
    {
        if(processedInputs[0] != null)
        {
            return processedInputs[0]._fmcDataType;
        }
        else
        {
            return _fmcData;
        }
    }

    /// <summary>
    /// Returns the input strings in the order the fragments were added.
    /// </summary>
    public string[] GetAllStringsFromAllFragments()
    {
        List<string> _x = new List<string>();
        foreach (FMCFragmentProcess item in processedInputs)
        {
            _x.Add(item._inputString);
        }
        return _x.ToArray();
    }
}

/// <summary>
/// The result of one processing pass, stamped with Time.time when it is built.
/// </summary>
public sealed class FMCProcessedInformation
{
    public float _time;

    public FMCProcessedinputGroup[] fMCProcessedinputGroups = new FMCProcessedinputGroup[] { };

    public FMCProcessedInformation()
    {
        _time = Time.time;
    }

    /// <summary>
    /// Reads the channel from the first entry of the first group, so at least one group must exist;
    /// with none, the index throws.
    /// </summary>
    public FMCLRButton.FmcFunc GetFMCChannel()
    {
        return fMCProcessedinputGroups[0].processedInputs[0]._channel;
    }

    public FMCScreenUIElement GetFMCReader()
    {
        return FMCScreenRenderer.GetUIReader(GetFMCChannel());
    }

    /// <summary>
    /// Returns the first group whose type equals _t, or null if no group has that type.
    /// </summary>
    public FMCProcessedinputGroup GetGroupByDataType(FMCInputProcessor.FMCDataType _t)
    {
        foreach (FMCProcessedinputGroup item in fMCProcessedinputGroups)
        {
            if(item.GetFMCData() == _t)
            {
                return item;
            }
        }
        return null;
    }
}
