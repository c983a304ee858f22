/*
 * Scene singleton holding the main menu's current state, which starts at the launch screen.
 */
using UnityEngine;

public class MainMenuStateManager : MonoBehaviour
{
    public static MainMenuStateManager Instance;

    private void Awake()
    {
        Instance = this;
    }

    public enum MenuState
    {
        LaunchScreen,
        MenuScreen,

    }
    public MenuState State = MenuState.LaunchScreen;
}
