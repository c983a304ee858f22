/*
 * Base class for hoverable menu buttons. Awake records the anchored position, and each Update
 * eases the button toward that spot, or toward it plus highlightPos while the pointer is over it.
 * Pointer enter and exit set the highlight flag and fill or hide the shared UIButtonDescription
 * box, unless the button is passive or descriptions are turned off. PerformClick only logs unless
 * a subclass adds behaviour.
 */
using TMPro;
using Unity.VisualScripting;
using UnityEngine;
using UnityEngine.EventSystems;

public class UIButton : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IFMCFunctional
{
    [SerializeField] private string buttonTitle = "unnamed";

    [SerializeField] private bool useDescriptionUI = true;
    [TextArea(16,16)]
    [SerializeField] private string buttonDescription = "";
    public string GetButtonTitle() => buttonTitle;
    public void SetButtonTitle(string buttonTitle)
    {
        this.buttonTitle = buttonTitle;
    }
    public string GetButtonDescription() => buttonDescription;
    public void SetButtonDescription(string x)
    { buttonDescription = x; }
    private RectTransform rectT;
    protected Vector2 originalPos;
    [SerializeField] protected float highlightSizeMulti = 1.2f;
    public float descriptionBoxSizeMulti = 1f;
    [SerializeField] protected float posLerpSpeed = 10.2f;
    /// <summary>
    /// Offset added to the rest position while highlighted; the default lifts the button 15 units.
    /// </summary>
    [SerializeField] protected Vector2 highlightPos = new Vector3(0, 15);

    protected bool highlighted = false;
    [SerializeField] protected bool passiveButton = false;

    protected virtual void Awake()
    {
        rectT = GetComponent<RectTransform>();
        // Captured once, so any later change to the anchored position is undone as the button
        // eases back here.
        originalPos = rectT.anchoredPosition;        
    }

    protected virtual void Start()
    {

    }
    protected virtual void Update()
    {
        TranslatePos();
    }
    protected virtual void OnDestroy()
    {
    }
    public virtual void PerformClick()
    {
        // A passive button skips the log, but a subclass's own code after its base call still
        // runs.
        if (passiveButton) return;
        Debug.Log("Clicked " + buttonTitle + " Button.");
    }

    protected virtual void TranslatePos()
    {
        if (rectT == null) return;
        Vector2 targetPos = highlighted ? originalPos + highlightPos : originalPos;
        // The Lerp factor is posLerpSpeed times deltaTime. At 10.2 and 60 fps, each frame closes
        // about 17% of the gap, so the motion slows as it nears the target.
        rectT.anchoredPosition = Vector2.Lerp(rectT.anchoredPosition, targetPos, posLerpSpeed * Time.deltaTime);
    }

    #region User Events
    public virtual void OnPointerEnter(PointerEventData eventData)
    {
        highlighted = true;
        if (passiveButton == false && useDescriptionUI) ConfigureDescriptionBoxUI(highlighted);
    }
    protected virtual void ConfigureDescriptionBoxUI(bool x)
    {
        if (x)
        {
            // Title, text and size multiplier are set before SetExpand, so the box opens already
            // showing this button's content.
            UIButtonDescription.instance.GetTitleTextMesh().text = GetButtonTitle();
            UIButtonDescription.instance.GetContentTextMesh().text = GetButtonDescription();
            UIButtonDescription.instance.sizeExpandedMulti = descriptionBoxSizeMulti;
        }
        else
        {
            // On exit the box is forced off, and SetExpand(false) is still called afterward.
            UIButtonDescription.instance.ForceOff();
        }
        UIButtonDescription.instance.SetExpand(x);
    }
    public virtual void OnPointerExit(PointerEventData eventData)
    {

        highlighted = false;
        if (passiveButton == false && useDescriptionUI) ConfigureDescriptionBoxUI(highlighted);
    }
    #endregion
}
