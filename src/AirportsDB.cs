/*
 * Loads world airport and runway lists from JSON files under StreamingAssets and answers code
 * lookups against them. FMCStarter's launch event triggers InitializeFMCData, which builds the
 * loader threads and starts both. Each loader parses its file, replaces the static list and raises
 * a caching-complete event. VerifyData routes a request by query type: if the matching list is
 * filled it runs RunDataQuery at once, otherwise it only starts a loader that has not yet started.
 * RunDataQuery searches past hits first, then the full list, and reports through static success,
 * failure and found events.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using UnityEngine;

public class AirportsDB : MonoBehaviour, IFMCQuerier
{
    /// <summary>
    /// Set in Awake, so it points at the last AirportsDB to wake; AirportSearchUI reaches the
    /// database through this field.
    /// </summary>
    public static AirportsDB Instance;
    /// <summary>
    /// These events are static, so listeners subscribe without an instance reference. The two
    /// caching-complete events are raised inside ParseAndCacheFMCData, which runs on the loader
    /// threads.
    /// </summary>
    public static event Action<FMCQueryResult> OnFMCQuerySuccess;
    public static event Action<FMCQueryRequest> OnFMCQueryFailure;
    public static event Action<AirportJSON[]> OnAirportCachingComplete;
    public static event Action<RunwayJS[]> OnRunwaysCachingComplete;
    public static event Action<AirportJSON> OnSearchedAirportFound;

    [SerializeField] GameObject template;
    [SerializeField] string jsonPath = "";
    /// <summary>
    /// Replaced wholesale by the airport loader. A Count of zero means nothing is cached yet or the
    /// file could not be read, and VerifyData then starts the loader instead of searching.
    /// </summary>
    private static List<AirportJSON> _worldAirports = new List<AirportJSON>();
    private static List<RunwayJS> _worldRunways = new List<RunwayJS>();
    /// <summary>
    /// Airports matched by earlier searches. The list is searched ahead of the world list and
    /// appended to on every match, duplicates included, so a code searched again is met early in
    /// the scan.
    /// </summary>
    private static List<AirportJSON> _airportsSearchHistory = new List<AirportJSON>();
    private static List<RunwayJS> _RWYSearchHistory = new List<RunwayJS>();
    /// <summary>
    /// Holds the most recent complete airport success result, the same one passed to
    /// OnFMCQuerySuccess.
    /// </summary>
    private static FMCQueryResult queryResultMultiThreadCache = null;
    private static AirportJSON[] _lastQueriedAirports = null;
    private static RunwayJS[] _lastQueriedRunways = null;

    /// <summary>
    /// These names also act as the switch key in ParseAndCacheFMCData, so the root folder passed
    /// there must equal one of them exactly.
    /// </summary>
    [SerializeField] private readonly string airportsJSFolderName = "Airports";
    [SerializeField] private readonly string runwaysJSFolderName = "Runways";

    public string ReadFMCDataJson(string rootFolderName, string jsonFileName)
    {
        // Builds, for example, StreamingAssets/Airports/World_airports.json. It returns null and
        // logs the reason when the file is missing or reading throws.
        string jsonPath = Path.Combine
            (Application.streamingAssetsPath, rootFolderName + "/" + jsonFileName);

        if (!File.Exists(jsonPath))
        {
            Debug.LogError("JSON file not found in StreamingAssets: " + jsonPath);
            return null;
        }

        try
        {
            return File.ReadAllText(jsonPath);
        }
        catch (System.Exception ex)
        {
            Debug.LogError($"Error reading JSON file: {ex.Message}");
            return null;
        }
    }
    void ParseAndCacheFMCData(string jsonRootFolderName, string jsonFileName)
    {
        string data = ReadFMCDataJson(jsonRootFolderName, jsonFileName);
        // A missing or unreadable file leaves the cached list as it was, and no caching-complete
        // event fires.
        if (data == null) return;
        JObject jsonObj = JObject.Parse(data);
        if (jsonRootFolderName == airportsJSFolderName)
        {
            // The file's top-level object must have an airports property holding the array that
            // maps onto AirportsJSWrapper.airports.
            AirportsJSWrapper airportsListJS = jsonObj.ToObject<AirportsJSWrapper>();
            if (airportsListJS != null)
            {
                // The whole list is replaced. The event receives a ToArray copy, so listeners that
                // change the array do not alter the cache.
                _worldAirports = airportsListJS.airports;
                OnAirportCachingComplete?.Invoke(airportsListJS.airports.ToArray());
                Debug.Log("Cached " + _worldAirports.Count + " airports from world list.");
            }
        }
        else if (jsonRootFolderName == runwaysJSFolderName)
        {
            RunwaysJSWrapper runwaysListJS = jsonObj.ToObject<RunwaysJSWrapper>();
            if (runwaysListJS != null)
            {
                _worldRunways = runwaysListJS.Runways;
                OnRunwaysCachingComplete?.Invoke(runwaysListJS.Runways.ToArray());
                Debug.Log("Cached " + _worldRunways.Count + " runways from world runways list.");
                Debug.Log("Example rwy: " + _worldRunways[0].he_ident + " at airport: " + _worldRunways[0].airport_ident);
            }
        }
    }

    /// <summary>
    /// Created in InitializeFMCData. A .NET Thread can be started only once, which is why
    /// VerifyData starts a loader only while its state is still Unstarted.
    /// </summary>
    public static Thread _airportCachingThread;
    public static Thread _runwaysCachingThread;
    public static Thread _airportSearchThread;

    #region Input texts from FMC and launcher
    /// <summary>
    /// The last codes handed to VerifyData. The search thread's lambda reads this static field when
    /// that thread runs, not when the lambda is created.
    /// </summary>
    private static string[] _queriedStrings;
   /// <summary>
   /// Starts the FMC runtime communication with the world airport databse.
   /// </summary>
    void InitializeFMCData()
    {
        Debug.Log("Starting airport/runway caching sequences...");
        // The lambdas only capture folder and file names; no file is read until Start is called on
        // each thread.
        _airportCachingThread = new Thread(() => ParseAndCacheFMCData(airportsJSFolderName, "World_airports.json"));
        _runwaysCachingThread = new Thread(() => ParseAndCacheFMCData(runwaysJSFolderName, "Runways.json"));
        _airportSearchThread = new Thread(() => RunDataQuery(null, _queriedStrings));
        // Removing before adding keeps a single subscription even if the launch event fires more
        // than once.
        OnAirportCachingComplete -= selfListenerTest;
        OnAirportCachingComplete += selfListenerTest;
        // Starts both loaders immediately, so the two lists begin loading in the background as
        // soon as the launch event fires.
        CacheWorldData();
    }

    private void Awake()
    {
        Instance = this;
    }
    protected virtual void selfListenerTest(AirportJSON[] _airports)
    {
    }
    void Start()
    {
        // Caching waits for FMCStarter's launch event rather than starting in Start.
        FMCStarter.OnFMCLaunchStart += InitializeFMCData;
    }

    private void OnDestroy()
    {
        FMCStarter.OnFMCLaunchStart -= InitializeFMCData;
        OnAirportCachingComplete -= selfListenerTest;
    }
    // Update is called once per frame
    void Update()
    {


    }

    /// <summary>
    /// Initiate a user-queve for searching airport/runway for future user requests,
    /// Currently supported: Airports and Runways.
    /// </summary>
    /// <param name="request">The FMC Query request that hold
    /// all the information needed to initite an airport/runway search.</param>
    public void VerifyData(FMCQueryRequest request)
    {
        // Only the Airport and RWY types are handled; any other type, such as Undefined, does
        // nothing.
        if (request.settings._queryType == FMCQuerySettings.QueryType.Airport)
        {
            // Example: a request for "OEJN" while _worldAirports is empty only starts the loader
            // and logs. The caller gets neither a success nor a failure event and must ask again
            // once caching completes.
            if (_worldAirports.Count > 0)
            {
                _queriedStrings = request.queriedStrings;
                FMCStarter.SetLoadingString("Caching Airports...");
                RunDataQuery(request, _queriedStrings);
            }
            else
            {
                // If InitializeFMCData has not built the threads yet, the null-conditional yields
                // null, the comparison is false, and nothing starts.
                if (_airportCachingThread?.ThreadState == ThreadState.Unstarted)
                {
                    _airportCachingThread?.Start();
                }
                Debug.Log("Please wait for the airports caching process to finish before searching.");
            }
            return;
        }
        else if (request.settings._queryType == FMCQuerySettings.QueryType.RWY)
        {
            if (_worldRunways.Count > 0)
            {
                _queriedStrings = request.queriedStrings;
                FMCStarter.SetLoadingString("Caching Runways...");
                RunDataQuery(request, _queriedStrings);
            }
            else
            {
                if (_runwaysCachingThread?.ThreadState == ThreadState.Unstarted)
                {
                    _runwaysCachingThread?.Start();
                }
                Debug.Log("Please wait for the runways caching process to finish before searching.");
            }
        }
    }
    /// <summary>
    /// Parses the query request data and queries based on the query type property value.
    /// </summary>
    /// <param name="request">The FMC Query request containing the query type and
    /// params for the subsequent search.(Query type, FMCLRbutton channel, Query Mode)</param>
    private void RunDataQuery(FMCQueryRequest request, params string[] _strings)
    {
        // Clean and covert imput data to caps for databse comparison.
        for (int i = 0; i <= _strings.Length - 1; i++)
        {
            // Each code is cleaned and upper-cased in place, so the request's own queriedStrings
            // array is changed. The comparison below is exact, so input such as "kjfk" must become
            // "KJFK" to match.
            _strings[i] = StringCleanUtility.CleanString(_strings[i]);
            _strings[i] = _strings[i]?.ToUpper();
        }


        // request must not be null here, since its settings choose the branch.
        FMCQuerySettings.QueryType queryType = request.settings._queryType;

        switch (queryType)
        {
            case FMCQuerySettings.QueryType.Airport:
                {
                    bool searchComplete = false;
                    // One flag per input code, so each code contributes at most one result even
                    // when both the history and the world list hold that airport.
                    bool[] codeFound = new bool[_strings.Length];
                    List<AirportJSON> searchResults = new();

                    List<AirportJSON> combinedDataset = new();
                    // History comes first, so a previously found airport matches before the scan
                    // reaches the large world list.
                    combinedDataset.AddRange(_airportsSearchHistory);
                    combinedDataset.AddRange(_worldAirports);

                    for (int i = 0; i <= combinedDataset.Count - 1; i++)
                    {
                        if (searchComplete) break;
                        if (combinedDataset[i] != null)
                        {
                            string currentIcao = combinedDataset[i].ident;
                            for (int x = 0; x <= _strings.Length - 1; x++)
                            {
                                //Ensure matching is possible by checking if first lettes match.
                                if (string.IsNullOrEmpty(_strings[x]) == false && currentIcao[0] == _strings[x][0])
                                {
                                    Debug.Log(
                                      string.Format("Querying airport #{0}/'{1}' (Length: {2})" +
                                      " for [{3}] (Length: {4}) in world list...", i, currentIcao,
                                      currentIcao.Length, _strings[x], _strings[x].Length));

                                    string datasetStringComp = _strings[x];
                                    // Ordinal, case-sensitive equality. The first-letter test
                                    // above only spares the log and the full compare for entries
                                    // that cannot match.
                                    bool match = currentIcao == datasetStringComp;

                                    if (match && !codeFound[x])
                                    {
                                        codeFound[x] = true;
                                        searchResults.Add(combinedDataset[i]);
                                        _airportsSearchHistory.Add(combinedDataset[i]);
                                        // Completion needs one result per input code. For
                                        // {"KJFK","EGLL"} the flag is set only after both are
                                        // found, while OnSearchedAirportFound fires for each
                                        // airport as soon as it is found.
                                        if (searchResults.Count == _strings.Length) searchComplete = true;
                                        OnSearchedAirportFound?.Invoke(combinedDataset[i]);
                                        Debug.Log("Found " + datasetStringComp + " in world airports.");
                                        if (searchResults.Count == _strings.Length)
                                        {
                                            searchComplete = true;
                                            Debug.Log(
                                            string.Format("Fetch complete for {0} airports.", _strings.Length));
                                            _lastQueriedAirports = searchResults.ToArray();
                                            // The hook runs before the success event. The result
                                            // array lists airports in the order the combined scan
                                            // met them, not in input order.
                                            AnnounceSearchComplete(request);
                                            FMCQueryResult res = new(request, FMCQueryResult.FMCQueryResultEnum.Success, _lastQueriedAirports);
                                            OnFMCQuerySuccess?.Invoke(res);
                                            Debug.Log("Announcing: OnAirportSearchSuccess event.");
                                            queryResultMultiThreadCache = res;
                                        }
                                    }
                                }
                                else continue;
                            }
                        }
                    }

                    // Any unfound code, including one that is null or empty after cleaning, makes
                    // the whole query a failure, even though the found airports were already
                    // announced one by one.
                    if (searchComplete == false)
                    {
                        OnFMCQueryFailure?.Invoke(request);
                        Debug.Log("Announcing: OnAirportSearchFailure event.");
                    }
                    return;
                }
            case FMCQuerySettings.QueryType.RWY:
                {
                    // Runway matches are kept only when they belong to the flight plan's departure
                    // airport, read from GlobalFlightData.
                    FlightplanProfile flightplanProfile = GlobalFlightData.Instance._flightplanProfile;

                    List<RunwayJS> combinedDataset = new();
                    combinedDataset.AddRange(_RWYSearchHistory);
                    combinedDataset.AddRange(_worldRunways);
                    List<RunwayJS> searchResults = new();

                    bool searchComplete = false;

                    for (int i = 0; i <= combinedDataset.Count - 1; i++)
                    {

                        if (searchComplete) break;
                        if (combinedDataset[i] != null)
                        {
                            string currentIdent = combinedDataset[i].he_ident;

                            for (int x = 0; x <= _strings.Length - 1; x++)
                            {
                                if (string.IsNullOrEmpty(currentIdent) == false && string.IsNullOrEmpty(_strings[x]) == false
                                    && currentIdent[0] == _strings[x][0])
                                {
                                    Debug.Log(
                                   string.Format("Querying runway #{0}/'{1}' (Length: {2})" +
                                   " for [{3}] (Length: {4}) in world RWY list...", i, currentIdent,
                                   currentIdent.Length, _strings[x], _strings[x].Length));

                                    string datasetStringComp = _strings[x];
                                    bool match = currentIdent == datasetStringComp;

                                    // Every ident match is appended to the runway history before
                                    // the channel is checked, so the history also gains runways
                                    // belonging to other airports.
                                    if (match)
                                    {
                                        _RWYSearchHistory.Add(combinedDataset[i]);

                                        switch (request.settings.channel)
                                        {
                                            // Only Set_Runway can complete a search. For the other
                                            // three channels a match is only recorded in history,
                                            // and the query ends with the failure event.
                                            case FMCLRButton.FmcFunc.Set_Runway:
                                                //=== Dep RWY Stuff ===
                                                {
                                                    // Example: with departure airport "KJFK", a matching
                                                    // "04L" of another airport is skipped and the scan
                                                    // moves on.
                                                    if (combinedDataset[i].airport_ident == flightplanProfile._departureAirport)
                                                    {
                                                        searchResults.Add(combinedDataset[i]);
                                                        OnFMCQuerySuccess?.Invoke(new(request, FMCQueryResult.FMCQueryResultEnum.Success, searchResults.ToArray()));
                                                        Debug.Log("Found " + datasetStringComp + " for " + flightplanProfile._departureAirport + " in world runways.");
                                                        // The first runway matching the departure airport
                                                        // ends the search, so a single runway is returned
                                                        // even when several codes are given.
                                                        searchComplete = true;
                                                    }
                                                    else continue;
                                                    break;
                                                }
                                            case FMCLRButton.FmcFunc.Set_ArrivalRunway:
                                                break;
                                            case FMCLRButton.FmcFunc.Set_Alternate_DepRWY:
                                                break;
                                            case FMCLRButton.FmcFunc.Set_Alternate_ArrRWY:
                                                break;
                                        }


                                    }
                                    else continue;

                                }
                                else continue;
                            }
                            if (searchComplete) break;
                        }
                    }

                    if (searchComplete == false)
                    {
                        OnFMCQueryFailure?.Invoke(request);
                        Debug.Log("Announcing: OnAirportSearchFailure event.");
                    }
                    break;
                }
        }
    }
    /// <summary>
    /// An empty hook called just before the airport success event; subclasses can override it.
    /// </summary>
    protected virtual void AnnounceSearchComplete(FMCQueryRequest request) { }
    #endregion

    #region Exposed Features
    /// <summary>
    /// Initiate a database caching sequence for both airports and runways.
    /// </summary>
    public void CacheWorldData()
    {
        // Calls Start directly. A thread that has already started throws if started again, so this
        // relies on InitializeFMCData having just built fresh threads.
        _airportCachingThread.Start();
        _runwaysCachingThread.Start();
    }
    /// <summary>
    /// Initiate an input-from-user request for 2 ICAO codes form the FMC.
    /// Typicall used for incoming DEP/ARR data from the FMC.
    /// </summary>
    public void AttemptInputDepArr(string ICAO_1, string ICAO_2)
    {
        // Uses Input-mode airport settings on the Set_Departure_Arrival channel; the query
        // succeeds only when both codes are found.
        FMCQueryRequest request = new(this, FMCQuerySettings.GetAirportsInputSettings(), new string[] { ICAO_1, ICAO_2 });
        VerifyData(request);

    }
    #endregion

    #region Query Protocol
    public void OnFMCDataInputQuerySuccess(FMCQueryResult result)
    {
    }
    #endregion
}

/// <summary>
/// Deserialization target for the airports file. The list starts empty, so a file with no airports
/// property yields zero airports.
/// </summary>
public sealed class AirportsJSWrapper
{
    public List<AirportJSON> airports = new List<AirportJSON>();

}
