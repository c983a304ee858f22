using System.Text.RegularExpressions;
using UnityEngine;

using static FMCLRButton;
using static FMCInputProcessor;
using static GlobalFlightData;

/// <summary>
/// Base class for FMC Generic Data Writers, also applies data to flightplan depending on channel.
/// </summary>
public class FMCDataWriter : MonoBehaviour, IFMCQuerier
{

    /// <summary>
    /// The handler is static-event based, so it stays subscribed until OnDestroy removes it. Any
    /// writer in the scene receives every processed input, whatever its channel.
    /// </summary>
    private void Start()
    {
        // Process write method is subscribed to, to finalize _FMC data write.
        OnDataProcessComplete += WriteDataToFlight;
    }

    private void OnDestroy()
    {
        // Without this removal the static event would keep calling into a destroyed writer.
        OnDataProcessComplete -= WriteDataToFlight;
    }

    /// <summary>
    /// Data is written to the right cache depending on channel set in action data.
    /// </summary>
    protected virtual void WriteDataToFlight(FMCProcessedInformation _input)
    {
        // Channel of the action calling for _finalization.
        FmcFunc _fmcChnl = _input.GetFMCChannel();

        // Channels with no case here are ignored. Departure/arrival and runway are not written to
        // screen here; they go to AirportsDB first, and FMCFlightplan applies the verified result.
        switch (_fmcChnl)
        {
            // Write validated airports to flightplan global cache.
            case FmcFunc.Set_Departure_Arrival:
                // FMCFlightplan reads the queried airports by position (departure, arrival, then
                // an optional alternate), so fragment order decides which airport fills which
                // slot.
                string[] _inputAirports = _input.GetGroupByDataType(FMCDataType.Airport).GetAllStringsFromAllFragments();
                foreach (string s in _inputAirports)
                {
                    Debug.Log("Pushing to FP: " + s);
                }
                // FMCFlightplan.instance is the caller, not this writer. Its failure handler only
                // reacts to its own requests, so this is what makes a bad airport show the
                // not-in-database error.
                AirportsDB.Instance.VerifyData(
                    new FMCQueryRequest(FMCFlightplan.instance, FMCQuerySettings.GetAirportsInputSettings(), _inputAirports)
                );
                Debug.Log("Assigned Departure and arrival airports to FP.");
                break;
            // Write validated Cost index to flightplan global cache.
            case FmcFunc.Set_CostIndex:
                // Only the first Digits fragment is used, and the group must hold at least one.
                // int.Parse throws on non-digit or out-of-range text.
                int _costIndex = int.Parse(_input.GetGroupByDataType(FMCDataType.Digits).processedInputs[0]._inputString);
                GlobalFlightData.Instance._COST_INDEX = _costIndex; // Assign CI
                // The parsed value is displayed, so an entry of "080" shows as "80".
                _input.GetFMCReader().SetSubTextAndClear(_costIndex.ToString()); // Write to screen
                Debug.Log("CI set to :" + _costIndex.ToString());
                break;
            // Write validated Flightnumber index to flightplan global cache.
            case FmcFunc.Set_FlightNumber:
                // Raw keypad text is stored as the flight number, not a processed fragment. It is
                // read before SetSubTextAndClear, as in every case below.
                string _flightNumber = FMCScreenRenderer.Instance.GetKeypadText();
                GlobalFlightData.Instance._flightplanProfile._flightNumber = _flightNumber; // Assign
                _input.GetFMCReader().SetSubTextAndClear(_flightNumber); // Write to screen
                Debug.Log("FLT NBR SET TO: " + _flightNumber);
                break;
            // Write validated Cruise altitude to cache
            case FmcFunc.Set_CruiseAltitude:
                // This case and the display-only cases after it show and log the keypad text but
                // store nothing in GlobalFlightData.
                string _cruiseAltitude = FMCScreenRenderer.Instance.GetKeypadText();
                _input.GetFMCReader().SetSubTextAndClear(_cruiseAltitude); // Write to screen
                Debug.Log("CRZ SET TO: " + _cruiseAltitude);
                break;
            // Write validated Ground temp
            case FmcFunc.Set_GroundTemp:
                string _groundTemp = FMCScreenRenderer.Instance.GetKeypadText();
                _input.GetFMCReader().SetSubTextAndClear(_groundTemp); // Write to screen
                Debug.Log("GND_T SET TO: " + _groundTemp);
                break;
            // Write validated Tropo
            case FmcFunc.Set_TROPO:
                string _TROPO = FMCScreenRenderer.Instance.GetKeypadText();
                _input.GetFMCReader().SetSubTextAndClear(_TROPO); // Write to screen
                Debug.Log("TROPO SET TO: " + _TROPO);
                break;
            // Write validated CO_RTE
            case FmcFunc.Set_CoRoute:
                string _CO_RTE = FMCScreenRenderer.Instance.GetKeypadText();
                _input.GetFMCReader().SetSubTextAndClear(_CO_RTE); // Write to screen
                Debug.Log("CO_RTE SET TO: " + _CO_RTE);
                break;
            // Write validated ALTN
            case FmcFunc.Set_AlternateAirport:
                string _ALTN = FMCScreenRenderer.Instance.GetKeypadText();
                _input.GetFMCReader().SetSubTextAndClear(_ALTN); // Write to screen
                Debug.Log("ALTN SET TO: " + _ALTN);
                break;
            // Write validated Trip time
            case FmcFunc.Set_Trip_Time:
                string _tripTime = FMCScreenRenderer.Instance.GetKeypadText();
                _input.GetFMCReader().SetSubTextAndClear(_tripTime); // Write to screen
                Debug.Log("TRIPTIME SET TO: " + _tripTime);
                break;
            // Write validated BLK
            case FmcFunc.Set_Block_Fuel:
                string _BLK = FMCScreenRenderer.Instance.GetKeypadText();
                _input.GetFMCReader().SetSubTextAndClear(_BLK); // Write to screen
                Debug.Log("BLK SET TO: " + _BLK);
                break;
            // Write validated ZFW_ZFWCG
            case FmcFunc.Set_ZFW_ZFWCG:
                string _ZFWCG = FMCScreenRenderer.Instance.GetKeypadText();
                _input.GetFMCReader().SetSubTextAndClear(_ZFWCG); // Write to screen
                Debug.Log("ZFWCG SET TO: " + _ZFWCG);
                break;
            // Write validated TxFUEL
            case FmcFunc.Set_Taxi_Fuel:
                string _txFuel = FMCScreenRenderer.Instance.GetKeypadText();
                _input.GetFMCReader().SetSubTextAndClear(_txFuel); // Write to screen
                Debug.Log("TXFUEL SET TO: " + _txFuel);
                break;
            // Write validated ALT_TIME
            case FmcFunc.Set_ALTN_Time:
                string _ALTTIME = FMCScreenRenderer.Instance.GetKeypadText();
                _input.GetFMCReader().SetSubTextAndClear(_ALTTIME); // Write to screen
                Debug.Log("ALTTIME SET TO: " + _ALTTIME);
                break;
            // Write validated FINAL_TIME
            case FmcFunc.Set_FINAL_Time:
                string _FINALTIME = FMCScreenRenderer.Instance.GetKeypadText();
                _input.GetFMCReader().SetSubTextAndClear(_FINALTIME); // Write to screen
                Debug.Log("FINALTIME SET TO: " + _FINALTIME);
                break;
            // Write validated MIN_DEST_FOB
            case FmcFunc.Set_MIN_DEST_FOB:
                string _MINDESTFOB = FMCScreenRenderer.Instance.GetKeypadText();
                _input.GetFMCReader().SetSubTextAndClear(_MINDESTFOB); // Write to screen
                Debug.Log("MINDESTFOB SET TO: " + _MINDESTFOB);
                break;
            // Write validated V1
            case FmcFunc.Set_V1:
                string _V1 = FMCScreenRenderer.Instance.GetKeypadText();
                _input.GetFMCReader().SetSubTextAndClear(_V1); // Write to screen
                Debug.Log("V1 SET TO: " + _V1);
                break;
            // Write validated Vr
            case FmcFunc.Set_Vr:
                string _VR = FMCScreenRenderer.Instance.GetKeypadText();
                _input.GetFMCReader().SetSubTextAndClear(_VR); // Write to screen
                Debug.Log("VR SET TO: " + _VR);
                break;
            // Write validated V2
            case FmcFunc.Set_V2:
                string _V2 = FMCScreenRenderer.Instance.GetKeypadText();
                _input.GetFMCReader().SetSubTextAndClear(_V2); // Write to screen
                Debug.Log("V2 SET TO: " + _V2);
                break;
            // Write validated TA
            case FmcFunc.Set_TransitionAltitude:
                string _TA = FMCScreenRenderer.Instance.GetKeypadText();
                _input.GetFMCReader().SetSubTextAndClear(_TA); // Write to screen
                Debug.Log("TA SET TO: " + _TA);
                break;
            // Write validated FLAPS_THS
            case FmcFunc.Set_Flaps_THS:
                string _FLAPSTHS = FMCScreenRenderer.Instance.GetKeypadText();
                _input.GetFMCReader().SetSubTextAndClear(_FLAPSTHS); // Write to screen
                Debug.Log("FLAPSTHS SET TO: " + _FLAPSTHS);
                break;
            // Write validated FLEX_TEMP
            case FmcFunc.Set_FlexTemp:
                string _FLXTEMP = FMCScreenRenderer.Instance.GetKeypadText();
                _input.GetFMCReader().SetSubTextAndClear(_FLXTEMP); // Write to screen
                Debug.Log("FLXTEMP SET TO: " + _FLXTEMP);
                break;
            // Write validated EngOutACC
            case FmcFunc.Set_EngineOutACC:
                string _ENGOUTACC = FMCScreenRenderer.Instance.GetKeypadText();
                _input.GetFMCReader().SetSubTextAndClear(_ENGOUTACC); // Write to screen
                Debug.Log("ENGOUTACC SET TO: " + _ENGOUTACC);
                break;
            // Write validated Runway --validation--> [then] SID
            case FmcFunc.Set_Runway:
                // Nothing is written to screen here. On success,
                // FMCFlightplan.ApplyDepartureRunway stores the runway, clears the keypad and
                // fills the reader.
                string _RWY = FMCScreenRenderer.Instance.GetKeypadText();
                Debug.Log("Runway verification request sent for: " + _RWY);
                // The channel is passed into the settings so FMCFlightplan can route the result to
                // its runway handler.
                AirportsDB.Instance.VerifyData(new FMCQueryRequest(FMCFlightplan.instance, FMCQuerySettings.GetDepRunwayVerifySettings(_fmcChnl), _RWY));
                break;
            // Write validated DEPRWY
            case FmcFunc.Set_DEP_SID:
                string _PROC = FMCScreenRenderer.Instance.GetKeypadText();
                _input.GetFMCReader().SetSubTextAndClear(_PROC); // Write to screen
                Debug.Log("DEP_RWY SET TO: " + _PROC);
                break;
            // Write validated SID_TRANS
            case FmcFunc.Set_DEP_SID_TRANS:
                string _SID_TRANS = FMCScreenRenderer.Instance.GetKeypadText();
                _input.GetFMCReader().SetSubTextAndClear(_SID_TRANS); // Write to screen
                Debug.Log("SID_TRANS SET TO: " + _SID_TRANS);
                break;
        }
    }

    // Implement IFMCQuerier methods.
    public void OnFMCDataInputQuerySuccess(FMCQueryResult result)
    {

    }

    /// <summary>
    /// Returns false without querying when the text fails the airport pattern. True only means a
    /// request was sent, not that the airport exists.
    /// </summary>
    public bool SetAirport(string ICAO, FMCFlightplan.AirportDesignation _desig)
    {
        if (Regex.Match(ICAO, FMCRegex._airportRegex).Success)
            {
            // Identify airport channel.
            FMCLRButton.FmcFunc _channel = FmcFunc.None;
            // A designation outside these three leaves the channel as None.
            switch (_desig)
            {
                case FMCFlightplan.AirportDesignation.Departure:
                    _channel = FmcFunc.Set_DepartureAirport;
                    break;
                case FMCFlightplan.AirportDesignation.Arrival:
                    _channel = FmcFunc.Set_ArrivalAirport;
                    break;
                case FMCFlightplan.AirportDesignation.Alternate:
                    _channel = FmcFunc.Set_AlternateAirport;
                    break;
            }
            // Form tailored airport query settings.
            FMCQuerySettings _querySet = FMCQuerySettings.GetAirportsInputSettings();
            // The channel is overridden so the result records which airport slot it was requested
            // for.
            _querySet.channel = _channel;
            // Send query.
            AirportsDB.Instance.VerifyData(
              new FMCQueryRequest(this, _querySet, ICAO));
            return true;
        }
        return false;
    }

    /// <summary>
    /// Sends a request to set the FP airports.
    /// </summary>
    public void SetAirports(string depICAO, string arrICAO, string altICAO = null)
    {
        // With no alternate, only two strings are queried, so no empty alternate goes to the
        // database.
        if (altICAO == null)
        {
            AirportsDB.Instance.VerifyData(
                new FMCQueryRequest(this, FMCQuerySettings.GetAirportsInputSettings(), depICAO, arrICAO));
        }else
            AirportsDB.Instance.VerifyData(
               new FMCQueryRequest(this, FMCQuerySettings.GetAirportsInputSettings(), depICAO, arrICAO, altICAO));
    }
}
