/*
 * A ScriptableObject asset holding a regular-expression string and an array of FMCLRButton.FmcFunc
 * data channels, both empty by default and exposed only through getters.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "FMCRegularExpression", menuName = "FMC/Regular Expressions/FMCRegularExpression")]
public class FMCRegularExpression : ScriptableObject
{
    [SerializeField] private FMCLRButton.FmcFunc[] dataChannels = new FMCLRButton.FmcFunc[0];
    [SerializeField] private string regularExpression = "";
    public FMCLRButton.FmcFunc[] GetDataChannels() { return dataChannels; }
    public string GetRegularExpression() { return regularExpression; }
}
