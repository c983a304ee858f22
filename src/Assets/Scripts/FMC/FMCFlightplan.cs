/*
 * Receives AirportsDB query results and writes validated airports and the departure runway into
 * GlobalFlightData's flightplan profile and onto the matching screen reader. Start subscribes to
 * AirportsDB's success and failure events. Success dispatches by the request's channel: Set_Runway
 * to ApplyDepartureRunway, Set_Departure_Arrival to ApplyDepartureArrival, other channels ignored.
 * Awake publishes the static instance.
 */
using UnityEngine;
using static FMCLRButton;

public class FMCFlightplan : MonoBehaviour, IFMCQuerier
{
    public static FMCFlightplan instance;

    public enum AirportDesignation
    {
        Departure,
        Arrival,
        Alternate
    }

    private void Awake()
    {
        instance = this;
    }

    #region -- Monobehaviour --
    void Start()
    {
        AirportsDB.OnFMCQuerySuccess += OnFMCDataInputQuerySuccess;
        AirportsDB.OnFMCQueryFailure += OnFMCDataInputFail;
        Debug.Log("Subscribed to OnAirportSearchSuccess");
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnDestroy()
    {
        AirportsDB.OnFMCQuerySuccess -= OnFMCDataInputQuerySuccess;
        AirportsDB.OnFMCQueryFailure -= OnFMCDataInputFail;
    }
    #endregion


    public void OnFMCDataInputQuerySuccess(FMCQueryResult result)
    {

        // Filter off actions other than setting DEP/ARR (same resulting query).
        FmcFunc _channel = result._requestForThisResult.settings.channel;
        // Set_Runway is handled first and returns, so it never reaches the airport branch.
        if (_channel == FmcFunc.Set_Runway)
        {
            ApplyDepartureRunway(result);
            return;
        }
        if (_channel == FmcFunc.Set_Departure_Arrival)
        {
            ApplyDepartureArrival(result);
        }
    }

    public void OnFMCDataInputFail(FMCRequest req)
    {
        // Failures only react to requests this instance made, while the success handler applies
        // any result with a matching channel whatever its caller.
        if (req.caller != (IFMCQuerier)this) return;
        FMCScreenRenderer.Instance.DisplayNotInDatabaseError();
    }
    private void ApplyDepartureArrival(FMCQueryResult result)
    {
        FmcFunc _chn = result._requestForThisResult.settings.channel;
        FMCQuerySettings.QueryType _qt = result._requestForThisResult.settings._queryType;

        // Channel, Airport query type and Input mode must all match; any mismatch leaves the
        // profile untouched.
        if (_chn != FmcFunc.Set_Departure_Arrival)
        {
            return;
        }
        if (_qt != FMCQuerySettings.QueryType.Airport)
        {

            return;
        }
        if (result._requestForThisResult.settings.queryMode != FMCQuerySettings.QueryMode.Input) return;

        string[] _queriedAirports = result._requestForThisResult.queriedStrings;

        // A changed departure clears the alternate; e.g. departure A replaced by B drops the old
        // alternate unless a third result sets a new one below.
        if (_queriedAirports[0] != GlobalFlightData.Instance._flightplanProfile._departureAirport)
        {
            GlobalFlightData.Instance._flightplanProfile._alternateAirport = null;
        }
        GlobalFlightData.Instance._flightplanProfile._departureAirport = _queriedAirports[0];
        GlobalFlightData.Instance._flightplanProfile._arrivalAirport = _queriedAirports[1];
        Debug.Log("DEPARTURE --> " + GlobalFlightData.Instance._flightplanProfile._departureAirport + " " +
        "ARRIVAL --> " + GlobalFlightData.Instance._flightplanProfile._arrivalAirport);
        // An alternate is written only with at least three dataset entries and a non-null third;
        // the value stored is the queried string, not the dataset entry.
        if (result._JSdataset.Length >= 3 && result._JSdataset[2] != null)
        {
            GlobalFlightData.Instance._flightplanProfile._alternateAirport = _queriedAirports[2];
        }

        // Use reader to screen
        FMCScreenRenderer.GetUIReader(_chn).SetSubText(FMCScreenRenderer.Instance.GetKeypadText());
        // Clear keypad.
        FMCScreenRenderer.Instance.ClearKeypad();
    }

    private void ApplyAlternate(FMCQueryResult result)
    {

    }

    private void ApplyDepartureRunway(FMCQueryResult result)
    {
        if (result._requestForThisResult.settings.channel != FmcFunc.Set_Runway)
        {
            return;
        }

        //take input and separete them by target.
        string _validatedDepartureRunway = result._requestForThisResult.queriedStrings[0];

        // The first queried string becomes the runway; the reader is set from this validated
        // string, so clearing the keypad first loses nothing.
        GlobalFlightData.Instance._flightplanProfile._departureRunway = _validatedDepartureRunway;

        // Clear keypad
        FMCScreenRenderer.Instance.ClearKeypad();

        FMCScreenRenderer.GetUIReader(FmcFunc.Set_Runway).SetSubText(_validatedDepartureRunway);
        Debug.Log("Set departure runway to: " + _validatedDepartureRunway);
    }
}
