/*
 * A single on-screen prompt that other code opens through GameManager's OnExitPromptToggle event.
 * Each event copies its ExitPromptArgs into the prompt's fields and button labels, then flips the
 * canvas on or off. SubmitPrompt acts on the stored mode, either loading the named scene or
 * disabling the target behaviour. ClosePrompt only hides the canvas.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

[RequireComponent(typeof(Canvas))]
public class ExitPromptUI : MonoBehaviour
{
    /// <summary>
    /// Overwritten by each instance in Awake, so it points at the last prompt to wake.
    /// </summary>
    public static ExitPromptUI instance;
    [SerializeField] KeyCode _key;
    [SerializeField] Canvas _canvas;
    [SerializeField] TextMeshProUGUI _titleText;
    [SerializeField] TextMeshProUGUI _descriptionText;
    [SerializeField] Button _SubmitButton;
    [SerializeField] TextMeshProUGUI _SubmitButtonText;
    [SerializeField] Button _CancelButton;
    [SerializeField] TextMeshProUGUI _CancelButtonText;

    public enum FunctionalityMode
    {
        LoadScene,
        ToggleOff,
    }
    [SerializeField] bool OffOnStart = true;
    [SerializeField] string _title = "Placeholder Title";
    [SerializeField] string _description = "Placeholder description.";
    /// <summary>
    /// Multiplying a Color by 0.25 scales alpha too, so the default title background is a
    /// quarter-grey at 0.25 opacity.
    /// </summary>
    [SerializeField] Color _bgColorTitle = Color.grey * 0.25f;
    [SerializeField] Color _bgColorDescription = Color.black;

    [SerializeField] Behaviour _target;
    [SerializeField] string _scene_name;

    public FunctionalityMode _mode = FunctionalityMode.ToggleOff;
    private void Awake()
    {
        instance = this;
    }
    // Start is called first frame
    void Start()
    {
        if (OffOnStart) _canvas.enabled = false;
        GameManager.OnExitPromptToggle += ToggleUI;
    }
    private void OnDestroy()
    {
        GameManager.OnExitPromptToggle -= ToggleUI;
    }
   
    /// <summary>
    /// Performs the prompt's action: loads the scene or disables the target behaviour.
    /// </summary>
    public void SubmitPrompt()
    {
        switch (_mode)
        {
            case FunctionalityMode.LoadScene:
                if (_scene_name == null) return;
                SceneManager.LoadScene(_scene_name);
                break;
            case FunctionalityMode.ToggleOff:
                if (_target == null) return;
                // Only the target is disabled; the prompt's own canvas stays visible until
                // ClosePrompt is called.
                _target.enabled = false;
                break ;
        }
    }
    public void ClosePrompt()
    {
        _canvas.enabled = false;
    }
    void ToggleUI(ExitPromptArgs args)
    {
        _title = args._title;
        _description = args._description;
        _target = args._targetBehaviour;
        _scene_name = args._scene_name;
        _mode = args.mode;
        
        _SubmitButtonText.text = args._submitButtonText;
        _CancelButtonText.text = args._cancelButtonText;

        UpdateUITexts();
        // This toggles rather than shows: a second event while the prompt is open hides it, even
        // though the new args have already replaced the texts.
        _canvas.enabled = !_canvas.enabled;
    }
    protected virtual void UpdateUITexts()
    {
        _titleText.text = _title;
        _descriptionText.text = _description;
    }
}

public sealed class ExitPromptArgs
{
    public Behaviour _targetBehaviour;
    public string _scene_name;

    public bool exitWindowVisibility = true;

    public ExitPromptUI.FunctionalityMode mode = ExitPromptUI.FunctionalityMode.ToggleOff;
    public string _title = "Pause";
    public string _description = "";
    public string _submitButtonText = "Confirm";
    public string _cancelButtonText = "Cancel";

    /// <summary>
    /// Builds a ToggleOff prompt: submitting disables the given behaviour.
    /// </summary>
    public ExitPromptArgs(Behaviour canv)
    {
        _targetBehaviour = canv;
        mode = ExitPromptUI.FunctionalityMode.ToggleOff;
    }
    /// <summary>
    /// Builds a LoadScene prompt: submitting loads the named scene.
    /// </summary>
    public ExitPromptArgs(string scene)
    {
        _scene_name = scene;
        mode = ExitPromptUI.FunctionalityMode.LoadScene;
    }
}
