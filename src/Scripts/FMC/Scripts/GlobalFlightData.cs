using TMPro;
using UnityEngine;
using UnityEngine.UIElements;

public class GlobalFlightData : MonoBehaviour
{
    public static GlobalFlightData Instance;

    private void Awake()
    {
        Instance = this;
    }

    public float _flightStraightLineDistance;

    public FlightplanProfile _flightplanProfile = new FlightplanProfile(new AircraftProfile(AircraftProfile.AircraftType.A320));
    public float _FOB = 10f;
    public int _COST_INDEX = 65;

    [SerializeField] private TextMeshProUGUI FPSheetUIText;

    public void UpdateFPSheetUI() { FPSheetUIText.text = GetFlightPlanSheetString(); }

    public string GetFlightPlanSheetString() 
    {
        string sheetMessage = "";
        return sheetMessage;
    }
}
