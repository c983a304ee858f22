/*
 * Subscribes to FMCInsertionReport.OnInsertionReport from Start until OnDestroy and logs each
 * report. Subclasses override On_LR_Insertion, and LR and number are set in the inspector.
 */
using UnityEngine;

public class FMCScriptHook : MonoBehaviour
{
    [SerializeField] private FMCLRButton.FMCLR LR = FMCLRButton.FMCLR.undefined;
    [SerializeField] private int number = 0;

    private void Start()
    {
        FMCInsertionReport.OnInsertionReport += On_LR_Insertion;
    }

    private void OnDestroy()
    {
        FMCInsertionReport.OnInsertionReport -= On_LR_Insertion;
    }

    protected virtual void On_LR_Insertion(FMCInsertionReport report)
    {
        Debug.Log("script hook READY BABY!");
    }
}
