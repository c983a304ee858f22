/*
 * Defines the clickable FMC keys. FMCButton adds a BoxCollider in Awake and has an empty
 * PerformClick that subclasses override. FMCBrightnessButton raises or lowers screen brightness,
 * and its first raise before the FMC is ready starts the launch instead. FMCClearButton deletes
 * keypad text by a deletion mode that all its instances share, and also handles Backspace while
 * keyboard input is active.
 */
using UnityEngine;

public class FMCBrightnessButton : FMCButton
{
    public BrightnessMode brightnessMode;

    static CanvasGroup _FMCScreenCanvasGroup;
    /// <summary>
    /// The step is static, so every brightness button moves by the same amount: ten presses cover
    /// the full 0..1 range.
    /// </summary>
    static float incDecRate = 0.1f;
    public void IncrementBrightness()
    {
        if (!FMCStarter.GetFMCReady()) 
        {

            // Before launch, an add press sets full brightness and starts the sequence. It returns
            // so the same press does not also add 0.1.
            FMCScreenRenderer.Instance.
            SetScreenBrightness01(1);
            FMCStarter.StartFMCLaunchSequence();
            return;
        }
        FMCScreenRenderer.Instance.AddScreenBrightness01(incDecRate);
    }

    public void DecrementBrightness()
    {
        FMCScreenRenderer.Instance.AddScreenBrightness01(-incDecRate);
    }

    public override void PerformClick()
    {
        switch (brightnessMode)
        {
            case BrightnessMode.Add:
                IncrementBrightness();
                break;
            case BrightnessMode.Dim:
                DecrementBrightness();
                break;
        }
    }

    public enum BrightnessMode
    {
        Add, Dim
    }
}
public class FMCButton : MonoBehaviour, IFMCFunctional,IFMCButton
{
    private void Awake()
    {
        this.gameObject.AddComponent<BoxCollider>();
    }
    public virtual void PerformClick()
    {
        return;
    }

}

public class FMCClearButton : MonoBehaviour,IFMCFunctional
{
    void Awake()
    {
        gameObject.AddComponent<BoxCollider>();
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Backspace) && FMCInputManager.keyboardInputActive)
        {
            string s = FMCController.Instance.GetFMCRenderer().GetKeypadText();
            string output = "";
            // Copies every character but the last, so "ABC" becomes "AB", and an empty string
            // stays empty.
            for (int i = 0; i < s.Length - 1; i++)
            {
                output += s[i];
            }
            FMCController.Instance.GetFMCRenderer().SetKeypad(output);
        }
    }

    protected virtual void SetMode(DeletionMode m)
    {
        // With fixedMode set, this instance never changes the shared mode, which keeps whatever
        // value other code last gave it.
        if (fixedMode) { return; }
        deletionMode = m;
    }
    public bool fixedMode;

    /// <summary>
    /// Static, so every clear button reads and writes one mode.
    /// </summary>
    public static DeletionMode deletionMode;

    public enum DeletionMode
    {
        Default, Entire, LR
    }

    public void PerformClick()
    {
        // An error message on the keypad is cleared whole, whatever the mode.
        if (deletionMode == DeletionMode.Entire || deletionMode == DeletionMode.LR || FMCScreenRenderer.Instance.GetKeypadText
            ()==FMCInputManager.GetIncorrectInputMessage())
        {
            FMCController.Instance.GetFMCRenderer().ClearKeypad();
        }
        else if (deletionMode == DeletionMode.Default)
        {
            if (FMCController.Instance.GetFMCRenderer().GetKeypadText() != "")
            {
                string current = FMCController.Instance.GetFMCRenderer().GetKeypadText();
                string write = "";
                for(int i = 0; i < current.Length - 1; i++)
                {
                    write += current[i];
                }

                FMCController.Instance.GetFMCRenderer().SetKeypad(write);
            }

            else
            {
                // Returning here skips the reset to Default below. The next click therefore finds
                // LR mode, clears the prompt, and then falls back to Default.
                SetMode(DeletionMode.LR);
                FMCController.Instance.GetFMCRenderer().SetKeypad("Select item to delete.");
                return;
            }
        }
        SetMode(DeletionMode.Default);
    }
}
