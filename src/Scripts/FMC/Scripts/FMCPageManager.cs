/*
 * Shows an FMC page on the screen readers by pushing the page's titles, font size and colours into
 * each FMCScreenUIElement and by resetting the page count. Awake publishes the static instance and
 * takes the FMCController on the same GameObject. Start then resets the screen once if
 * resetFMCOnStart is set. _LoadFMCPage does the same per-reader work for any page passed in and
 * also sets the wallpaper. It ends with FMCDataLoader.LoadRecentPageInfo, so recent page info
 * loads only after the readers have been reset to their defaults.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using AYellowpaper.SerializedCollections;


public class FMCPageManager : MonoBehaviour
{
    public static FMCPageManager instance;
    public bool loadSavedOnPageReady = true;
    public bool resetFMCOnStart = true;

    [SerializeField] private FMCController controller;
    /// <summary>
    /// Set by FlagPageHasChanged and cleared by ResetFlagPageHasChanged; within this class it is
    /// read only through GetPageChangedStatus.
    /// </summary>
    private bool pageChangesMade = false;

    public void FlagPageHasChanged() { pageChangesMade = true; }
    public void ResetFlagPageHasChanged() { pageChangesMade = false; }
    public bool GetPageChangedStatus() { return pageChangesMade; }
    private void Awake()
    {
        instance = this;
        controller = GetComponent<FMCController>();
    }

    private void Start()
    {
        ResetFMC(resetFMCOnStart);
    }

    private void ResetFMC(bool resetFMCOnStart)
    {
        if (!resetFMCOnStart) return;
        FMCScreenRenderer.Instance.maxNumberOfPagesInPage = 1;
        FMCScreenUIElement[] _FMCPagereaders = FMCScreenRenderer.Instance.GetButtonUIReaders();
        FMCPage currPage = FMCController.Instance.GetCurrentPage();
        currPage.PopulateNumberOfAvailablePages(currPage);
        foreach (FMCScreenUIElement reader in _FMCPagereaders)
        {
            reader.SetReaderFromPage();
            SetReadersTextSettingsFromPage(currPage);

            // Nested entries, whose main text starts with '<' or ends with '>', get their sub line
            // set by SetEmptySubText; the other entries get the page title with the empty
            // placeholder string.
            if (reader.GetIsNested())
            {
                reader.SetEmptySubText();
            }
            else
                reader.SetReaderFromPage();
        }
    }

    protected virtual void SetReadersTextSettingsFromPage(FMCPage _FMCpage)
    {
        FMCScreenUIElement[] _FMCPagereaders = FMCScreenRenderer.Instance.GetButtonUIReaders();
        foreach (FMCScreenUIElement reader in _FMCPagereaders)
        {
            FMCLRButton.FmcFunc _FMCreaderChannel = reader.GetUIReaderDataChannel();
            reader.name = _FMCreaderChannel.ToString();
            reader.SetReaderFontSize(_FMCpage.GetFontSize());
            // Colours are indexed by button number minus one, so button 1 reads element 0 of that
            // side's colour array.
            reader.SetColorMain(_FMCpage.GetColors(reader.GetLRButtonSide())[(reader.GetLRButtonNum() - 1)]);
            reader.SetSubColorSub("yellow");
            reader.name = _FMCreaderChannel.ToString();
        }
    }

    public virtual void _LoadFMCPage(FMCScreenRenderer _FMCRenderer, FMCPage _FMCpage)
    {
        FMCScreenUIElement[] _FMCPagereaders = _FMCRenderer.GetButtonUIReaders();
        _FMCRenderer.SetFMCWallpaperSprite(_FMCpage.GetFMCPageSprite());

        if (_FMCpage.ResetsPageCount)
        {
            _FMCRenderer.maxNumberOfPagesInPage = 1;
            FMCScreenRenderer.SetPageNumber(1);
            _FMCpage.PopulateNumberOfAvailablePages(_FMCpage);
        }
        foreach (FMCScreenUIElement reader in _FMCPagereaders)
        {
            reader.SetReaderFromPage();
            SetReadersTextSettingsFromPage(_FMCpage);

            if (reader.GetIsNested())
            {
                reader.SetEmptySubText();
            }
            else
                reader.SetReaderFromPage();
        }
        // The page number is set to 1 again after the readers are filled, which also rewrites the
        // counter text with the current maxNumberOfPagesInPage.
        if (_FMCpage.ResetsPageCount) FMCScreenRenderer.ResetPageNumber();
        Debug.Log($"This page has {_FMCRenderer.maxNumberOfPagesInPage} total pages.");
        FMCDataLoader.LoadRecentPageInfo();
    }
}
