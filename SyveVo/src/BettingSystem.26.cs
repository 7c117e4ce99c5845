/*
 * Builds fresh default betting criteria for greyhound and horse markets by replacing Criteria.Dogs
 * and Criteria.Horses with new objects and assigning a starting value to each setting listed. Both
 * methods follow the same pattern: odds windows of 1.01 to 1000, per-position unit multipliers of
 * 1, per-position odds ranges switched off, plugin hooks disabled with empty names and parameters,
 * and course and distance fields filled with 2^63 - 1. Both read the minimum BSP lay liability
 * from GlobalModule.AccountDetails.Currency, shared state that only InitialiseHorseCriteria fills
 * in when it is missing.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using HtmlAgilityPack;
using Ionic.Zip;
using MIVEFEN.Data;
using MIVEFEN.Utils;
using PelmeLin;
using TBEInterfaces;
using TelteDex;

namespace SyveVo
{
    public partial class BettingSystem : XtraUserControl
    {
        /// <summary>
        /// Resets greyhound criteria to defaults. The currency read further down has no null check
        /// here, so AccountDetails and its Currency must already be set when this runs, for example
        /// by an earlier InitialiseHorseCriteria call or a successful account fetch.
        /// </summary>
        private void InitialiseDogCriteria()
        {
            // A new DogBetCriteria replaces whatever object Criteria.Dogs held, so earlier
            // greyhound settings are discarded rather than merged; anything still holding the old
            // object keeps its old values.
            Criteria.Dogs = new DogBetCriteria();
            // The overall odds window of 1.01 to 1000 is the same pair reused for each per-dog and
            // per-trap range further down, so the stored bounds agree everywhere until the user
            // edits one.
            Criteria.Dogs.MinOdds = 1.01;
            Criteria.Dogs.MaxOdds = 1000;
            Criteria.Dogs.BypassOdds = false;
            Criteria.Dogs.SelectionType = 1;
            Criteria.Dogs.AutoSubType = 0;
            Criteria.Dogs.Ranking = 1;
            Criteria.Dogs.LastRanking = 0;
            Criteria.Dogs.Traps = 1;
            Criteria.Dogs.TopRankValue = 256;
            Criteria.Dogs.MinRunners = 1;
            // Runner limits are 1 to 6 for greyhounds, against 1 to 50 in the horse defaults.
            Criteria.Dogs.MaxRunners = 6;
            Criteria.Dogs.MinMatched = 0;
            Criteria.Dogs.MinMatchedUnits = 0;
            Criteria.Dogs.MaxRF = 0;
            Criteria.Dogs.MinLiquidity = 0;
            Criteria.Dogs.MaxLiability = 0;
            Criteria.Dogs.MaxOddsRatio = 0;
            // All the multiple-selection and favourite flags start off, while BetOnJointFavs
            // further down starts on.
            Criteria.Dogs.RankAllowMultiple = false;
            Criteria.Dogs.TrapAllowMultiple = false;
            Criteria.Dogs.AllowJointFavs = false;
            Criteria.Dogs.ClearFavs = false;
            Criteria.Dogs.RankWithLiveOdds = false;
            // Stake unit multipliers start at 1 for ranked dogs 1 to 8, for the L and 2L entries
            // and for traps 1 to 10, so no position carries a larger multiplier than another until
            // the user changes one.
            Criteria.Dogs.Dog1Units = 1;
            Criteria.Dogs.Dog2Units = 1;
            Criteria.Dogs.Dog3Units = 1;
            Criteria.Dogs.Dog4Units = 1;
            Criteria.Dogs.Dog5Units = 1;
            Criteria.Dogs.Dog6Units = 1;
            Criteria.Dogs.Dog7Units = 1;
            Criteria.Dogs.Dog8Units = 1;
            Criteria.Dogs.DogLUnits = 1;
            Criteria.Dogs.Dog2LUnits = 1;
            Criteria.Dogs.DogTrap1Units = 1;
            Criteria.Dogs.DogTrap2Units = 1;
            Criteria.Dogs.DogTrap3Units = 1;
            Criteria.Dogs.DogTrap4Units = 1;
            Criteria.Dogs.DogTrap5Units = 1;
            Criteria.Dogs.DogTrap6Units = 1;
            Criteria.Dogs.DogTrap7Units = 1;
            Criteria.Dogs.DogTrap8Units = 1;
            Criteria.Dogs.DogTrap9Units = 1;
            Criteria.Dogs.DogTrap10Units = 1;
            Criteria.Dogs.LiveOddsType = 0;
            // The minimum and maximum distance limits for favourite, previous, next and specific
            // runner, and their unit fields, all start at 0, with SpecificRank pointing at rank 1.
            Criteria.Dogs.MinDistToFav = 0;
            Criteria.Dogs.MinDistToPrev = 0;
            Criteria.Dogs.MinDistToNext = 0;
            Criteria.Dogs.MinDistToSpecific = 0;
            Criteria.Dogs.MaxDistToFav = 0;
            Criteria.Dogs.MaxDistToPrev = 0;
            Criteria.Dogs.MaxDistToNext = 0;
            Criteria.Dogs.MaxDistToSpecific = 0;
            Criteria.Dogs.DistToFavUnits = 0;
            Criteria.Dogs.DistToPrevUnits = 0;
            Criteria.Dogs.DistToNextUnits = 0;
            Criteria.Dogs.DistToSpecificUnits = 0;
            Criteria.Dogs.SpecificRank = 1;
            // Ranking and conditional-selection lists start as empty strings rather than null, so
            // code reading them gets a string it can test for length.
            Criteria.Dogs.RankingList = String.Empty;
            Criteria.Dogs.CondSelectionList = String.Empty;
            Criteria.Dogs.AllowableRanking = String.Empty;
            Criteria.Dogs.ConditionalSelection = String.Empty;
            Criteria.Dogs.WithinTopX = 1;
            Criteria.Dogs.WinForPlace = false;
            Criteria.Dogs.PlaceForWin = false;
            Criteria.Dogs.BetWithLiveOdds = false;
            Criteria.Dogs.BetWithBSPOdds = false;
            Criteria.Dogs.SinglePass = false;
            Criteria.Dogs.SingleMatch = false;
            Criteria.Dogs.UseRatings = false;
            Criteria.Dogs.ReorderRatings = false;
            Criteria.Dogs.TimeToBet = 0;
            Criteria.Dogs.UseOdds = 1;
            Criteria.Dogs.BetOdds = 1.01;
            // SureTicks and ProfitTicks both default to 4, and BetOdds above matches MinOdds at
            // 1.01.
            Criteria.Dogs.SureTicks = 4;
            Criteria.Dogs.ProfitTicks = 4;
            Criteria.Dogs.ReversePrices = false;
            Criteria.Dogs.GroupBet = false;
            Criteria.Dogs.Dutch = false;
            // Dutching is off, with the four book limits and both ROI values at 0 and
            // DutchMaxMultiplier at 3; the horse defaults use the same numbers.
            Criteria.Dogs.DutchBetType = 0;
            Criteria.Dogs.DutchBookIgnore = false;
            Criteria.Dogs.DutchBackMinBook = 0;
            Criteria.Dogs.DutchBackMaxBook = 0;
            Criteria.Dogs.DutchLayMinBook = 0;
            Criteria.Dogs.DutchLayMaxBook = 0;
            Criteria.Dogs.DutchROI = 0;
            Criteria.Dogs.DutchMaxROI = 0;
            Criteria.Dogs.DutchMaxMultiplier = 3;
            // The bet count runs from 1 to 50 and MaxPct sits at 100; the each-way split that
            // follows is 50 and 50, adding up to 100.
            Criteria.Dogs.MinBets = 1;
            Criteria.Dogs.MaxBets = 50;
            Criteria.Dogs.MaxPct = 100;
            Criteria.Dogs.EWBet = false;
            Criteria.Dogs.EWWinPct = 50;
            Criteria.Dogs.EWPlacePct = 50;
            // BetOnJointFavs is the only joint-favourite flag set to true; AllowJointFavs and
            // SplitStakeForJF stay false.
            Criteria.Dogs.BetOnJointFavs = true;
            Criteria.Dogs.SplitStakeForJF = false;
            Criteria.Dogs.UnmatchedAction = 0;
            Criteria.Dogs.BSPBetting = 0;
            Criteria.Dogs.BSPMaxBetting = 0;
            Criteria.Dogs.BSPOddsLimit = 0;
            // AccountDetails and Currency are dereferenced directly; if either is null a
            // NullReferenceException is thrown here, before Country and the later defaults are
            // assigned, leaving Criteria.Dogs only partly filled.
            Criteria.Dogs.BSPLiability = GlobalModule.AccountDetails.Currency.MinimumBSPLayLiability;
            Criteria.Dogs.Country = 1;
            // Math.Pow(2, 63) gives 9223372036854775808.0 exactly, which fits in UInt64, and the
            // integer subtraction yields 9223372036854775807, with bits 0 to 62 set and bit 63
            // clear. Subtracting 1 before converting would not work, because a double cannot hold
            // 2^63 - 1 and rounds back to 2^63.
            Criteria.Dogs.UKCourses = Convert.ToUInt64(Math.Pow(Convert.ToDouble(2), 63)) - 1;
            Criteria.Dogs.AUSCourses = Convert.ToUInt64(Math.Pow(Convert.ToDouble(2), 63)) - 1;
            Criteria.Dogs.CourseType = 0;
            // RaceType and AUSRaceType take the literal "|ALL|", the same text used for every
            // race-type and race-class field in the horse defaults.
            Criteria.Dogs.RaceType = "|ALL|";
            Criteria.Dogs.RaceDistance = Convert.ToUInt64(Math.Pow(Convert.ToDouble(2), 63)) - 1;
            Criteria.Dogs.AUSRaceType = "|ALL|";
            Criteria.Dogs.AUSRaceDistance = Convert.ToUInt64(Math.Pow(Convert.ToDouble(2), 63)) - 1;
            Criteria.Dogs.MarketTypes = 1;
            // The time window is held as "HH:mm" strings from 00:00 to 23:59, covering the whole
            // day.
            Criteria.Dogs.StartTime = "00:00";
            Criteria.Dogs.EndTime = "23:59";
            // Each per-dog odds range is disabled but still carries 1.01 to 1000, so turning one
            // on starts from the full window.
            Criteria.Dogs.Dog1RangeEnabled = false;
            Criteria.Dogs.Dog1MinOdds = 1.01;
            Criteria.Dogs.Dog1MaxOdds = 1000;
            Criteria.Dogs.Dog2RangeEnabled = false;
            Criteria.Dogs.Dog2MinOdds = 1.01;
            Criteria.Dogs.Dog2MaxOdds = 1000;
            Criteria.Dogs.Dog3RangeEnabled = false;
            Criteria.Dogs.Dog3MinOdds = 1.01;
            Criteria.Dogs.Dog3MaxOdds = 1000;
            Criteria.Dogs.Dog4RangeEnabled = false;
            Criteria.Dogs.Dog4MinOdds = 1.01;
            Criteria.Dogs.Dog4MaxOdds = 1000;
            Criteria.Dogs.Dog5RangeEnabled = false;
            Criteria.Dogs.Dog5MinOdds = 1.01;
            Criteria.Dogs.Dog5MaxOdds = 1000;
            Criteria.Dogs.Dog6RangeEnabled = false;
            Criteria.Dogs.Dog6MinOdds = 1.01;
            Criteria.Dogs.Dog6MaxOdds = 1000;
            Criteria.Dogs.Dog7RangeEnabled = false;
            Criteria.Dogs.Dog7MinOdds = 1.01;
            Criteria.Dogs.Dog7MaxOdds = 1000;
            Criteria.Dogs.Dog8RangeEnabled = false;
            Criteria.Dogs.Dog8MinOdds = 1.01;
            Criteria.Dogs.Dog8MaxOdds = 1000;
            // DogTopRange, like DogTrapTopRange below, starts at 0.
            Criteria.Dogs.DogTopRange = 0;

            // Per-trap odds ranges exist for traps 1 to 8 only, while the trap unit multipliers
            // above run to trap 10.
            Criteria.Dogs.DogTrap1RangeEnabled = false;
            Criteria.Dogs.DogTrap1MinOdds = 1.01;
            Criteria.Dogs.DogTrap1MaxOdds = 1000;
            Criteria.Dogs.DogTrap2RangeEnabled = false;
            Criteria.Dogs.DogTrap2MinOdds = 1.01;
            Criteria.Dogs.DogTrap2MaxOdds = 1000;
            Criteria.Dogs.DogTrap3RangeEnabled = false;
            Criteria.Dogs.DogTrap3MinOdds = 1.01;
            Criteria.Dogs.DogTrap3MaxOdds = 1000;
            Criteria.Dogs.DogTrap4RangeEnabled = false;
            Criteria.Dogs.DogTrap4MinOdds = 1.01;
            Criteria.Dogs.DogTrap4MaxOdds = 1000;
            Criteria.Dogs.DogTrap5RangeEnabled = false;
            Criteria.Dogs.DogTrap5MinOdds = 1.01;
            Criteria.Dogs.DogTrap5MaxOdds = 1000;
            Criteria.Dogs.DogTrap6RangeEnabled = false;
            Criteria.Dogs.DogTrap6MinOdds = 1.01;
            Criteria.Dogs.DogTrap6MaxOdds = 1000;
            Criteria.Dogs.DogTrap7RangeEnabled = false;
            Criteria.Dogs.DogTrap7MinOdds = 1.01;
            Criteria.Dogs.DogTrap7MaxOdds = 1000;
            Criteria.Dogs.DogTrap8RangeEnabled = false;
            Criteria.Dogs.DogTrap8MinOdds = 1.01;
            Criteria.Dogs.DogTrap8MaxOdds = 1000;

            Criteria.Dogs.DogTrapTopRange = 0;

            Criteria.Dogs.TestResultsSource = 2; //Auto
            Criteria.Dogs.LiveResultsSource = 2; //Auto
            // The first snapshot uses type 0, a fixed time of "10:00" and a Snapshot1Time of 120;
            // the horse defaults use "11:00" and 300 instead.
            Criteria.Dogs.Snapshot1Type = 0;
            Criteria.Dogs.Snapshot1FixedTime = "10:00";
            Criteria.Dogs.Snapshot1Time = 120;

            Criteria.Dogs.SnapshotWinForPlace = false;
            Criteria.Dogs.SnapshotPlaceForWin = false;
            // Both snapshot adjustments start at 1 and both snapshot odds at 0, with the win/place
            // swaps above and single-pass below turned off.
            Criteria.Dogs.Snapshot1Adj = 1;
            Criteria.Dogs.Snapshot1Odds = 0;

            Criteria.Dogs.Snapshot2Adj = 1;
            Criteria.Dogs.Snapshot2Odds = 0;
            Criteria.Dogs.SnapshotSinglePass = false;

            // Steamer and drifter checks both start disabled, with measure and movement at 0 and
            // negation off.
            Criteria.Dogs.SteamerEnabled = false;
            Criteria.Dogs.SteamerMeasure = 0;
            Criteria.Dogs.SteamerMvt = 0;
            Criteria.Dogs.SteamerNegate = false;

            Criteria.Dogs.DrifterEnabled = false;
            Criteria.Dogs.DrifterMeasure = 0;
            Criteria.Dogs.DrifterMvt = 0;
            Criteria.Dogs.DrifterNegate = false;

            // The two bet types differ, 0 for steamers and 1 for drifters, in both sets of
            // defaults.
            Criteria.Dogs.SteamerBetType = 0;
            Criteria.Dogs.DrifterBetType = 1;

            // No tips source is set: TipsURL is empty and LoadTipsStatus is 0.
            Criteria.Dogs.TipsURL = String.Empty;
            Criteria.Dogs.LoadTipsStatus = 0;

            // Five plugin hooks follow (one-off, pre-race, post-select filter, custom selection
            // and custom processing), each switched off with an empty plugin name and empty
            // parameter string; the one-off time of "10:00" equals Snapshot1FixedTime.
            Criteria.Dogs.OneOffSelection = false;
            Criteria.Dogs.OneOffSelectTime = "10:00";
            Criteria.Dogs.OneOffSelectPlugin = String.Empty;
            Criteria.Dogs.OneOffSelectParams = String.Empty;

            // PreRaceSelectTime is numeric, 0 here, unlike the "HH:mm" text used for the one-off
            // time.
            Criteria.Dogs.PreRaceSelection = false;
            Criteria.Dogs.PreRaceSelectTime = 0;
            Criteria.Dogs.PreRaceSelectPlugin = String.Empty;
            Criteria.Dogs.PreRaceSelectParams = String.Empty;

            Criteria.Dogs.PostSelectFilter = false;
            Criteria.Dogs.PostSelectFilterPlugin = String.Empty;
            Criteria.Dogs.PostSelectFilterParams = String.Empty;

            Criteria.Dogs.CustomSelection = false;
            Criteria.Dogs.CustomSelectPlugin = String.Empty;
            Criteria.Dogs.CustomSelectParams = String.Empty;

            // Custom processing is the last hook and ends the greyhound defaults; values are only
            // assigned here, none are checked.
            Criteria.Dogs.CustomProcessing = false;
            Criteria.Dogs.CustomProcPlugin = String.Empty;
            Criteria.Dogs.CustomProcParams = String.Empty;
        }

        /// <summary>
        /// Resets horse criteria to defaults, first making sure GlobalModule.AccountDetails and its
        /// Currency exist, because the BSP liability default below is read from that currency.
        /// </summary>
        private void InitialiseHorseCriteria()
        {
            // The block runs only when details or currency are missing; a fetch is tried first,
            // and the fallbacks below replace only what is still null afterwards, so any fetched
            // data is kept.
            if (GlobalModule.AccountDetails == null || GlobalModule.AccountDetails.Currency == null)
            {
                //Try and get Currency
                Utils.GetAccountDetails();

                // Empty account details are created when AccountDetails is still null after the
                // fetch, and the GBP fallback is set whenever the currency is still missing.
                if (GlobalModule.AccountDetails == null)
                {
                    GlobalModule.AccountDetails = new TBEAccountDetails();
                }
                if (GlobalModule.AccountDetails.Currency == null)
                {
                    // The GBP fallback is built by passing 10, 1 and 2 straight to TBECurrency;
                    // its MinimumBSPLayLiability is what the BSPLiability default below reads when
                    // no currency could be fetched.
                    GlobalModule.AccountDetails.Currency = new TBECurrency("GBP", 10, 1, 2);
                }
            }
         
            // As with the greyhound defaults, a new HorseBetCriteria replaces the previous object
            // wholesale.
            Criteria.Horses = new HorseBetCriteria();
            Criteria.Horses.MinOdds = 1.01;
            Criteria.Horses.MaxOdds = 1000;
            Criteria.Horses.BypassOdds = false;
            Criteria.Horses.SelectionType = 1;
            Criteria.Horses.AutoSubType = 0;
            Criteria.Horses.Ranking = 1;
            Criteria.Horses.LastRanking = 0;
            // RankLowest and RankHighest appear only in the horse defaults and both start false.
            Criteria.Horses.TopRankValue = 256;
            Criteria.Horses.RankLowest = false;
            Criteria.Horses.RankHighest = false;
            Criteria.Horses.MinRunners = 1;
            // The horse runner limit is 50 against 6 for greyhounds; MinDeclared and MaxDeclared
            // below use the same 1 to 50 span.
            Criteria.Horses.MaxRunners = 50;
            Criteria.Horses.MinMatched = 0;
            Criteria.Horses.MinMatchedUnits = 0;
            Criteria.Horses.MaxRF = 0;
            Criteria.Horses.MinLiquidity = 0;
            Criteria.Horses.MaxLiability = 0;
            Criteria.Horses.MaxOddsRatio = 0;
            // Horses have a single AllowMultiple flag where greyhounds have separate rank and trap
            // versions.
            Criteria.Horses.AllowMultiple = false;
            Criteria.Horses.AllowJointFavs = false;
            Criteria.Horses.ClearFavs = false;
            Criteria.Horses.RankWithLiveOdds = false;
            Criteria.Horses.LiveOddsType = 0;
            Criteria.Horses.MinDistToFav = 0;
            Criteria.Horses.MinDistToPrev = 0;
            Criteria.Horses.MinDistToNext = 0;
            Criteria.Horses.MinDistToSpecific = 0;
            Criteria.Horses.MaxDistToFav = 0;
            Criteria.Horses.MaxDistToPrev = 0;
            Criteria.Horses.MaxDistToNext = 0;
            Criteria.Horses.MaxDistToSpecific = 0;
            Criteria.Horses.DistToFavUnits = 0;
            Criteria.Horses.DistToPrevUnits = 0;
            Criteria.Horses.DistToNextUnits = 0;
            Criteria.Horses.DistToSpecificUnits = 0;
            Criteria.Horses.SpecificRank = 1;
            Criteria.Horses.RankingList = String.Empty;
            Criteria.Horses.CondSelectionList = String.Empty;
            Criteria.Horses.AllowableRanking = String.Empty;
            Criteria.Horses.ConditionalSelection = String.Empty;
            Criteria.Horses.WithinTopX = 1;
            Criteria.Horses.WinForPlace = false;
            Criteria.Horses.PlaceForWin = false;
            Criteria.Horses.BetWithLiveOdds = false;
            Criteria.Horses.SinglePass = false;
            Criteria.Horses.SingleMatch = false;
            Criteria.Horses.BetWithBSPOdds = false;
            Criteria.Horses.UseRatings = false;
            Criteria.Horses.ReorderRatings = false;
            Criteria.Horses.TimeToBet = 0;
            Criteria.Horses.UseOdds = 1;
            Criteria.Horses.BetOdds = 1.01;
            Criteria.Horses.SureTicks = 4;
            Criteria.Horses.ProfitTicks = 4;
            Criteria.Horses.ReversePrices = false;
            Criteria.Horses.GroupBet = false;
            // UseLivePos appears only in the horse defaults and starts false.
            Criteria.Horses.UseLivePos = false;
            Criteria.Horses.Dutch = false;
            Criteria.Horses.DutchBetType = 0;
            Criteria.Horses.DutchBookIgnore = false;
            Criteria.Horses.DutchBackMinBook = 0;
            Criteria.Horses.DutchBackMaxBook = 0;
            Criteria.Horses.DutchLayMinBook = 0;
            Criteria.Horses.DutchLayMaxBook = 0;
            Criteria.Horses.DutchROI = 0;
            Criteria.Horses.DutchMaxROI = 0;
            Criteria.Horses.DutchMaxMultiplier = 3;
            Criteria.Horses.MinBets = 1;
            Criteria.Horses.MaxBets = 50;
            Criteria.Horses.MaxPct = 100;
            Criteria.Horses.EWBet = false;
            Criteria.Horses.EWWinPct = 50;
            Criteria.Horses.EWPlacePct = 50;
            Criteria.Horses.BetOnJointFavs = true;
            Criteria.Horses.SplitStakeForJF = false;
            Criteria.Horses.UnmatchedAction = 0;
            Criteria.Horses.BSPBetting = 0;
            Criteria.Horses.BSPMaxBetting = 0;
            Criteria.Horses.BSPOddsLimit = 0;
            // The guard at the top leaves AccountDetails and Currency non-null, so this read gets
            // either the fetched currency's minimum or the GBP fallback's.
            Criteria.Horses.BSPLiability = GlobalModule.AccountDetails.Currency.MinimumBSPLayLiability;
            Criteria.Horses.Country = 1;
            // CourseType defaults to 7 for horses against 0 for greyhounds.
            Criteria.Horses.CourseType = 7;
            // The UK race classes and each regional race type take "|ALL|".
            Criteria.Horses.UKRaceClasses = "|ALL|";
            Criteria.Horses.UKRaceType = "|ALL|";
            Criteria.Horses.USARaceType = "|ALL|";
            Criteria.Horses.RSARaceType = "|ALL|";
            Criteria.Horses.AUSRaceType = "|ALL|";
            Criteria.Horses.UAERaceType = "|ALL|";
            // Each regional distance field gets 2^63 - 1, computed the same way as in the
            // greyhound defaults.
            Criteria.Horses.UKRaceDistance = Convert.ToUInt64(Math.Pow(Convert.ToDouble(2), 63)) - 1;
            Criteria.Horses.USARaceDistance = Convert.ToUInt64(Math.Pow(Convert.ToDouble(2), 63)) - 1;
            Criteria.Horses.RSARaceDistance = Convert.ToUInt64(Math.Pow(Convert.ToDouble(2), 63)) - 1;
            Criteria.Horses.AUSRaceDistance = Convert.ToUInt64(Math.Pow(Convert.ToDouble(2), 63)) - 1;
            Criteria.Horses.UAERaceDistance = Convert.ToUInt64(Math.Pow(Convert.ToDouble(2), 63)) - 1;

            // Some course sets span several UInt64 fields (USACourses1 to 4, AUSCourses1 to 5,
            // NZCourses and NZCourses2), and each field is set to 2^63 - 1.
            Criteria.Horses.UKCourses = Convert.ToUInt64(Math.Pow(Convert.ToDouble(2), 63)) - 1;
            Criteria.Horses.IRECourses = Convert.ToUInt64(Math.Pow(Convert.ToDouble(2), 63)) - 1;
            Criteria.Horses.USACourses1 = Convert.ToUInt64(Math.Pow(Convert.ToDouble(2), 63)) - 1;
            Criteria.Horses.USACourses2 = Convert.ToUInt64(Math.Pow(Convert.ToDouble(2), 63)) - 1;
            Criteria.Horses.USACourses3 = Convert.ToUInt64(Math.Pow(Convert.ToDouble(2), 63)) - 1;
            Criteria.Horses.USACourses4 = Convert.ToUInt64(Math.Pow(Convert.ToDouble(2), 63)) - 1;
            Criteria.Horses.RSACourses = Convert.ToUInt64(Math.Pow(Convert.ToDouble(2), 63)) - 1;
            Criteria.Horses.AUSCourses1 = Convert.ToUInt64(Math.Pow(Convert.ToDouble(2), 63)) - 1;
            Criteria.Horses.AUSCourses2 = Convert.ToUInt64(Math.Pow(Convert.ToDouble(2), 63)) - 1;
            Criteria.Horses.AUSCourses3 = Convert.ToUInt64(Math.Pow(Convert.ToDouble(2), 63)) - 1;
            Criteria.Horses.AUSCourses4 = Convert.ToUInt64(Math.Pow(Convert.ToDouble(2), 63)) - 1;
            Criteria.Horses.AUSCourses5 = Convert.ToUInt64(Math.Pow(Convert.ToDouble(2), 63)) - 1;
            Criteria.Horses.NZCourses = Convert.ToUInt64(Math.Pow(Convert.ToDouble(2), 63)) - 1;
            Criteria.Horses.NZCourses2 = Convert.ToUInt64(Math.Pow(Convert.ToDouble(2), 63)) - 1;
            Criteria.Horses.UAECourses = Convert.ToUInt64(Math.Pow(Convert.ToDouble(2), 63)) - 1;
            // Declared runners span 1 to 50 and places 2 to 5.
            Criteria.Horses.MinDeclared = 1;
            Criteria.Horses.MaxDeclared = 50;
            Criteria.Horses.MinPlaces = 2;
            Criteria.Horses.MaxPlaces = 5;
            Criteria.Horses.MarketTypes = 1;
            // Gender starts at 3 and age spans 2 to 20.
            Criteria.Horses.Gender = 3;
            Criteria.Horses.MinAge = 2;
            Criteria.Horses.MaxAge = 20;
            // WeightRank and its display text start empty, and the weight bounds are 98 and 181.
            Criteria.Horses.WeightRank = String.Empty;
            Criteria.Horses.DisplayWeightRank = String.Empty;
            Criteria.Horses.MinWeight = 98;

            Criteria.Horses.MaxWeight = 181;
            // Both DSLR bounds start at 0 and the DSLR rank strings are empty.
            Criteria.Horses.MinDSLR = 0;
            Criteria.Horses.MaxDSLR = 0;
            Criteria.Horses.DSLRRank = String.Empty;

            Criteria.Horses.DisplayDSLRRank = String.Empty;

            // Flags starts at 63, with NegateFlags and FlagsAreMandated false.
            Criteria.Horses.Flags = 63;
            Criteria.Horses.FlagsType = 0; //Auto-detect
            Criteria.Horses.NegateFlags = false;
            // All FC bounds and movement limits start at 0, with FCMvtType 0.
            Criteria.Horses.MinFC = 0;
            Criteria.Horses.MaxFC = 0;
            Criteria.Horses.FCMvtType = 0;
            Criteria.Horses.MinFCNegMvt = 0;
            Criteria.Horses.MaxFCNegMvt = 0;
            Criteria.Horses.MinFCPosMvt = 0;
            Criteria.Horses.MaxFCPosMvt = 0;
            // The 1LR, 2LR and 3LR checks are off and their list and value strings empty.
            Criteria.Horses.Check1LR = false;
            Criteria.Horses.Check2LR = false;
            Criteria.Horses.Check3LR = false;
            Criteria.Horses.FinPos1LRList = String.Empty;
            Criteria.Horses.FinPos2LRList = String.Empty;
            Criteria.Horses.FinPos3LRList = String.Empty;
            Criteria.Horses.FinPos1LR = String.Empty;
            Criteria.Horses.FinPos2LR = String.Empty;
            Criteria.Horses.FinPos3LR = String.Empty;
            Criteria.Horses.FlagsAreMandated = false;
            // Unit multipliers start at 1 for horses 1 to 10 and for the L, 2L and 3L entries.
            Criteria.Horses.Horse1Units = 1;
            Criteria.Horses.Horse2Units = 1;
            Criteria.Horses.Horse3Units = 1;
            Criteria.Horses.Horse4Units = 1;
            Criteria.Horses.Horse5Units = 1;
            Criteria.Horses.Horse6Units = 1;
            Criteria.Horses.Horse7Units = 1;
            Criteria.Horses.Horse8Units = 1;
            Criteria.Horses.Horse9Units = 1;
            Criteria.Horses.Horse10Units = 1;
            Criteria.Horses.HorseLUnits = 1;
            Criteria.Horses.Horse2LUnits = 1;
            Criteria.Horses.Horse3LUnits = 1;
            // Per-horse odds ranges cover positions 1 to 10, matching the unit fields above, each
            // disabled and holding the 1.01 to 1000 window.
            Criteria.Horses.Horse1RangeEnabled = false;
            Criteria.Horses.Horse1MinOdds = 1.01;
            Criteria.Horses.Horse1MaxOdds = 1000;
            Criteria.Horses.Horse2RangeEnabled = false;
            Criteria.Horses.Horse2MinOdds = 1.01;
            Criteria.Horses.Horse2MaxOdds = 1000;
            Criteria.Horses.Horse3RangeEnabled = false;
            Criteria.Horses.Horse3MinOdds = 1.01;
            Criteria.Horses.Horse3MaxOdds = 1000;
            Criteria.Horses.Horse4RangeEnabled = false;
            Criteria.Horses.Horse4MinOdds = 1.01;
            Criteria.Horses.Horse4MaxOdds = 1000;
            Criteria.Horses.Horse5RangeEnabled = false;
            Criteria.Horses.Horse5MinOdds = 1.01;
            Criteria.Horses.Horse5MaxOdds = 1000;
            Criteria.Horses.Horse6RangeEnabled = false;
            Criteria.Horses.Horse6MinOdds = 1.01;
            Criteria.Horses.Horse6MaxOdds = 1000;
            Criteria.Horses.Horse7RangeEnabled = false;
            Criteria.Horses.Horse7MinOdds = 1.01;
            Criteria.Horses.Horse7MaxOdds = 1000;
            Criteria.Horses.Horse8RangeEnabled = false;
            Criteria.Horses.Horse8MinOdds = 1.01;
            Criteria.Horses.Horse8MaxOdds = 1000;
            Criteria.Horses.Horse9RangeEnabled = false;
            Criteria.Horses.Horse9MinOdds = 1.01;
            Criteria.Horses.Horse9MaxOdds = 1000;
            Criteria.Horses.Horse10RangeEnabled = false;
            Criteria.Horses.Horse10MinOdds = 1.01;
            Criteria.Horses.Horse10MaxOdds = 1000;
            // HorseTopRange starts at 0.
            Criteria.Horses.HorseTopRange = 0;

            Criteria.Horses.TestResultsSource = 1; //Betfair
            Criteria.Horses.LiveResultsSource = 1; //Betfair

            // Horse snapshot defaults use a fixed time of "11:00" and a Snapshot1Time of 300.
            Criteria.Horses.Snapshot1Type = 0;
            Criteria.Horses.Snapshot1FixedTime = "11:00";
            Criteria.Horses.Snapshot1Time = 300;

            Criteria.Horses.SnapshotWinForPlace = false;
            Criteria.Horses.SnapshotPlaceForWin = false;

            // Both snapshot adjustments start at 1 and both snapshot odds at 0.
            Criteria.Horses.Snapshot1Adj = 1;
            Criteria.Horses.Snapshot1Odds = 0;

            Criteria.Horses.Snapshot2Adj = 1;
            Criteria.Horses.Snapshot2Odds = 0;

            Criteria.Horses.SnapshotSinglePass = false;

            // Steamer and drifter checks start disabled, with measure, movement and negation
            // cleared.
            Criteria.Horses.SteamerEnabled = false;
            Criteria.Horses.SteamerMeasure = 0;
            Criteria.Horses.SteamerMvt = 0;
            Criteria.Horses.SteamerNegate = false;

            Criteria.Horses.DrifterEnabled = false;
            Criteria.Horses.DrifterMeasure = 0;
            Criteria.Horses.DrifterMvt = 0;
            Criteria.Horses.DrifterNegate = false;

            Criteria.Horses.SteamerBetType = 0;
            Criteria.Horses.DrifterBetType = 1;

            // No tips source is set for horses either.
            Criteria.Horses.TipsURL = String.Empty;
            Criteria.Horses.LoadTipsStatus = 0;

            // The same five plugin hooks start off; the one-off time of "11:00" equals the horse
            // Snapshot1FixedTime.
            Criteria.Horses.OneOffSelection = false;
            Criteria.Horses.OneOffSelectTime = "11:00";
            Criteria.Horses.OneOffSelectPlugin = String.Empty;
            Criteria.Horses.OneOffSelectParams = String.Empty;

            Criteria.Horses.PreRaceSelection = false;
            Criteria.Horses.PreRaceSelectTime = 0;
            Criteria.Horses.PreRaceSelectPlugin = String.Empty;
            Criteria.Horses.PreRaceSelectParams = String.Empty;

            Criteria.Horses.PostSelectFilter = false;
            Criteria.Horses.PostSelectFilterPlugin = String.Empty;
            Criteria.Horses.PostSelectFilterParams = String.Empty;

            Criteria.Horses.CustomSelection = false;
            Criteria.Horses.CustomSelectPlugin = String.Empty;
            Criteria.Horses.CustomSelectParams = String.Empty;

            // Custom processing is the last hook and ends the horse defaults.
            Criteria.Horses.CustomProcessing = false;
            Criteria.Horses.CustomProcPlugin = String.Empty;
            Criteria.Horses.CustomProcParams = String.Empty;
        }
    }
}
