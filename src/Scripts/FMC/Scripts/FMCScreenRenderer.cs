/*
 * Owns the FMC display: the title, the page counter, the keypad scratch line, the wallpaper image,
 * the brightness and a static array of every FMCScreenUIElement under this object. Awake publishes
 * Instance, collects the readers and clears the keypad. Start sets brightness to zero, so the
 * screen stays dark until something adds brightness. Static lookups find a reader by side and
 * number or by data channel. The page-number methods keep _pageNumber within
 * 1..maxNumberOfPagesInPage and rewrite the counter text each time. The error displays write a
 * message into the keypad and switch FMCClearButton to delete the whole line.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class FMCScreenRenderer : MonoBehaviour
{
    public static FMCScreenRenderer Instance;

    [SerializeField] private string FMCEmptyLRString = "---.-/----";
    [SerializeField] private char FMCNestedChar = '>';
    public int _pageNumber = 1;
    public int maxNumberOfPagesInPage = 1;

    [SerializeField] private TextMeshProUGUI pageTitleText;
    [SerializeField] private TextMeshProUGUI _pageCounterText;
    [SerializeField] private CanvasGroup _canvasGroup;
    [SerializeField] private TextMeshProUGUI keypadText;
    [SerializeField] private Image _FMCPageWallpaperImage;
    /// <summary>
    /// Static, so every lookup sees the readers collected by the last renderer to run Awake.
    /// </summary>
    [SerializeField] private static FMCScreenUIElement[] buttonUIReaders = new FMCScreenUIElement[0];
    public string GetFMCEmptyLRString() { return FMCEmptyLRString; }
    public char GetFMCNestedChar() {  return FMCNestedChar; }

    public static FMCScreenUIElement GetUIReader(FMCLRButton.FMCLR LR, int num)
    {
        foreach(FMCScreenUIElement reader  in buttonUIReaders)
        {
            if (reader != null && reader.GetLRButtonNum() == num && reader.GetLRButtonSide() == LR)
            return reader;
        }
        return null;
    }

    /// <summary>
    /// Each reader resolves its channel from the current page, so which reader matches depends on
    /// the page being shown.
    /// </summary>
    public static FMCScreenUIElement GetUIReader(FMCLRButton.FmcFunc _chnl)
    {
        Debug.Log("Looking for a reader with channel: " + _chnl.ToString() + "...");
        FMCScreenUIElement[] _readers = buttonUIReaders;
        if (_readers.Length > 0)
        foreach(FMCScreenUIElement reader in _readers)
        {
            if (reader.GetUIReaderDataChannel() == _chnl) 
            return reader;
        }
        return null;
    }

    public FMCLRButton.FmcFunc GetUIReaderDataChannel(FMCLRButton.FMCLR _LR, int _num)
    {
        // Button numbers are 1-based, so button 3 on a side reads index 2 of the page's channel
        // array for that side.
        return FMCController.Instance.GetCurrentPage().GetFMCDataChannels(_LR)[_num - 1];
    }

    public string GetUIReaderRegularExpression(FMCScreenUIElement _reader)
    {
        FMCLRButton.FmcFunc chnl = GetUIReaderDataChannel(_reader.GetLRButtonSide(), _reader.GetLRButtonNum());

        return FMCRegex.instance.GetChannelRegex(chnl);
    }
    public FMCScreenUIElement[] GetButtonUIReaders() {
        return buttonUIReaders;
    }
    public TextMeshProUGUI GetPageTitleText() { return pageTitleText; }
    public TextMeshProUGUI GetPageCounterText() { return _pageCounterText; }
    public CanvasGroup GetCanvasGroup() { return _canvasGroup; }
    public static void SetPageNumber(int p) 
    {
        // Example with 3 pages: SetPageNumber(4) stores 3 and SetPageNumber(0) stores 1, so the
        // counter reads "3/3" or "1/3".
        p = Mathf.Clamp(p, 1, Instance.maxNumberOfPagesInPage);
        Instance._pageNumber = p;

        // this will update the page counter text
        Instance._pageCounterText.text = Instance._pageNumber.ToString() + "/" + Instance.maxNumberOfPagesInPage;
    }
    public static void IncrementPageNumber()
    {
        // Clamping stops at the last page instead of wrapping.
        SetPageNumber(Instance._pageNumber + 1);
    }
    public static void DecrementPageNumber()
    {
        // Going back from page 1 wraps to the last page, so page 1 of 3 becomes page 3 of 3.
        if (Instance._pageNumber == 1) SetPageNumber(Instance.maxNumberOfPagesInPage);
        else SetPageNumber(Instance._pageNumber - 1);
    }
    public static void ResetPageNumber() { SetPageNumber(1); }
    public string GetKeypadText() { return keypadText.text; }
    public void AppendKeypad(string x)
    {
        keypadText.text += x;
        // After each append, certain exact keypad contents are swapped for fixed messages.
        if (keypadText.text == "1234567890") keypadText.text = "Subscribe to Jordan Example!";
        else if (keypadText.text == "0987654321") keypadText.text = "C@n y0u f1nd the 0th3r $3cr3t$..?";
        else if (keypadText.text == "C@n y0u f1nd the 0th3r $3cr3t$..?YES") keypadText.text = "CH@113NG3 @CC3PT3D!..";
    }
    public void ClearKeypad() { keypadText.text = ""; FMCClearButton.deletionMode = FMCClearButton.DeletionMode.Default; }
    public void SetKeypad(string x) { keypadText.text = x; }
    public void ThrowFMCError(string er) { SetKeypad(er); FMCClearButton.deletionMode = FMCClearButton.DeletionMode.Entire; }
    public void DisplayFormatErrorMessage() { Instance.SetKeypad(FMCInputManager.GetIncorrectInputMessage());
        FMCClearButton.deletionMode = FMCClearButton.DeletionMode.Entire;
    }
    public void DisplayNotInDatabaseError()
    {
        Instance.SetKeypad(FMCInputManager.GetNotInDatabaseMessage());
        FMCClearButton.deletionMode = FMCClearButton.DeletionMode.Entire;
    }
    public Sprite GetFMCPageWallpaperSprite() { return _FMCPageWallpaperImage.sprite; }
    public void SetFMCWallpaperSprite(Sprite s) 
    { 
        _FMCPageWallpaperImage.sprite = s;
        Color color = _FMCPageWallpaperImage.color;
        // A null sprite hides the image by setting alpha to 0, and any sprite restores full alpha.
        color.a = s != null ? 1 : 0;
        _FMCPageWallpaperImage.color = color;
    }

    public void SetScreenBrightness01(float brt) 
    {
        _canvasGroup.alpha = brt;
    }
    public void AddScreenBrightness01(float brt)
    {
        float k = _canvasGroup.alpha;
        k += brt;
        // Clamp01 keeps brightness within 0..1, so 0.9 plus 0.3 stays at 1.
        k = Mathf.Clamp01(k);
        _canvasGroup.alpha = k;
    }

    private void Awake()
    {
        Instance = this;
        buttonUIReaders = GetComponentsInChildren<FMCScreenUIElement>();
        keypadText.text = "";
    }
    private void Start()
    {
        SetScreenBrightness01(0);
    }
}
