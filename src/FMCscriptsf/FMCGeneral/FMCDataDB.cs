/*
 * Keeps the FMCDataElement assets for one save, loaded from a Resources folder named after
 * FMCSaveName, and reads and writes their values by FmcFunc channel. Each lookup returns the first
 * element whose channel matches. PushData stores a value only if FMCRegex accepts it. EraseData
 * sets a static flag so that the next push skips that test.
 */
using UnityEngine;
using Newtonsoft.Json;
using static FMCLRButton;

[CreateAssetMenu(fileName = "FMCDataDB", menuName = "FMC/Saving/FMCDataDB")]
public class FMCDataDB : ScriptableObject
{
    public string FMCSaveName = "FMC Save";
    [SerializeField]
    private FMCDataElement[] FMCDataElements;
    public string _aircraftName = "Airbus A320-200";
    public void LoadAttachedElements()
    {
       // For the name "FMC Save", this loads from ".../FMCData Databases/FMC Save/". It replaces
       // the serialized array, so call it before any lookup.
       FMCDataElements = Resources.LoadAll<FMCDataElement>("Self Load/FMC ScriptableObjects/FMC Memory/FMCData Databases/"+FMCSaveName+"/");
    }
    public FMCDataElement[] GetFMCDataElements()
    {
        return FMCDataElements;
    }
    public FMCDataElement GetFMCDataElement(FmcFunc _ch)
    {

        foreach(var element in FMCDataElements)
        {
            if(element._FMCDataChannel == _ch)
            {
                return element;
            }
        }
        return null;
    }

    /// <summary>
    /// The flag is static and shared by every database, and PushData leaves it false on every exit.
    /// </summary>
    static bool _ignoreRegex = false;
    public void PushData(FmcFunc _chnl,string val)
    {

        foreach (var element in FMCDataElements)
        {
            if(element == null) { continue; }
            if (element._FMCDataChannel == _chnl)
            {
                // CheckValidRead still runs during an erase; the flag only overrides its result.
                if (FMCRegex.instance.CheckValidRead(val, element._FMCDataChannel)||_ignoreRegex)
                {
                    element.dataValue = val;
                    _ignoreRegex = false;
                    Debug.LogWarning($"Stored value via {_chnl.ToString()} data channel. [{val}]");
                    // Returning at the first match means that a later element with the same
                    // channel is never written.
                    return;
                }
                else { Debug.Log($"LR user-input failed regex test."); return; }

            }
        }
        _ignoreRegex = false;
        Debug.LogError($"attempted push data failed.");
    }
    /// <summary>
    /// Writes val with no regex check, which lets a value such as a reset text be stored even when
    /// it would fail validation.
    /// </summary>
    public void EraseData(FmcFunc _chnl, string val)
    {
        _ignoreRegex=true;
        PushData(_chnl, val);
    }

    /// <summary>
    /// Returns null when no element has the channel, which callers can tell apart from an empty
    /// value "".
    /// </summary>
    public string PullData(FmcFunc func)
    {
        foreach (var element in FMCDataElements)
        {
            if(element == null) { continue; }
            if (element._FMCDataChannel == func)
            {
                Debug.Log($"Pulled value from {func.ToString()} data channel.");
                return element.dataValue;
            }
        }
        Debug.Log($"attempted pull data failed. [{func.ToString()}]");
        return null;
    }

    /// <summary>
    /// Works like GetFMCDataElement but skips null entries.
    /// </summary>
    public FMCDataElement PullDataSave(FmcFunc channel)
    {
        foreach (var element in FMCDataElements)
        {
            if (element == null) { continue; }
            if (element._FMCDataChannel == channel)
            {
                return element;
            }
        }
        return null;
    }
}
