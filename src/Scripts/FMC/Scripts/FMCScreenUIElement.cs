/*
 * Displays one text line on the FMC screen, tied to a left or right line-select button by side and
 * number. It keeps a main title and a sub value, each with its own colour name, and renders both
 * into one rich-text TextMeshPro field. The data channel is not set in the inspector; it is looked
 * up from the current FMCPage on each call. The matching saved FMCDataElement is found by that
 * channel in the selected FMCDataDB. Every sub-text change first records the previous sub value in
 * subInputHistory.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class FMCScreenUIElement : MonoBehaviour
{
    [SerializeField] private FMCLRButton.FMCLR buttonSideLR;
    [SerializeField] private int buttonNum = 1;
    private FMCLRButton.FmcFunc _channel;
    [SerializeField] private TextMeshProUGUI FMCReaderText;
    [SerializeField] private string mainText = "";
    [SerializeField] private string mainColorString = "white";
    [SerializeField] private string subText = "";
    [SerializeField] private string subColorString = "yellow";
    /// <summary>
    /// Starts with two empty entries; SetSubText appends the old sub value before each change, and
    /// nothing here removes entries.
    /// </summary>
    public List<string> subInputHistory = new List<string>() { "", "" };
    public FMCLRButton.FMCLR GetLRButtonSide() { return buttonSideLR; }
    public int GetLRButtonNum() { return buttonNum; }
    public string GetLRButtonID() { return buttonSideLR.ToString() + buttonNum.ToString(); }

    public FMCLRButton.FmcFunc GetUIReaderDataChannel()
    {
        _channel = FMCScreenRenderer.Instance.GetUIReaderDataChannel(buttonSideLR, buttonNum);
        return _channel;
    }
    public FMCLRButton GetCorrespondingFMCLRButton()
    {
        _channel = FMCScreenRenderer.Instance.GetUIReaderDataChannel(buttonSideLR, buttonNum);
        foreach(FMCLRButton b in FMCLRButton.FMC_LR_Buttons)
        {
            // The button is matched by side and number, not by channel, and the result is null
            // when no registered button fits.
            if (b.ButtonLRNumber == buttonNum && b.ButtonSide == buttonSideLR)
            return b;
        }
        return null;
    }

    public FMCDataElement GetCorrespondingFMCSaveElement()
    {
        FMCDataDB data = FMCDataRelay.instance.GetSelectedFMCDatabase();
        FMCLRButton.FmcFunc chnl = this.GetUIReaderDataChannel();
        foreach (FMCDataElement el  in data.GetFMCDataElements())
        {
            if (el._FMCDataChannel == chnl)
            return el;
        }
        return null;
    }
    public void SetColorMain(string color_s) 
    {
        mainColorString = color_s;
    }
    public void SetMainText(string x)
    {
        SetReaderText(x, subText);
    }
    public string GetReaderText()
    {
        return FMCReaderText.text;
    }
    public string GetMainText() { return mainText; }
    public string GetSubText() { return subText; }
    public void SetReaderText(string m, string s = "")
    {
        // An empty main string clears both texts and the display, whatever s holds.
        if (m == "")
        {
            mainText = "";
            subText = "";
            FMCReaderText.text = "";
            return;
        }  
        FMCReaderText.richText = true;
        mainText = m;
        subText = s;
        // Example: main "DEP" in white with sub "---.-/----" in yellow becomes
        // "<color=white>DEP</color> ", then a newline, a space and the yellow sub tag.
        string mTXT = "<color=" + mainColorString + ">" + mainText + "</color>";
        if (s != "") mTXT += " ";
        string sTXT = "<color=" + subColorString + ">" + subText + "</color>";
        FMCReaderText.text = mTXT + (s != "" ? "\n " + sTXT : "");

        // The GameObject name follows the shown texts each time they change.
        name = mainText + " " + subText;
    }
    public void SetReaderFontSize(float s) { FMCReaderText.fontSize = s; }
    public void SetReaderFromPage()
    {
        FMCPage _page = FMCController.Instance.GetCurrentPage();
        SetReaderText(
            _page.GetTitlesLR(GetLRButtonSide())[GetLRButtonNum() - 1],
            FMCScreenRenderer.Instance.GetFMCEmptyLRString());
    }
    
    public void SetSubColorSub(string color_s)
    {
        subColorString = color_s;
    }
    public void SetSubText(string x)
    {
        subInputHistory.Add(GetSubText());
        SetReaderText(mainText, x);
    }
    public void SetSubTextAndClear(string x)
    {
        SetSubText(x);
        FMCScreenRenderer.Instance.ClearKeypad();
    }
    
    public void SetEmptySubText()
    {
        // Nested entries get a blank sub line; other entries get the saved element's resetValue,
        // or the empty placeholder when no element matches the channel.
        if (this.GetIsNested())
        {
            SetSubText("");
        }
        else
        {
            FMCDataElement _el = GetCorrespondingFMCSaveElement();
            if (_el != null)
            {
                SetSubText(_el.resetValue);
                return;
            }
            SetSubText(FMCScreenRenderer.Instance.GetFMCEmptyLRString());
        }
    }
    public bool ApplySavedValue()
    {
        bool _hasSaveElement = HasSaveElement();
        bool _applyValue = false;
        if ( _hasSaveElement )
        {
            FMCDataElement _el = this.GetCorrespondingFMCSaveElement();
            string resetVal_s = _el.resetValue;
            string data_s = _el.dataValue;
            // A saved value is shown only when it is non-empty and differs from the reset value,
            // and the return value tells the caller whether it was applied.
            if (data_s != resetVal_s && data_s != "") _applyValue = true;

            if (_applyValue) SetSubText(_el.dataValue);
            return _applyValue;
        }
        return false;
    }
    public bool GetIsNested()
    {
        // Example: "<INDEX" and "ROUTE>" both count as nested, while an empty title does not.
        bool startNest = GetMainText().Length > 0 && GetMainText()[0] == '<' ;
        bool endNest = GetMainText().Length > 0 && GetMainText()[GetMainText().Length-1] == '>';
        return startNest || endNest;
    }

    public bool GetIsBracketed(params char[] bracketChars)
    {
        // Returns true when any given character appears anywhere in the main text, even without a
        // matching partner, so "FL[" counts with the default brackets.
        char[] allChars = GetMainText().ToCharArray();
        foreach(char brc in bracketChars)
        {
            for (int i = 0; i < allChars.Length; i++)
            {
                if (allChars[i] == brc) return true;
            }
        }
        return false;
    }

    public bool GetIsBracketed()
    {
        return GetIsBracketed(new char[2] {'[',']' });
    }

    public bool NoChannelAssigned()
    {
        return GetUIReaderDataChannel() == FMCLRButton.FmcFunc.None;
    }
    public bool HasSaveElement()
    {
        FMCDataDB curDB = FMCDataRelay.instance.GetSelectedFMCDatabase();
        FMCDataElement[] _elements = curDB.GetFMCDataElements();
        FMCLRButton.FmcFunc _chnl = GetUIReaderDataChannel();
        bool _elementHasChannel = false;
        foreach(FMCDataElement _el in _elements)
        {
            // The loop keeps scanning after a match; the result only says whether any element has
            // the channel.
            if(_el._FMCDataChannel == _chnl) _elementHasChannel = true;
        }
        return _elementHasChannel;
    }
    private void Awake()
    {
        FMCReaderText = GetComponent<TextMeshProUGUI>();
    }
}
