/*
 * A button that looks up the airport code typed into its text field and shows the match. Clicking
 * sends a verification request to AirportsDB. AirportsDB's static found-event then calls
 * OnAirportQueryFind, which stores the airport and raises flags. On the next frame Update reads
 * those flags, fills the three text lines and slides the page upward. The subscription is added in
 * Start and removed in OnDestroy, so it lives as long as the object.
 */
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UIElements;

public class AirportSearchUI : UIButton, IFMCFunctional, IFMCQuerier
{
    [SerializeField] private float windowLerpSpeed = 10f;
    [SerializeField]
    RectTransform pageRect;
    Vector3 GetAnchPos()
    {
        return pageRect.anchoredPosition;
    }
    bool initializedBySearch = false;
    AirportJSON queriedAirport;
    bool updateReady = false;
    protected override void Awake()
    {
        base.Awake();

    }
    protected override void Start()
    {
        base.Start();
        // The event is static, so this panel reacts to every airport found by any search, not only
        // to searches started by its own click.
        AirportsDB.OnSearchedAirportFound += OnAirportQueryFind;
    }
    protected override void Update()
    {
        // UpdateAirport clears updateReady, so each found airport is written to the labels once
        // rather than every frame.
        if (updateReady) UpdateAirport();

        if (initializedBySearch)
        {
            // Once any search has succeeded, the page keeps easing toward y = Screen.height on
            // every frame. With speed 10 at 60 fps, the factor is 10/60, so each frame covers
            // about a sixth of the remaining gap.
            pageRect.anchoredPosition =
                Vector3.Lerp(GetAnchPos(), new Vector3(0, Screen.height, 0), windowLerpSpeed * Time.deltaTime);
        }
    }
    protected override void OnDestroy()
    {
        base.OnDestroy();
        AirportsDB.OnSearchedAirportFound -= OnAirportQueryFind;
    }
    [SerializeField] private TextMeshProUGUI airportCodeTextField;
    [SerializeField] private TextMeshProUGUI _airportName_ICAO_IATA_Size;
    [SerializeField] private TextMeshProUGUI _airportElev_Lat_Long;
    [SerializeField] private TextMeshProUGUI _airportCont_Country_Region;
   
    public override void PerformClick()
    {
        // Forcing passiveButton off lets the base click log run even if the button was marked
        // passive in the Inspector.
        passiveButton = false;
        base.PerformClick();

        AirportsDB.Instance.VerifyData
            (new(this, FMCQuerySettings.GetAirportsVerifySettings(), new string[] { airportCodeTextField.text }));
   }
    protected virtual void UpdateAirport()
    {
        // Produces, for example, "Name \t [IDENT/IATA] "; an empty iata_code leaves "[IDENT/]".
        _airportName_ICAO_IATA_Size.text =
            (queriedAirport.name) +
            " \t [" + queriedAirport.ident + "/" + queriedAirport.iata_code + "] ";
        _airportElev_Lat_Long.text =
            (queriedAirport.elevation_ft) +
            "ft. \t Lat/Long: (" + queriedAirport.latitude_deg + "," + queriedAirport.longitude_deg + ").";
        _airportCont_Country_Region.text =
            (queriedAirport.continent) +
            " \t " + queriedAirport.iso_country + " \t " + queriedAirport.iso_region;
        updateReady = false;
    }

    public void OnFMCDataInputQuerySuccess(FMCQueryResult result)
    {
    }

    #region Airport Automatic Search  Protocol

    /// <summary>
    /// Only the newest airport is kept. If several are found before the next frame, only the last
    /// one reaches the labels.
    /// </summary>
    protected virtual void OnAirportQueryFind(AirportJSON apt)
    {
        queriedAirport = apt;
        updateReady = true;
        initializedBySearch = true;
    }
    protected virtual void OnAirportQueryFailure(string[] icaos)
    {
        Debug.Log("Search failed.");
    }
    #endregion
}
