/*
 * Bundles one validated entry: the channel it belongs to plus the data-type and input arrays
 * passed to the constructor, stored by reference.
 */
using UnityEngine;
using UnityEngine.UIElements;

public sealed class ValidatedFMCInput
{

    public FMCLRButton.FmcFunc CHANNEL;
    public FMCInputProcessor.FMCDataType[] uniqueDataTypes;
    public string[] inputs;

    public ValidatedFMCInput(FMCLRButton.FmcFunc _c, FMCInputProcessor.FMCDataType[] _dts, string[] _is)
    {
        CHANNEL = _c;
        uniqueDataTypes = _dts;
        inputs = _is;
    }
}
