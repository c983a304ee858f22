/*
 * Serves as the abstract base for validators bound to one data channel. Start subscribes
 * OnInputProcessCompletedListener to FMCInputProcessor.OnDataProcessComplete, and OnDestroy
 * removes it. The listener hands every processed input to _Verify, which does nothing in this
 * class, so subclasses that override Start or OnDestroy must call the base method to keep the
 * subscription.
 */
using UnityEngine;
public partial interface IFMCDataValidator
{
    FMCLRButton.FmcFunc GetAwaitedDataChannel();
}
public abstract class FMCDataValidator : MonoBehaviour,IFMCDataValidator
{
    public static FMCDataValidator Instance;

    [SerializeField]
    protected FMCLRButton.FmcFunc channel;
    [SerializeField]
    protected FMCInputProcessor.FMCDataType[] uniqueFmcDataTypesExpected = new FMCInputProcessor.FMCDataType[2];
    [SerializeField]
    protected FMCProcessedInformation lastSubmissionPendingProcess;

    public FMCLRButton.FmcFunc GetDataChannel() { return channel; }
    public virtual FMCLRButton.FmcFunc GetAwaitedDataChannel() { return GetDataChannel(); } 
    public FMCInputProcessor.FMCDataType[] GetUniqueFmcDataTypesExpected() { return uniqueFmcDataTypesExpected; }
    public string GetValidationRegularExpressions(int index)
    {
        // The index is clamped, so with two types -3 reads type 0 and 5 reads type 1. The first
        // table entry for that type is returned inside ^ and $, so the whole input must match it.
        // If no entry matches, the result is null.
        index = Mathf.Clamp(index, 0, uniqueFmcDataTypesExpected.Length - 1);
        foreach (var set in FMCRegex.SeparationExpressionsTable)
        {
            if (set.dataType != uniqueFmcDataTypesExpected[index]) { continue; }
            return $"^{set.regex}$";
        }
        return null;
    }

    /// <summary>
    /// Every processed input reaches every subscribed validator; this listener does no channel
    /// filtering itself.
    /// </summary>
    public virtual void OnInputProcessCompletedListener(FMCProcessedInformation _processedInput) 
    {
        _Verify(_processedInput);
       
    }

    public FMCProcessedInformation GetLastSubmissionPendingProcess() { return lastSubmissionPendingProcess; }
    public virtual void _Verify(FMCProcessedInformation _info) 
    {

    }
    /// <summary>
    /// This only logs; it stores nothing.
    /// </summary>
    public void ConfirmInputToFlightplan(FMCProcessedInformation _info)
    {
        Debug.Log("validator announcing processed info.");
    }
    
    protected virtual void Start()
    {
        FMCInputProcessor.OnDataProcessComplete += OnInputProcessCompletedListener;
    }
    protected virtual void OnDestroy()
    {
        FMCInputProcessor.OnDataProcessComplete -= OnInputProcessCompletedListener;
    }
}
