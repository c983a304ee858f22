/*
 * Exposes a static instance and implements IExitPrompt by forwarding each PromptExitOrClose call
 * to the OnExitPromptToggle subscribers; with no subscribers nothing happens.
 */
using System;
using UnityEngine;

public class GameManager : MonoBehaviour, IExitPrompt
{
    public static GameManager instance;
    public Canvas test;

    public static event Action<ExitPromptArgs> OnExitPromptToggle;
    private void Awake()
    {
        instance = this;
    }

    public void PromptExitOrClose(ExitPromptArgs args)
    {
        OnExitPromptToggle?.Invoke(args);
    }
}
