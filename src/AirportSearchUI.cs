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
    AirportJSON _Q;
    bool updateReady = false;
    protected override void Awake()
    {
        base.Awake();

    }
    protected override void Start()
    {
        base.Start();
        AirportsDB.OnSearchedAirportFound += OnAirportQueryFind;
    }
    protected override void Update()
    {
        if (updateReady) UpdateAirport();

        if (initializedBySearch)
        {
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
        passiveButton = false;
        base.PerformClick();

        AirportsDB.Instance.VerifyData
            (new(this, FMCQuerySettings.GetAirportsVerifySettings(), new string[] { airportCodeTextField.text }));
   }
    protected virtual void UpdateAirport()
    {
        _airportName_ICAO_IATA_Size.text =
            (_Q.name) +
            " \t [" + _Q.ident + "/" + _Q.iata_code + "] ";
        _airportElev_Lat_Long.text =
            (_Q.elevation_ft) +
            "ft. \t Lat/Long: (" + _Q.latitude_deg + "," + _Q.longitude_deg + ").";
        _airportCont_Country_Region.text =
            (_Q.continent) +
            " \t " + _Q.iso_country + " \t " + _Q.iso_region;
        updateReady = false;
    }

    public void OnFMCDataInputQuerySuccess(FMCQueryResult result)
    {
    }

    #region Airport Automatic Search  Protocol

    protected virtual void OnAirportQueryFind(AirportJSON apt)
    {
        _Q = apt;
        updateReady = true;
        initializedBySearch = true;
    }
    protected virtual void OnAirportQueryFailure(string[] icaos)
    {
        Debug.Log("Search failed.");
    }
    #endregion
}
