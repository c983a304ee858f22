/*
 * Menu button that opens an external web page on click, replacing the base click logging.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class UIAboutUsMenuButton : UIButton
{
    public override void PerformClick()
    {
        Application.OpenURL("https://www.flightdeck-studio.example");
    }
    protected override void Start()
    {
        base.Start();
    }
}
