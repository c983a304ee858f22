/*
 * One saved FMC value: the channel it answers to, its current text, the text a reset restores, and
 * a read-only inspector description.
 */
using UnityEngine;
using static FMCLRButton;

[CreateAssetMenuAttribute(fileName = "FMCDataElement", menuName = "FMC/Saving/FMCDataElement")]
public class FMCDataElement : ScriptableObject
{
    public FmcFunc _FMCDataChannel;
    public string dataValue = "";
    public string resetValue = "";
    [TextArea(32,32)]
    [SerializeField]
    private string description = "";
    public string GetFMCDataElementDescription()
    {
        return description;
    }
}
