/*
 * Shows the splash screen until AirportsDB reports that both airports and runways are cached, then
 * swaps to the main FMC canvas. Each caching callback sets its own flag, and CheckCachingComplete
 * raises the static run flag only when both flags are set. Update copies the static loading string
 * to the label. Once the run flag is up, SkipLaunchScreen switches canvases, marks the FMC ready,
 * clears the flag and disables this component so Update stops.
 */
using System;
using TMPro;
using UnityEngine;

public class FMCStarter : MonoBehaviour
{
    private static bool THREADFLAG_runFMC = false;
    private static bool _fmcReady = false;
    private static string _loadingString = "Awaiting Launch...";
    private bool _airportscached = false;
    private bool _runwaysCached = false;
    [SerializeField] private Canvas splashCanvas;
    [SerializeField] private Canvas mainFMCCanvas;
    [SerializeField] private TextMeshProUGUI loadingText;

    public static bool GetFMCReady() { return _fmcReady; }
    public static void SetLoadingString(string t) { _loadingString = t; }
    public static event System.Action OnFMCLaunchStart;
    private void Start()
    {
        AirportsDB.OnAirportCachingComplete += OnAirportsCached;
        AirportsDB.OnRunwaysCachingComplete += OnRunwaysCached;
        loadingText.text = "Loading...";
    }

    private void Update()
    {
        loadingText.text = _loadingString;
        // The flag is passed by ref so it is cleared in place and the switch happens once.
        SkipLaunchScreen(ref THREADFLAG_runFMC);
    }
    private void OnDestroy()
    {
        AirportsDB.OnAirportCachingComplete -= OnAirportsCached;
        AirportsDB.OnRunwaysCachingComplete -= OnRunwaysCached;
    }
    protected virtual void OnAirportsCached(AirportJSON[] a)
    {
        _airportscached = true;
        CheckCachingComplete();
        _loadingString = "Caching Runways...";
    }
    protected virtual void OnRunwaysCached(RunwayJS[] a)
    {
        _runwaysCached = true;
        CheckCachingComplete();
        _loadingString = "Caching Airports...";
    }

    protected virtual void CheckCachingComplete()
    {
        if (_airportscached && _runwaysCached) THREADFLAG_runFMC = true;
    }

    protected virtual void SkipLaunchScreen(ref bool x)
    {
        if (x)
        {
            loadingText.text = "Launching FMC...";
            splashCanvas.enabled = false;
            mainFMCCanvas.enabled = true;
            _fmcReady = true;
            x = false;
            enabled = false;
        }
    }

    public static void StartFMCLaunchSequence()
    {
        _loadingString = "Launching AMFMC...";
        // Only raises the event; the switch to the main canvas still waits for both caching
        // callbacks.
        OnFMCLaunchStart?.Invoke();
    }
}
