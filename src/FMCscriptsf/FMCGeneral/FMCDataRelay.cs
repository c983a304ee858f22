/*
 * Exposes the selected database as a singleton and loads its elements in Awake. It listens for
 * FMCInsertionReport events and pushes each report's sub text into the database under the report's
 * channel.
 */
using UnityEngine;
using static FMCLRButton;

public class FMCDataRelay : MonoBehaviour
{
    public static FMCDataRelay instance;
    [SerializeField]
    private FMCDataDB selectedFMCDatabase;

    public FMCDataDB GetSelectedFMCDatabase()
    {
        return selectedFMCDatabase;
    }

    public static FMCDataElement GetFMCDataElement(FMCLR lr,int num)
    {
        // num is 1-based, so num 1 reads index 0 of the current page's channels for that side.
        FmcFunc funct = FMCController.Instance.GetCurrentPage().GetFMCDataChannels(lr)[num-1];
        return instance.GetSelectedFMCDatabase().PullDataSave(funct);
    }


    private void Awake()
    {
        instance = this;
        selectedFMCDatabase.LoadAttachedElements();
    }


    void Start()
    {
        FMCInsertionReport.OnInsertionReport += OnInsert;
    }

    private void OnDestroy()
    {
        FMCInsertionReport.OnInsertionReport -= OnInsert;
    }
    protected virtual void OnInsert(FMCInsertionReport rep)
    {

        selectedFMCDatabase.PushData(rep.dataChannel, rep._readerSubText);
        Debug.Log("Attempted data push into save files.");
    }
}
