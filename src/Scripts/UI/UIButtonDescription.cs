/*
 * A panel shown and hidden by scaling its RectTransform: each Awake stores itself in the static
 * field and starts at zero scale, SetExpand picks the target, and each Update lerps the scale
 * toward sizeExpandedMulti on every axis or toward zero. ForceOff clears the flag and hides it in
 * one step.
 */
using TMPro;
using UnityEngine;

[RequireComponent(typeof(RectTransform))]
public class UIButtonDescription : MonoBehaviour
{
    public static UIButtonDescription instance;
    [SerializeField] private TextMeshProUGUI titleTextMesh;
    [SerializeField] private TextMeshProUGUI contentTextMesh;
    [SerializeField] protected float sizeLerpSpeed = 10.2f;
    public float sizeExpandedMulti = 1f;
    private RectTransform rectT;
    private bool expanded = false;

    public TextMeshProUGUI GetTitleTextMesh() { return titleTextMesh; }
    public TextMeshProUGUI GetContentTextMesh() { return contentTextMesh; }
    public void SetExpand(bool x) { expanded = x; }
    public void ForceOff()
    {
        expanded = false;
        rectT.localScale = Vector3.zero;
    }

    private void Awake()
    {
        instance = this;
        rectT = GetComponent<RectTransform>();
        rectT.localScale = Vector3.zero;
    }
    private void Update()
    {
        Vector3 targetSize = expanded ? Vector3.one * sizeExpandedMulti : Vector3.zero;
        rectT.localScale = Vector3.Lerp(rectT.localScale, targetSize, sizeLerpSpeed * Time.deltaTime);
    }
}
