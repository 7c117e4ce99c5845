/*
 * Declares the data types that Newtonsoft.Json writes to and reads from JSON-RPC 2.0 messages. For
 * each call, a request envelope (jsonrpc, method, an optional params object and id) is paired with
 * a response envelope whose typed result holds the decoded reply. The parameter classes carry each
 * call's arguments as the params object. The exception classes mirror a JSON-RPC error body, so a
 * failed reply can be read into APINGExceptionResponse and its nested detail objects. Every type
 * here only holds auto-properties and has no behaviour of its own.
 */
using BetfairNG;
using System;
using System.Collections.Generic;

namespace BetfairNGHorses
{
    #region Request Classes

    /// <summary>
    /// Request envelope for the subscription-activation call. The lowercase property names are kept
    /// so that Newtonsoft writes them unchanged as the wire keys.
    /// </summary>
    public class ActivateApplicationSubscriptionRequest
    {
        /// <summary>
        /// Protocol version string. JSON-RPC 2.0 expects "2.0" here, and nothing in this class sets
        /// it, so the caller must fill it on every request object.
        /// </summary>
        public string jsonrpc { get; set; }
        /// <summary>
        /// Name of the remote operation. Nothing here checks that this string agrees with the type
        /// of Params, so the caller must keep the method name and the params shape matched.
        /// </summary>
        public string method { get; set; }
        /// <summary>
        /// The attribute maps the C# property Params to the JSON key "params". This is needed
        /// because params is a reserved word and cannot be a plain identifier. The same attribute
        /// repeats on every request class below.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("params")]
        public ActivateApplicationSubscriptionParams Params { get; set; }
        /// <summary>
        /// Request id. Under JSON-RPC 2.0 the reply carries the same id, which lets a response
        /// object's id be matched back to this request.
        /// </summary>
        public int id { get; set; }
    }

    /// <summary>
    /// Has no Params member, so the serialized body holds only jsonrpc, method and id, for a call
    /// that takes no arguments.
    /// </summary>
    public class GetAccountDetailsRequest
    {
        public string jsonrpc { get; set; }
        public string method { get; set; }
        public int id { get; set; }
    }

    public class GetAccountFundsRequest
    {
        public string jsonrpc { get; set; }
        public string method { get; set; }
        [Newtonsoft.Json.JsonProperty("params")]
        public AccountFundsParams Params { get; set; }
        public int id { get; set; }
    }

    /// <summary>
    /// Same argument-free envelope shape as GetAccountDetailsRequest.
    /// </summary>
    public class GetClientIDRequest
    {
        public string jsonrpc { get; set; }
        public string method { get; set; }
        public int id { get; set; }
    }

    public class ListCompetitionsRequest
    {
        public string jsonrpc { get; set; }
        public string method { get; set; }
        [Newtonsoft.Json.JsonProperty("params")]
        public ListCompetitionsParams Params { get; set; }
        public int id { get; set; }
    }

    public class ListCountriesRequest
    {
        public string jsonrpc { get; set; }
        public string method { get; set; }
        [Newtonsoft.Json.JsonProperty("params")]
        public ListCountriesParams Params { get; set; }
        public int id { get; set; }
    }

    public class ListClearedOrdersRequest
    {
        public string jsonrpc { get; set; }
        public string method { get; set; }
        [Newtonsoft.Json.JsonProperty("params")]
        public ListClearedOrdersParams Params { get; set; }
        public int id { get; set; }
    }

    public class ListCurrentOrdersRequest
    {
        public string jsonrpc { get; set; }
        public string method { get; set; }
        [Newtonsoft.Json.JsonProperty("params")]
        public ListCurrentOrdersParams Params { get; set; }
        public int id { get; set; }
    }

    public class ListEventsRequest
    {
        public string jsonrpc { get; set; }
        public string method { get; set; }
        [Newtonsoft.Json.JsonProperty("params")]
        public ListEventsParams Params { get; set; }
        public int id { get; set; }
    }

    public class ListEventTypesRequest
    {
        public string jsonrpc { get; set; }
        public string method { get; set; }
        [Newtonsoft.Json.JsonProperty("params")]
        public ListEventTypesParams Params { get; set; }
        public int id { get; set; }
    }

    public class ListMarketBookRequest
    {
        public string jsonrpc { get; set; }
        public string method { get; set; }
        [Newtonsoft.Json.JsonProperty("params")]
        public ListMarketBookParams Params { get; set; }
        public int id { get; set; }
    }

    public class ListMarketCatalogueRequest
    {
        public string jsonrpc { get; set; }
        public string method { get; set; }
        [Newtonsoft.Json.JsonProperty("params")]
        public ListMarketCatalogueParams Params { get; set; }
        public int id { get; set; }
    }

    public class ListMarketTypesRequest
    {
        public string jsonrpc { get; set; }
        public string method { get; set; }
        [Newtonsoft.Json.JsonProperty("params")]
        public ListMarketTypesParams Params { get; set; }
        public int id { get; set; }
    }

    public class ListRaceDetailsRequest
    {
        public string jsonrpc { get; set; }
        public string method { get; set; }
        [Newtonsoft.Json.JsonProperty("params")]
        public ListRaceDetailsParams Params { get; set; }
        public int id { get; set; }
    }

    public class ListTimeRangesRequest
    {
        public string jsonrpc { get; set; }
        public string method { get; set; }
        [Newtonsoft.Json.JsonProperty("params")]
        public ListTimeRangesParams Params { get; set; }
        public int id { get; set; }
    }

    public class ListVenuesRequest
    {
        public string jsonrpc { get; set; }
        public string method { get; set; }
        [Newtonsoft.Json.JsonProperty("params")]
        public ListVenuesParams Params { get; set; }
        public int id { get; set; }
    }

    /// <summary>
    /// Envelope for placing orders. Its structure is the same as the read-only list requests; only
    /// the Params type differs.
    /// </summary>
    public class PlaceOrdersRequest
    {
        public string jsonrpc { get; set; }
        public string method { get; set; }
        [Newtonsoft.Json.JsonProperty("params")]
        public PlaceOrdersParams Params { get; set; }
        public int id { get; set; }
    }

    public class CancelOrdersRequest
    {
        public string jsonrpc { get; set; }
        public string method { get; set; }
        [Newtonsoft.Json.JsonProperty("params")]
        public CancelOrdersParams Params { get; set; }
        public int id { get; set; }
    }

    public class ReplaceOrdersRequest
    {
        public string jsonrpc { get; set; }
        public string method { get; set; }
        [Newtonsoft.Json.JsonProperty("params")]
        public ReplaceOrdersParams Params { get; set; }
        public int id { get; set; }
    }

    public class UpdateOrdersRequest
    {
        public string jsonrpc { get; set; }
        public string method { get; set; }
        [Newtonsoft.Json.JsonProperty("params")]
        public UpdateOrdersParams Params { get; set; }
        public int id { get; set; }
    }
    #endregion

    #region Response Classes

    /// <summary>
    /// Response envelopes mirror the requests but replace params with result, whose type is the
    /// decoded payload of that call. When reading, Newtonsoft matches the JSON keys to these
    /// lowercase names.
    /// </summary>
    public class ActivateApplicationSubscriptionResponse
    {
        public string jsonrpc { get; set; }
        public Status result { get; set; }
        public int id { get; set; }
    }

    public class GetAccountDetailsResponse
    {
        public string jsonrpc { get; set; }
        public AccountDetailsResponse result { get; set; }
        public int id { get; set; }
    }

    public class GetAccountFundsResponse
    {
        public string jsonrpc { get; set; }
        public AccountFundsResponse result { get; set; }
        public int id { get; set; }
    }

    /// <summary>
    /// result is a plain string here rather than an object, so the JSON result value must be a
    /// string to deserialize.
    /// </summary>
    public class GetClientIDResponse
    {
        public string jsonrpc { get; set; }
        public string result { get; set; }
        public int id { get; set; }
    }

    public class ListCompetitionsResponse
    {
        public string jsonrpc { get; set; }
        public List<CompetitionResult> result { get; set; }
        public int id { get; set; }
    }

    public class ListCountriesResponse
    {
        public string jsonrpc { get; set; }
        public List<CountryCodeResult> result { get; set; }
        public int id { get; set; }
    }

    public class ListClearedOrdersResponse
    {
        public string jsonrpc { get; set; }
        public ClearedOrderSummaryReport result { get; set; }
        public int id { get; set; }
    }

    public class ListCurrentOrdersResponse
    {
        public string jsonrpc { get; set; }
        public CurrentOrderSummaryReport result { get; set; }
        public int id { get; set; }
    }

    public class ListEventsResponse
    {
        public string jsonrpc { get; set; }
        public List<EventResult> result { get; set; }
        public int id { get; set; }
    }

    public class ListEventTypesResponse
    {
        public string jsonrpc { get; set; }
        public List<EventTypeResult> result { get; set; }
        public int id { get; set; }
    }

    public class ListMarketBookResponse
    {
        public string jsonrpc { get; set; }
        /// <summary>
        /// If the reply has no result key, for example an error body, this list is left null. Such
        /// a body is read into APINGExceptionResponse instead.
        /// </summary>
        public List<MarketBook> result { get; set; }
        public int id { get; set; }
    }

    public class ListMarketCatalogueResponse
    {
        public string jsonrpc { get; set; }
        public List<MarketCatalogue> result { get; set; }
        public int id { get; set; }
    }

    public class ListMarketTypesResponse
    {
        public string jsonrpc { get; set; }
        public List<MarketTypeResult> result { get; set; }
        public int id { get; set; }
    }

    public class ListRaceDetailsResponse
    {
        public string jsonrpc { get; set; }
        public List<RaceDetails> result { get; set; }
        public int id { get; set; }
    }

    public class ListTimeRangesResponse
    {
        public string jsonrpc { get; set; }
        public List<TimeRangeResult> result { get; set; }
        public int id { get; set; }
    }

    public class ListVenuesResponse
    {
        public string jsonrpc { get; set; }
        public List<VenueResult> result { get; set; }
        public int id { get; set; }
    }

    /// <summary>
    /// The order-changing calls return a single execution report object rather than a list.
    /// </summary>
    public class PlaceOrdersResponse
    {
        public string jsonrpc { get; set; }
        public PlaceExecutionReport result { get; set; }
        public int id { get; set; }
    }

    public class CancelOrdersResponse
    {
        public string jsonrpc { get; set; }
        public CancelExecutionReport result { get; set; }
        public int id { get; set; }
    }

    public class ReplaceOrdersResponse
    {
        public string jsonrpc { get; set; }
        public ReplaceExecutionReport result { get; set; }
        public int id { get; set; }
    }

    public class UpdateOrdersResponse
    {
        public string jsonrpc { get; set; }
        public UpdateExecutionReport result { get; set; }
        public int id { get; set; }
    }
    #endregion

    #region Parameters

    /// <summary>
    /// Each parameter class becomes the params object of its request, and each property name
    /// becomes a JSON key as written.
    /// </summary>
    public class AccountFundsParams
    {
        public Wallet wallet { get; set; }
    }

    public class ActivateApplicationSubscriptionParams
    {
        public string subscriptionToken { get; set; }
    }

    public class ListCompetitionsParams
    {
        public MarketFilter filter { get; set; }
        public string locale { get; set; }
    }

    public class ListCountriesParams
    {
        public MarketFilter filter { get; set; }
        public string locale { get; set; }
    }

    public class ListClearedOrdersParams
    {
        /// <summary>
        /// BetStatus is not nullable, so it always carries a value. If left unset it is the enum's
        /// zero member.
        /// </summary>
        public BetStatus betStatus { get; set; }
        /// <summary>
        /// These sets hold each id at most once, so a duplicate added by the caller is not stored
        /// twice.
        /// </summary>
        public ISet<string> eventTypeIds { get; set; }
        public ISet<string> eventIds { get; set; }
        public ISet<string> marketIds { get; set; }
        public ISet<RunnerId> runnerIds { get; set; }
        public ISet<string> betIds { get; set; }
        public ISet<string> customerOrderRefs { get; set; }
        public ISet<string> customerStrategyRefs { get; set; }
        /// <summary>
        /// Nullable, so the side filter can be left null, unlike betStatus.
        /// </summary>
        public Side? side { get; set; }
        public TimeRange settledDateRange { get; set; }
        public GroupBy? groupBy { get; set; }
        /// <summary>
        /// Defaults to false when not set.
        /// </summary>
        public bool includeItemDescription { get; set; }
        public string locale { get; set; }
        /// <summary>
        /// fromRecord and recordCount are plain ints, so they always hold a number and never null.
        /// Both default to 0 if left unset.
        /// </summary>
        public int fromRecord { get; set; }
        public int recordCount { get; set; }
    }

    public class ListCurrentOrdersParams
    {
        public ISet<string> betIds { get; set; }
        public ISet<string> marketIds { get; set; }
        /// <summary>
        /// orderProjection, orderBy and sortDir are nullable enums, so each choice can be left null
        /// instead of falling back to an enum member.
        /// </summary>
        public OrderProjection? orderProjection { get; set; }
        public ISet<string> customerOrderRefs { get; set; }
        public ISet<string> customerStrategyRefs { get; set; }
        public TimeRange placedDateRange { get; set; }
        public TimeRange dateRange { get; set; }
        public OrderBy? orderBy { get; set; }
        public SortDir? sortDir { get; set; }
        public int fromRecord { get; set; }
        public int recordCount { get; set; }
    }

    public class ListEventsParams
    {
        public MarketFilter filter { get; set; }
        public string locale { get; set; }
    }

    public class ListEventTypesParams
    {
        public MarketFilter filter { get; set; }
        public string locale { get; set; }
    }

    public class ListTimeRangesParams
    {
        public MarketFilter filter { get; set; }
        /// <summary>
        /// granularity is not nullable. If left unset it is the enum's zero member.
        /// </summary>
        public TimeGranularity granularity { get; set; }
    }

    public class ListMarketBookParams
    {
        /// <summary>
        /// An IList keeps the caller's order and any duplicates, unlike the ISet filters used
        /// elsewhere.
        /// </summary>
        public IList<string> marketIds { get; set; }
        public PriceProjection priceProjection { get; set; }
        public OrderProjection? orderProjection { get; set; }
        public MatchProjection? matchProjection { get; set; }
        public string currencyCode { get; set; }
        public string locale { get; set; }
    }

    public class ListMarketCatalogueParams
    {
        public MarketFilter filter { get; set; }
        /// <summary>
        /// A set, so each projection appears at most once.
        /// </summary>
        public ISet<MarketProjection> marketProjection { get; set; }
        public MarketSort sort { get; set; }
        /// <summary>
        /// A plain int that is 0 when not set.
        /// </summary>
        public int maxResults { get; set; }
        public string locale { get; set; }
    }

    public class ListMarketTypesParams
    {
        public MarketFilter filter { get; set; }
        public string locale { get; set; }
    }

    public class ListRaceDetailsParams
    {
        /// <summary>
        /// Both lists are reference types and stay null unless the caller assigns them.
        /// </summary>
        public IList<string> meetingIds { get; set; }
        public IList<string> raceIds { get; set; }
    }

    public class ListVenuesParams
    {
        public MarketFilter filter { get; set; }
        public string locale { get; set; }
    }

    /// <summary>
    /// The four order-changing params classes share marketId, instructions, customerRef and locale,
    /// and differ only in their instruction element type.
    /// </summary>
    public class PlaceOrdersParams
    {
        public string marketId { get; set; }
        /// <summary>
        /// A list, so instructions are sent in the order the caller adds them.
        /// </summary>
        public IList<PlaceInstruction> instructions { get; set; }
        public string customerRef { get; set; }
        public string locale { get; set; }
    }

    public class CancelOrdersParams
    {
        public string marketId { get; set; }
        public IList<CancelInstruction> instructions { get; set; }
        public string customerRef { get; set; }
        public string locale { get; set; }
    }

    public class ReplaceOrdersParams
    {
        public string marketId { get; set; }
        public IList<ReplaceInstruction> instructions { get; set; }
        public string customerRef { get; set; }
        public string locale { get; set; }
    }

    public class UpdateOrdersParams
    {
        public string marketId { get; set; }
        public IList<UpdateInstruction> instructions { get; set; }
        public string customerRef { get; set; }
        public string locale { get; set; }
    }
    #endregion

    #region Exception Classes
    /// <summary>
    /// An exception type whose error fields are settable properties. They parallel
    /// APINGExceptionError's code and message and the three strings in APINGExceptionDetails, but
    /// nothing in this class copies values across. Setting APIMessage does not change the base
    /// Exception.Message.
    /// </summary>
    public class APINGException : Exception
    {
        public int Code { get; set; }
        public string APIMessage { get; set; }
        public string ErrorDetails { get; set; }
        public string ErrorCode { get; set; }
        public string RequestUUID { get; set; }

    }
    /// <summary>
    /// Error envelope. JSON-RPC 2.0 error replies carry error instead of result, so a failed call's
    /// body is read into this class rather than the matching response class.
    /// </summary>
    public class APINGExceptionResponse
    {
        public string jsonrpc { get; set; }
        /// <summary>
        /// Null when the body has no error key.
        /// </summary>
        public APINGExceptionError error { get; set; }
        public int id { get; set; }
    }

    public class APINGExceptionError
    {
        /// <summary>
        /// The numeric JSON-RPC error code, read as-is.
        /// </summary>
        public int code { get; set; }
        public string message { get; set; }
        public APINGExceptionData data { get; set; }
    }

    /// <summary>
    /// The data object nested inside an error. exceptionname is read as a plain string.
    /// </summary>
    public class APINGExceptionData
    {
        public string exceptionname { get; set; }
        /// <summary>
        /// The attribute maps the capitalised JSON key AccountAPINGException onto this member. Both
        /// detail members share one type: whichever key is present in the payload gets filled, and
        /// the other stays null.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("AccountAPINGException")]
        public APINGExceptionDetails accountAPINGException { get; set; }
        /// <summary>
        /// The same mapping for the key APINGException. If neither key appears, both detail members
        /// are null.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("APINGException")]
        public APINGExceptionDetails apingexception { get; set; }
    }

    /// <summary>
    /// Three strings read from whichever detail object appeared. Their names line up with the
    /// properties of APINGException, but only by name.
    /// </summary>
    public class APINGExceptionDetails
    {
        public string errorDetails { get; set; }
        public string errorCode { get; set; }
        public string requestUUID { get; set; }
    }

    #endregion

}
