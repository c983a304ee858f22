/*
 * Holds one shared day colour and one shared night colour, and Awake exposes whichever instance
 * woke last through the static Instance.
 */
using UnityEngine;

public class GlobalTexEnvironmentalLighting : MonoBehaviour
{
    public static GlobalTexEnvironmentalLighting Instance;
    [SerializeField] Color dayColor = Color.white, nightColor = Color.cyan;

    public Color GetDayColor() { return dayColor; }
    public Color GetNightColor() { return nightColor; }

    private void Awake()
    {
        Instance = this;
    }

}
