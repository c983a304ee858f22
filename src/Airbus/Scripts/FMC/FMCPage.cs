/*
 * An asset that describes one screen page: its title, font size, background, and for each side
 * six-slot arrays of titles, colours, data channels and linked pages, indexed by row minus one.
 * The subPage and prevPage links form chains that the flip buttons follow and that are used to
 * count pages. Each per-side getter returns the L or R array and returns null for undefined.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "FMCPage", menuName = "FMC/Pages/FMCPage")]
[System.Serializable]
public class FMCPage : ScriptableObject
{
    public enum FMCPageCategory
    {
        UNDEFINED, DIR, PROG, PERF, INIT, DATA, BLANK0, F_PLN, RAD_NAV, FUEL_PRED, SEC_F_PLN, ATC_COMM, MCDU_MENU, BLANK1, BLANK2,
    }
    [SerializeField] private FMCSuite suite;

    [SerializeField] private FMCPageCategory pageCategory;

    [SerializeField] private FMCPage subPage;
    [SerializeField] private FMCPage prevPage;

    [SerializeField] public bool ResetsPageCount = false;
    
    [SerializeField] private string pageTitle = "Page ##";
    [SerializeField] private float fontSize = 24;

    [SerializeField] private Color BGColor = Color.black;
    [SerializeField] private Color BGSpriteColor = Color.grey;
    [SerializeField] private Sprite FMCPageSprite = default;

    [SerializeField] private string[] pageTitles_L = new string[6];
    [SerializeField] private string[] pageTitles_R = new string[6];

    [SerializeField] private string[] buttonColors_L = new string[6];
    [SerializeField] private string[] buttonColors_R = new string[6];

    [SerializeField] private string[] buttonSubColors_L = new string[6];
    [SerializeField] private string[] buttonSubColors_R = new string[6];

    /// <summary>
    /// The channel at index N-1 is what row N on that side writes when input is committed; PageLoad
    /// marks a slot as a page link.
    /// </summary>
    [SerializeField] private FMCLRButton.FmcFunc[] dataChannels_L = new FMCLRButton.FmcFunc[6];
    [SerializeField] private FMCLRButton.FmcFunc[] dataChannels_R = new FMCLRButton.FmcFunc[6];

    /// <summary>
    /// The page that each row loads when its channel is PageLoad and the scratchpad holds a single
    /// space.
    /// </summary>
    [SerializeField] private FMCPage[] buttonPages_L = new FMCPage[6];
    [SerializeField] private FMCPage[] buttonPages_R = new FMCPage[6];

    [TextArea(32, 32)]
    [SerializeField] private string resourceLinks = default;


    public FMCPageCategory GetFMCPageCategory()
    {
        return pageCategory;
    }

    /// <summary>
    /// Walks the subPage chain and increments the renderer's page count once per sub page until it
    /// reaches a null link or comes back to root. For A→B→C→A with root A it adds 2; the starting
    /// page itself is not counted. The chain must end in null or return to root.
    /// </summary>
    public void PopulateNumberOfAvailablePages(FMCPage root)
    {

        if (subPage != null)
        {
            if (subPage != root)
            {
                FMCScreenRenderer.Instance.maxNumberOfPagesInPage++;
                subPage.PopulateNumberOfAvailablePages(root);
            }
        }
        else
        {
            return;
        }
    }


    public FMCPage GetSubPage()
    {
        return subPage;
    }

    public FMCPage GetPrevPage()
    {
        return prevPage;
    }

    public string GetPageTitle()
    {
        return pageTitle;
    }

    public float GetFontSize()
    {
        return fontSize;
    }

    public Color GetFMCPageColor()
    {
        return BGColor;
    }

    public Sprite GetFMCPageSprite()
    {
        return FMCPageSprite;
    }

    public Color GetFMCPageSpriteColor()
    {
        return BGSpriteColor;
    }

    /// <summary>
    /// Returns null for undefined, so callers that index the result need side L or R.
    /// </summary>
    public string[] GetTitlesLR(FMCLRButton.FMCLR LR)
    {
        return LR == FMCLRButton.FMCLR.L ? pageTitles_L : LR == FMCLRButton.FMCLR.R ? pageTitles_R : null;
    }

    public string[] GetColors(FMCLRButton.FMCLR LR)
    {
        return LR == FMCLRButton.FMCLR.L ? buttonColors_L : LR == FMCLRButton.FMCLR.R ? buttonColors_R : null;
    }
    public string[] GetSubColors(FMCLRButton.FMCLR LR)
    {
        return LR == FMCLRButton.FMCLR.L ? buttonSubColors_L : LR == FMCLRButton.FMCLR.R ? buttonSubColors_R : null;
    }

    public FMCLRButton.FmcFunc[] GetFMCDataChannels(FMCLRButton.FMCLR LR)
    {
        return LR == FMCLRButton.FMCLR.L ? dataChannels_L : LR == FMCLRButton.FMCLR.R ? dataChannels_R : null;
    }

    public FMCPage[] GetPages(FMCLRButton.FMCLR LR)
    {
        return LR == FMCLRButton.FMCLR.L ? buttonPages_L : LR == FMCLRButton.FMCLR.R ? buttonPages_R : null;
    }

    /// <summary>
    /// The row is clamped to 1..6, so 0 reads index 0 and 9 reads index 5. The colour comes from
    /// the main colour array, not the sub colours.
    /// </summary>
    public FMCPageButtonProperties GetPageButtonProperties(FMCLRButton.FMCLR LR, int num)
    {
        num = Mathf.Clamp(num, 1, 6);
        int arrayNumber = num - 1;

        string BTN_ID = LR.ToString() + num.ToString();

        FMCLRButton.FmcFunc TargetRole = GetFMCDataChannels(LR)[arrayNumber];
        FMCPage TargetPage = GetPages(LR)[arrayNumber];

        string Title = GetTitlesLR(LR)[arrayNumber];
        string Color = GetColors(LR)[arrayNumber];

        return new FMCPageButtonProperties()
        {
            buttonLRID = BTN_ID,
            buttonTitle = Title,
            colorString = Color,
            role = TargetRole,
            targetPage = TargetPage
        };
    }

}

/// <summary>
/// Plain data for one slot, filled by GetPageButtonProperties; the field values are defaults for
/// when it is built empty.
/// </summary>
public class FMCPageButtonProperties
{
    public string buttonLRID = "<Page>";
    public string buttonTitle ="<Page>";
    public string colorString ="white";
    public FMCLRButton.FmcFunc role;
    public FMCPage targetPage;

}
