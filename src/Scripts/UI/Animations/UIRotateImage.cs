/*
 * Spins a RectTransform by adding _vec degrees per second to its Euler angles.
 */
using UnityEngine;

[RequireComponent(typeof(RectTransform))]
public class UIRotateImage : MonoBehaviour
{
    [SerializeField] private Vector3 _vec;
    private RectTransform rectTransform;

    private void Awake()
    {
        rectTransform = GetComponent<RectTransform>();
    }
    private void FixedUpdate()
    {
        Vector3 _eulerDelta = rectTransform.eulerAngles;
        // Inside FixedUpdate, Time.deltaTime returns the fixed step, so _vec is in degrees per
        // second.
        _eulerDelta += _vec * Time.deltaTime;
        rectTransform.eulerAngles = _eulerDelta;
    }
}
