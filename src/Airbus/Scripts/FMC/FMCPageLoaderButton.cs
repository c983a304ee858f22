/*
 * A button that loads a fixed page asset, set in the inspector, when clicked.
 */
using UnityEngine;

public class FMCPageLoaderButton : FMCButton
{
    [SerializeField] private FMCPage targetFMCPage;
    
    public FMCPage GetFMCPage()
    {
        return targetFMCPage;
    }

    public override void PerformClick()
    {
        FMCController.Instance.LoadFMCPage(targetFMCPage);
    }
}
