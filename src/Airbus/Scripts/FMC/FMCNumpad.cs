/*
 * A keypad key that appends its character to the scratchpad. In Entire or LR deletion mode, or
 * while the scratchpad shows the format error, it clears the scratchpad first so the new typing
 * replaces what was there.
 */
using UnityEngine;

public class FMCNumpad : MonoBehaviour, IFMCFunctional
{
    public string character = "";

    private void Awake()
    {
        // Adds a collider so the raycast in FMCInputManager can reach PerformClick.
        gameObject.AddComponent<BoxCollider>();
    }

    public void PerformClick()
    {
        if(FMCClearButton.deletionMode == FMCClearButton.DeletionMode.Entire || FMCClearButton.deletionMode == FMCClearButton.DeletionMode.LR)
        {
            FMCScreenRenderer.Instance.ClearKeypad();
        }

        if (FMCScreenRenderer.Instance.GetKeypadText() == FMCInputManager.GetIncorrectInputMessage())
        {
            FMCScreenRenderer.Instance.ClearKeypad();
        }


        FMCController.Instance.GetFMCRenderer().AppendKeypad(character);

    }
}
