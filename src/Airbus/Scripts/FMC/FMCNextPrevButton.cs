/*
 * A page-flip button. In Primary mode, Next loads the current page's sub page or, if there is
 * none, its previous page, and Prev loads the previous page. The renderer's page number changes
 * even when no target page exists. Alternative mode does nothing in this class.
 */
using UnityEngine;

public class FMCNextPrevButton : FMCButton
{
    public enum FlipDir
    {
        Next, Prev
    }

    public enum flipMode
    {
        Primary, Alternative
    }

    [SerializeField] private flipMode mode;
    [SerializeField] private FlipDir flipDir;



    public override void PerformClick()
    {
        if (mode == flipMode.Primary)
        {
            FMCController FMCCtrl = FMCController.Instance;
            FMCPage targetLink_SubPage = FMCCtrl.GetCurrentPage().GetSubPage();
            FMCPage targetLink_PrevPage = FMCCtrl.GetCurrentPage().GetPrevPage();
            // For example, Next on a page with no sub page but with a previous page goes back to
            // that previous page.
            FMCPage targetLink = flipDir == FlipDir.Next ? (targetLink_SubPage != null ? targetLink_SubPage : targetLink_PrevPage) : targetLink_PrevPage;

            switch (flipDir)
            {
                case FlipDir.Next:
                    FMCScreenRenderer.IncrementPageNumber();
                    break;
                case FlipDir.Prev:
                    FMCScreenRenderer.DecrementPageNumber();
                    break;
                default:
                    break;
            }

            // With no target, only the page number changes.
            if (targetLink != null)
            {
                FMCCtrl.LoadFMCPage(targetLink);
            }
        }
    }
}
