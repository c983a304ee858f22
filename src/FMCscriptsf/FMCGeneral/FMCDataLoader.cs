/*
 * Draws FMC pages and restores saved values onto their screen fields. LoadFMCPage clears an error
 * message from the keypad, sets the title and has the page manager build the page. When
 * loadSavedOnPageReady is set, it then restyles every field through LoadRecentPageInfo. Start can
 * first reset the data to its reset values. Pressing L reloads the saved values after a page
 * change.
 */
using System.Collections.Generic;
using UnityEngine;
using static FMCLRButton;
public class FMCDataLoader : MonoBehaviour
{
    private void Awake()
    {
    }
    void Start()
    {
        // Resetting comes before loading, so the fields then show the reset values.
        if (FMCPageManager.instance.resetFMCOnStart) { ResetFMCData(); }
        if (FMCPageManager.instance.loadSavedOnPageReady) { LoadRecentPageInfo(); }
    }
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.L) && FMCPageManager.instance.GetPageChangedStatus())
        {
            LoadRecentPageInfo();
        }
    }
    public static void LoadRecentPageInfo()
    {
        if(FMCDataRelay.instance.GetSelectedFMCDatabase() == null)
        {
            Debug.LogError("FMC: Failed to find loaded FMC package/database. Aborting.");
            return;
        }

        FMCScreenUIElement[] readers = FMCScreenRenderer.Instance.GetButtonUIReaders();
        foreach (var uiE in readers)
        {
            // Every reader, bracketed or not, gets a yellow sub colour first.
            uiE.SetSubColorSub("yellow");
            bool hasSave = uiE.HasSaveElement();
            // Bracketed readers only lose their sub text; their main colour and saved value are
            // left as they are.
            if (uiE.GetIsBracketed())
            {
                uiE.SetSubText("");
                continue;
            }

            if (hasSave)
            {
                uiE.ApplySavedValue();
            }
            else
            {
                uiE.SetEmptySubText();
            }

            var col = hasSave ? "white" : "grey";
            uiE.SetColorMain(col);
            // A grey field has no save, so its sub text is set to "" even after SetEmptySubText.
            if (col == "grey")
            {
                uiE.SetSubText("");
            }
        }
        // Clearing the flag stops the L key from reloading again until the page changes.
        FMCPageManager.instance.ResetFlagPageHasChanged();
    }

    public static void LoadFMCPage(FMCPage p, bool ignoreRepeated = false)
    {
        if (p == null)
        {
            return;
        }
        if (FMCScreenRenderer.Instance.GetKeypadText() == FMCInputManager.incorrectFormatMessage)
        {
            FMCScreenRenderer.Instance.ClearKeypad();
        }
        FMCController.Instance.GetFMCRenderer().GetPageTitleText().text = p.GetPageTitle();
        FMCController.Instance.GetPageManager()._LoadFMCPage(FMCController.Instance.GetFMCRenderer(), p);
        if (FMCPageManager.instance.loadSavedOnPageReady) { LoadRecentPageInfo(); }
    }

    /// <summary>
    /// Resets only the elements bound to readers on the current screen; elements without a reader
    /// keep their values.
    /// </summary>
    public static void ResetFMCData()
    {
        FMCScreenUIElement[] readers = FMCScreenRenderer.Instance.GetButtonUIReaders();
        foreach (var r in readers)
        {
            FMCDataElement _d = r.GetCorrespondingFMCSaveElement();
            if (_d == null) continue;
            _d.dataValue = _d.resetValue;
        }
    }
}
