/*
 * Tints the required Image between a day colour and a night colour as the sun turns. Start
 * subscribes to Sun.OnSunRotation and OnDestroy unsubscribes. Each event projects the sun's
 * forward vector onto the main camera's down vector, clamps the result to 0..1 and blends the two
 * colours by it. The colours come from this component's own fields, or from
 * GlobalTexEnvironmentalLighting.Instance when useGlobalTexAmbientColors is set.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
[RequireComponent(typeof(Image))]
public class EnvironmentalTexAmbientLighting : MonoBehaviour
{
    [Range(-1,1)][SerializeField] float inverter01= 1;
    [SerializeField] Color defaultCol = Color.white;
    [SerializeField] Color dimColor = Color.grey;
    public bool useGlobalTexAmbientColors;
    [Range(0, 100)] [SerializeField] float lerpRate = 1;
    [Range(0, 1)][SerializeField] float maxCloudAlpha = .75f;
    [SerializeField] Image cloudImage;

    /// <summary>
    /// The argument is compared without regard to case, so any string other than "day" returns the
    /// night colour.
    /// </summary>
    public Color GetColor (string dayOrNight)
    {
        dayOrNight = dayOrNight.ToLower();
        var defaultColor = dayOrNight == "day" ? defaultCol : dimColor;

        if (!useGlobalTexAmbientColors)
        {
            return defaultColor;
        }

        return dayOrNight == "day" ? GlobalTexEnvironmentalLighting.Instance.GetDayColor() : GlobalTexEnvironmentalLighting.Instance.GetNightColor();
    }

    void Awake()
    {
        cloudImage = GetComponent<Image>();
    }

    void Start()
    {
        Sun.OnSunRotation += OnSunRotation;
    }

    private void OnDestroy()
    {
        Sun.OnSunRotation -= OnSunRotation;

    }

    void Update()
    {
    }

    void SetAmbientColor(Color col)
    {
        cloudImage.color = col;
    }

    void OnSunRotation(Vector3 vec)
    {
        // An inverter01 of -1 swaps which half of the turn counts as day, and 0 makes res 0, which
        // gives the night colour only.
        var res = Vector3.Dot(vec, -Camera.main.transform.up * inverter01);
        // The weight is 1 minus the clamped dot product. For res 1 the weight is 0 and the colour
        // is fully day. For res 0.5 it is halfway. Any res of 0 or below gives the night colour.
        var colBuffer = Color.Lerp(GetColor("day"),GetColor("night"), 1-Mathf.Clamp01(res));
        SetAmbientColor(colBuffer);
    }
}
