/*
 * ScriptableObject asset holding a country choice, which defaults to KSA, and a JSON path; both
 * are set in the Inspector and read through getters.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Airports Region DB", menuName = "Airports/Databases/Airports Region DB")]
public class AirportsRegionDB : ScriptableObject
{
	public enum Country
	{
		None = 0,
		USA = 1,
		KSA = 2,
        EGY = 3,
        GER = 4
    }
	public Country GetCountry()
    {
        return country;
    }
    [SerializeField] Country country = Country.KSA;
    [SerializeField] string jsonPath = "Assets/Code/AMFMC-Code/JSON/Aerodromes/AirportsJSon.json";
	public string GetJsonPath()
    {
        return jsonPath;
    }
}
