/*
 * Holds the active suite, the screen renderer and the page manager, and records the current,
 * previous and last loaded pages. Awake sets the static Instance, gathers the child LR buttons and
 * loads the suite's start page. That load goes through FMCDataLoader, which reads
 * FMCScreenRenderer.Instance and FMCPageManager.instance, so both must already be set, and
 * operatingSuite must be assigned.
 */
using UnityEngine;

public class FMCController : MonoBehaviour
{
    public static FMCController Instance;
    [SerializeField]
    string _keypad="Hello world!";
    [SerializeField]
    FMCLRButton[] FMCButtons;

    [SerializeField]
    FMCSuite operatingSuite;
    FMCPage currentPage, previousPage;
    FMCPage lastLoadedPage;

    [SerializeField]
    FMCScreenRenderer FMCRenderer;
    [SerializeField]
    FMCPageManager pageManager;
    public FMCSuite GetSuite()
    {
        return operatingSuite;
    }
    public FMCPage GetLastLoadedPage()
    {
        return lastLoadedPage;
    }
    public void LoadFMCPage(FMCPage _p)
    {
        // A null page is ignored, and page history stays unchanged.
        if (_p == null) { return; }
        previousPage = currentPage;
        currentPage = _p;
        FMCDataLoader.LoadFMCPage(_p);
        lastLoadedPage = _p;
    }
    public void RefreshFMCPage()
    {
        if (currentPage == null)
        {
            return;
        }

        // Reloads the current page without touching previousPage or lastLoadedPage.
        FMCDataLoader.LoadFMCPage(currentPage,true);//load page
    }

    public FMCPage GetCurrentPage()
    {
        return currentPage;
    }
    public FMCScreenRenderer GetFMCRenderer()
    {
            return FMCRenderer;
    }
    public FMCPageManager GetPageManager()
    {
        return pageManager;
    }
    private void Awake()
    {
        Instance = this;
        // Replaces any inspector-assigned button array with the buttons found under this object.
        FMCButtons = transform.GetComponentsInChildren<FMCLRButton>();
        LoadFMCPage(operatingSuite.GetStartPage());
    }

    void Start()
    {
    }
    void Update()
    {
        
        
    }
}
