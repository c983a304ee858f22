/*
 * Toggles the shared keyboardInputActive flag when clicked. While that flag is set, every frame it
 * appends the names of newly pressed keys to the scratchpad, keeping only names of three
 * characters or fewer.
 */
using System;
using UnityEngine;

public class FMCKeyboardModeButton : MonoBehaviour, IFMCFunctional
{

    public static FMCKeyboardModeButton instance;
    private void Awake()
    {
        instance = this;
        // Adds a collider so the raycast in FMCInputManager can hit this object and reach
        // PerformClick.
        gameObject.AddComponent<BoxCollider>();
    }

    private void Update()
    {
        ListenToKeyboard();
    }

    public void PerformClick()
    {
        FMCInputManager.keyboardInputActive = !FMCInputManager.keyboardInputActive;
        FMCScreenRenderer.Instance.SetKeypad("KEYBOARD MODE " + (FMCInputManager.keyboardInputActive ? "ACTIVE" : "INACTIVE") + ".");
        // Switching to Entire deletion mode makes the next typed key clear the status message
        // before appending.
        FMCClearButton.deletionMode = FMCClearButton.DeletionMode.Entire;
    }

    protected virtual void ListenToKeyboard()
    {
        if (FMCInputManager.keyboardInputActive)
        {
            // Mouse presses are ignored so the click that toggled the mode is not typed.
            if (Input.GetKeyDown(KeyCode.Mouse0) || Input.GetKeyDown(KeyCode.Mouse1))
            {
                return;
            }

            if (Input.anyKey)
            {

                // In Entire mode the scratchpad is cleared on every frame that any key is held.
                if (FMCClearButton.deletionMode == FMCClearButton.DeletionMode.Entire)
                {
                    FMCScreenRenderer.Instance.ClearKeypad();
                }

                foreach (KeyCode _code in Enum.GetValues(typeof(KeyCode)))
                {


                    if (Input.GetKeyDown(_code))
                    {
                        // We don't need longer keys
                        string _key = _code.ToString().Replace("Alpha", "").Replace("Keypad", "");
                        // "Alpha5" becomes "5" and "Keypad7" becomes "7"; "Space" is five
                        // characters and is skipped, while "F12" passes with three.
                        if (_key.Length > 3)
                        {
                            continue;
                        }

                        FMCController.Instance.GetFMCRenderer().AppendKeypad(_key);
                    }
                }
            }
        }
    }
}
