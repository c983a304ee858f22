/*
 * Holds the flight plan, fuel on board and cost index for the current flight behind a static
 * Instance. Every frame it rewrites a text panel with a sheet built from those values.
 */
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

    private void Update()
    {
        UpdateFPSheetUI();
    }

    public float _flightStraightLineDistance;

    /// <summary>
    /// Built once with an A320 aircraft profile; the sheet reads its flight number, aircraft name,
    /// airports and departure runway.
    /// </summary>
    public FlightplanProfile _flightplanProfile = new FlightplanProfile(new AircraftProfile(AircraftProfile.AircraftType.A320));
    public float _FOB = 10f;
    public int _COST_INDEX = 65;

    [SerializeField] private TextMeshProUGUI FPSheetUIText;

    public void UpdateFPSheetUI() { FPSheetUIText.text = GetFlightPlanSheetString(); }

    public string GetFlightPlanSheetString() 
    {
        // One field per line, ending with "COST INDEX: 65" and "FOB: 10" with the defaults and no
        // trailing newline.
        string sheetMessage = "";
        sheetMessage += "FLT NBR: " + _flightplanProfile._flightNumber + "\n";
        sheetMessage += "AIRCRAFT: " + _flightplanProfile._aircraftProf._aircraftName + "\n";
        sheetMessage += "DEPARTURE: " + _flightplanProfile._departureAirport + " RWY " + _flightplanProfile._departureRunway + "\n";
        sheetMessage += "ARRIVAL: " + _flightplanProfile._arrivalAirport + "\n";
        sheetMessage += "ALTERNATE: " + _flightplanProfile._alternateAirport + "\n";
        sheetMessage += "COST INDEX: " + _COST_INDEX + "\n";
        sheetMessage += "FOB: " + _FOB;
        return sheetMessage;
    }
}
