/*
 * Each frame, unless lockButtons is set, casts a ray from the mouse into the scene. Hovering an LR
 * button fills the shared description panel with that slot's screen text and data description, and
 * a left click on any hit collider that implements IFMCFunctional runs its PerformClick.
 * _ApplyInputToFMC is the static step LR buttons call to commit scratchpad text: it resolves the
 * slot's data channel on the current page, checks the text against that channel's regex, and on a
 * match fragments the slot's reader, flags the page as changed and writes an insertion report. The
 * static flags and the error message are read by the keyboard-mode button and the numpad.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using System;

public class FMCInputManager : MonoBehaviour
{                         
    /// <summary>
    /// While true, Update skips all hover and click handling.
    /// </summary>
    public static bool lockButtons = false;                  
    public static bool keyboardInputActive = false;

    /// <summary>
    /// Written to the scratchpad when non-empty input fails its channel regex; FMCNumpad compares
    /// the scratchpad against it so the next keypress clears the message first.
    /// </summary>
    [SerializeField] public static string incorrectFormatMessage = "INCORRECT FORMAT.";
    [SerializeField] public static string notInDatabaseMessage = "NOT IN DATABASE.";

    public static List<FMCInsertionReport> fMCInsertionReports = new List<FMCInsertionReport>();
    [SerializeField] private FMCButton nextPageFMCButton;
    [SerializeField] private FMCButton previousPageFMCButton;
  
    FMCLRButton lastHighlightedFMCLRButton;

    public static string GetIncorrectInputMessage()
    {
        return incorrectFormatMessage;
    }

    public static string GetNotInDatabaseMessage()
    {
        return notInDatabaseMessage;
    }


    private void Update()
    {
        if (lockButtons == false)
        {
            HandleFMCButtonClicks();
        }

    }
    protected virtual void HandleFMCButtonClicks()
    {
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

        // A miss collapses the description panel; a hit on any collider keeps it as it was unless
        // that collider is an LR button.
        if (Physics.Raycast(ray, out RaycastHit hit))
        {
            FMCLRButton fmcButton = hit.collider.GetComponent<FMCLRButton>();

            if (fmcButton != null)
            {
                #region picklable description
                int lrNumber = fmcButton.ButtonLRNumber;
                FMCLRButton.FMCLR FMCSide = fmcButton.ButtonSide;


                // Both lookups use the button's side and its 1-based row, so L3 reads the left
                // reader and the data element for row 3.
                FMCScreenUIElement currentButtonUIreader = FMCScreenRenderer.GetUIReader(FMCSide, lrNumber);
                FMCDataElement currentButtonPickableDetails = FMCDataRelay.GetFMCDataElement(FMCSide, lrNumber);

                UIButtonDescription.instance.GetTitleTextMesh().text = currentButtonUIreader.GetMainText();

                if (currentButtonPickableDetails != null)
                {
                    SetDescriptionBox(currentButtonPickableDetails.GetFMCDataElementDescription());
                }
                else
                {
                    SetDescriptionBox("No specific description found for this LR button.");
                }

                // The panel only expands when the slot shows main text, so an empty row leaves it
                // collapsed.
                UIButtonDescription.instance.SetExpand(fmcButton != null && currentButtonUIreader.GetMainText() != "");

                #endregion

            }
            else
            {
                if (lastHighlightedFMCLRButton != null)
                {
                    lastHighlightedFMCLRButton = null;
                }
            }
            // Clicks are not limited to LR buttons: numpad keys, page buttons and the
            // keyboard-mode button are reached through the same interface.
            if (Input.GetMouseButtonDown(0))
            {
                #region clickable functions

                IFMCFunctional fMCFunctional = hit.collider.GetComponent<IFMCFunctional>();

                if (fMCFunctional != null)
                {
                    fMCFunctional.PerformClick();
                }
                #endregion
            }
        }
        else
        {
            UIButtonDescription.instance.SetExpand(false);
        }
    }

    public static void _ApplyInputToFMC(FMCLRButton _btn)
    {
        string _keypadCache = FMCScreenRenderer.Instance.GetKeypadText();
        FMCDataDB _db = FMCDataRelay.instance.GetSelectedFMCDatabase();
        // ButtonLRNumber is 1-based, so L1 reads index 0 of the page's left channel array.
        FMCLRButton.FmcFunc dataChannel = FMCController.Instance.GetCurrentPage().GetFMCDataChannels(_btn.ButtonSide)[_btn.ButtonLRNumber - 1];

        // With no save for the channel in the selected database, nothing on screen or in the
        // database changes.
        if (_db.PullDataSave(dataChannel) == null)
        {
            Debug.LogError($"FMC: Data save not found for channel: {dataChannel}. aborting.");
            return;
        }
        string regularExpression = FMCRegex.instance.GetChannelRegex(dataChannel);

        if (regularExpression == null)
        {
            Debug.LogError("FMC: No channel REGEX was found in the FMCRegex script to compare input with.");
            return;
        }

        if (regularExpression == "")
        {
            Debug.LogError("FMC: EMPTY (\"\") channel REGEX was found in the FMCRegex script to compare input with.");
            return;
        }

        // The input is uppercased before matching, so the regex only has to accept capitals; Match
        // finds a match anywhere unless the regex carries its own anchors.
        if (System.Text.RegularExpressions.Regex.Match(_keypadCache.ToUpper(), regularExpression).Success)
        {
            FMCInputFragmenter.Fragment(FMCScreenRenderer.GetUIReader(dataChannel));

            FMCPageManager.instance.FlagPageHasChanged();

            // The report is already stored in the history when the regex is set on it; it is the
            // same object, so the history entry also gets the regex.
            FMCInsertionReport.InsertFMCData(_btn, _keypadCache, out FMCInsertionReport _report);
            _report.LRButtonRegex = regularExpression;
            Debug.Log(System.DateTime.Now.ToString() + " USER-INPUT PROCESS COMPLETE.");
        }
        else
        {
            // A failed match with an empty scratchpad copies the slot's current subtext into the
            // scratchpad instead of showing an error.
            if (FMCScreenRenderer.Instance.GetKeypadText() == "")
            {
                foreach (FMCScreenUIElement button in FMCScreenRenderer.Instance.GetButtonUIReaders())
                {
                    if (button.GetLRButtonSide() == _btn.ButtonSide && button.GetLRButtonNum() == _btn.ButtonLRNumber)
                    {
                        FMCScreenRenderer.Instance.SetKeypad(button.GetSubText());
                    }
                }
            }
            else
            {
                Debug.LogError("FMC: incorrect regular expression match for LR input.");
                // Non-empty text that fails the regex is replaced by the format error message.
                FMCScreenRenderer.Instance.SetKeypad(incorrectFormatMessage);
            }
 


        }

    }

    /// <summary>
    /// Sets the body text of the shared description panel.
    /// </summary>
    protected virtual void SetDescriptionBox(string x)
    {
        UIButtonDescription.instance.GetContentTextMesh().text  = x;
    }
    
}
