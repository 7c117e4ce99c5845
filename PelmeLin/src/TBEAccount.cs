using System;
using System.Collections.Generic;

namespace PelmeLin
{
    /// <summary>
    /// Every minimum is a double, so arguments passed in the wrong order still compile with the
    /// values swapped.
    /// </summary>
    public class TBECurrency
    {
        public string CurrencyCode { get; set; }
        public double MinimumStake { get; set; }
        public double MinimumBSPLayLiability { get; set; }
        public double MinimumRangeStake { get; set; }

        /// <summary>
        /// Leaves CurrencyCode null and every minimum at 0 until the properties are set.
        /// </summary>
        public TBECurrency() { }

        /// <summary>
        /// Arguments in the order the currency table gives them, e.g. ("AUD", 30, 0, 5): minimum
        /// BSP lay liability 30, range stake 0, minimum stake 5.
        /// </summary>
        public TBECurrency(string currencyCode, double minimumBSPLayLiability, double minimumRangeStake, double minimumStake)
        {
            CurrencyCode = currencyCode;
            // The constructor takes minimumStake last, but it is stored first. A caller that
            // passes the minimums in property order compiles and gets the values swapped.
            MinimumStake = minimumStake;
            MinimumBSPLayLiability = minimumBSPLayLiability;
            MinimumRangeStake = minimumRangeStake;
        }
    }

    public class TBEAccountDetails
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string CountryCode { get; set; }
        public string Timezone { get; set; }
        public string CurrencyCode { get; set; }
        public double DiscountRate { get; set; }
        public int PointsBalance { get; set; }
        /// <summary>
        /// Held beside CurrencyCode; nothing in this class keeps the two in step.
        /// </summary>
        public TBECurrency Currency { get; set; }
    }

    public class TBEAccountFunds
    {
        public double AvailableToBetBalance { get; set; }
        public double Exposure { get; set; }
        public double RetainedCommission { get; set; }
        public double ExposureLimit { get; set; }
        public double DiscountRate { get; set; }
        public int PointsBalance { get; set; }
        public TBEWallet Wallet { get; set; }
    }

    /// <summary>
    /// Race status from the Scores API (listRaceDetails).
    /// </summary>
    public class TBERaceDetails
    {
        public string MeetingId { get; set; }
        public string RaceID { get; set; }
        public string RaceStatus { get; set; }
        /// <summary>
        /// Nullable, so a missing time stays null instead of reading as DateTime.MinValue.
        /// </summary>
        public DateTime? LastUpdated { get; set; }
        public string ResponseCode { get; set; }
    }

    public class MIVEFENPriceSize
    {
        public double Price { get; set; }
        public double Size { get; set; }
    }

    /// <summary>
    /// Best prices first: BackPrices[0] is the best back price, LayPrices[0] the best lay price.
    /// </summary>
    public class MIVEFENExchangePrices
    {
        public List<MIVEFENPriceSize> BackPrices { get; set; }
        public List<MIVEFENPriceSize> LayPrices { get; set; }
    }

    public class MIVEFENStartingPrices
    {
        public double NearPrice { get; set; }
        public double FarPrice { get; set; }
        public double ActualSP { get; set; }
    }

    public class MIVEFENOrder
    {
        public string BetId { get; set; }
        public TBEBetSide Side { get; set; }
        public TBEOrderStatus Status { get; set; }
        public TBEBetPersistence PersistenceType { get; set; }
        public double Price { get; set; }
        public double Size { get; set; }
        public double BspLiability { get; set; }
        public DateTime PlacedDate { get; set; }
        /// <summary>
        /// These sizes are nullable. Null stays apart from 0, so a figure that was not given is not
        /// read as nothing matched.
        /// </summary>
        public double? AvgPriceMatched { get; set; }
        public double? SizeMatched { get; set; }
        public double? SizeRemaining { get; set; }
        public double? SizeLapsed { get; set; }
        public double? SizeCancelled { get; set; }
        public double? SizeVoided { get; set; }
    }

    public class MIVEFENMatch
    {
        public string BetId { get; set; }
        public string MatchId { get; set; }
        public TBEBetSide Side { get; set; }
        public double Price { get; set; }
        public double Size { get; set; }
        public DateTime? MatchDate { get; set; }
    }
}
