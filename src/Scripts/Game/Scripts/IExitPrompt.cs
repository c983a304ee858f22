public interface IExitPrompt
{
    void PromptExitOrClose(ExitPromptArgs args);
}
