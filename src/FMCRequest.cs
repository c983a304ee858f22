using System;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// Base of all FMC data requests; each constructed request is added to a session-wide static list.
/// </summary>
public class FMCRequest
{
    /// <summary>
    /// The querier that initialized the request.
    /// </summary>
    public IFMCQuerier caller = null;
    public FMCQuerySettings settings;
    
    /// <summary>
    /// FMCQueryRequest replaces this with the codes passed to it.
    /// </summary>
    public string[] queriedStrings = new string[] {""};
    /// <summary>
    /// Local wall-clock time, unlike FMCQueryResult._queryTime, which is Unity Time.time in
    /// seconds.
    /// </summary>
    public DateTime _queryTime = DateTime.Now;
    public FMCRequest(IFMCQuerier _CALLER, FMCQuerySettings _settings) 
    {
        _queryTime = DateTime.Now;
        caller = _CALLER;
        this.settings = _settings;
        // The list keeps every request and its caller referenced, so it grows by one entry per
        // query.
        FMCRequestsCreated.Add(this);

    }

    /// <summary>
    /// Holds all the FMC requests that were created in this session.
    /// </summary>
    public static List<FMCRequest> FMCRequestsCreated = new List<FMCRequest>();

}
/// <summary>
/// FMC page request sent by a querier, typically a FMC page to the navigation system.
/// </summary>
public sealed class FMCQueryRequest : FMCRequest
{
    /// <summary>
    /// Initialize an FMC data request. Typically this class is used by a querier in conjuction with 
    /// the desired query procedure purpose to initiate a search request through the helper singeltons.
    /// </summary>
    /// <param name="_CALLER">The querier that wants to receive feedback
    /// about the stream/channel.</param>
    /// <param name="_settings">The channel, query mode and query type of the request.</param>
    /// <param name="_codes">The codes to search for.</param>
    public FMCQueryRequest(IFMCQuerier _CALLER, FMCQuerySettings _settings, params string[] _codes)
        : base(_CALLER, _settings) {  queriedStrings = _codes; }
}
/// <summary>
/// The settings needed to establish an FMC data request: the channel the request belongs to
/// (ex: Departure/Destnation), the query mode and the query type.
/// </summary>
public sealed class FMCQuerySettings
{
    /// <summary>
    /// For runway queries, AirportsDB switches on this channel; Set_Runway matches against the
    /// departure airport.
    /// </summary>
    public FMCLRButton.FmcFunc channel;
    public QueryMode queryMode;
    public QueryType _queryType;

    public enum QueryMode
    {
        None = 0,
        /// <summary>
        /// Used by an FMC Querier (self) to check if a data returned (known from another querier action) is valid.
        /// </summary>
        Verification = 1,
        /// <summary>
        /// For most FMC windows that inputs into fields. Checks if the inputted data is valid.
        /// </summary>
        Input = 2
    }
    /// <summary>
    /// Undefined (0) is the value of an unset field of this type.
    /// </summary>
    public enum QueryType
    {
        Undefined = 0,
        Airport = 1,
        RWY = 2,
    }
    public FMCQuerySettings(FMCLRButton.FmcFunc ch, QueryMode mode, QueryType _type)
    {
        channel = ch;
        queryMode = mode;
        _queryType = _type;
    }
    #region Configurations
    /// <summary>
    /// Input mode for the two-code DEP/ARR entry.
    /// </summary>
    public static FMCQuerySettings GetAirportsInputSettings() => new(FMCLRButton.FmcFunc.Set_Departure_Arrival, QueryMode.Input, QueryType.Airport);
    public static FMCQuerySettings GetAirportsVerifySettings(FMCLRButton.FmcFunc defaultCh = FMCLRButton.FmcFunc.Set_Departure_Arrival) => new(defaultCh, QueryMode.Verification, QueryType.Airport);
    public static FMCQuerySettings GetDepRunwayVerifySettings(FMCLRButton.FmcFunc defaultCh = FMCLRButton.FmcFunc.Set_Runway) => new(defaultCh, QueryMode.Verification, QueryType.RWY);
    #endregion
}
/// <summary>
/// The FMC query result that informs the NavCtr on the outcome of a search through
/// the FMC activity.
/// </summary>
public sealed class FMCQueryResult
{
    public FMCQueryResultEnum result;

    /// <summary>
    /// The request data sent by the querier.
    /// </summary>
    public FMCQueryRequest _requestForThisResult;
    public IFMCQuerier caller;

    /// <summary>
    /// Seconds since startup from Time.time; not comparable with FMCRequest._queryTime.
    /// </summary>
    public float _queryTime;

    public enum FMCQueryResultEnum
    {
        Undefined = 0,
        /// <summary>
        /// Inputted string has been processed date was found.
        /// </summary>
        Success = 1,
        /// <summary>
        /// Inputted strings were proccessed and no data was found.
        /// </summary>
        Fail = 2,
        /// <summary>
        /// The query was interrupted.
        /// </summary>
        Interrupted = 3,
    }
    /// <summary>
    /// The included JS data found with the matching criteria; empty if none was attached.
    /// </summary>
    public FMCDataJS[] _JSdataset = new FMCDataJS[0];

    /// <summary>
    /// Time.time may only be read on Unity's main thread, so results must be built there.
    /// </summary>
    public FMCQueryResult(FMCQueryRequest req, FMCQueryResultEnum rez)
    {
        result = rez;
        _requestForThisResult = req;
        _queryTime = Time.time;
    }
    /// <summary>
    /// Builds a result package for the FMC with the query data and parsed dataset.
    /// </summary>
    /// <param name="req">The original request that initialized the query.</param>
    /// <param name="rez">The result of the query.</param>
    /// <param name="_DATA">The datasets found by the query.</param>
    public FMCQueryResult(FMCQueryRequest req, FMCQueryResultEnum rez, FMCDataJS[] _DATA) : this(req, rez)
    {
        // The array is stored by reference, so later changes to it show here.
        _JSdataset = _DATA;
    }

}
