using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.XtraEditors;
using MIVEFEN.Data;
using PelmeLin;
using TBEInterfaces;

namespace SyveVo
{
    public partial class MainForm : XtraForm
    {
        #region Per tab updates

        // Each of these hands the change on to every system tab, as UpdateDebugInfo does.

        private void AutoIncludeRaces()
        {
            if (GlobalModule.bettingSystems == null)
                return;

            for (int i = 0; i < GlobalModule.bettingSystems.Length; i++)
                GlobalModule.bettingSystems[i].AutoIncludeRaces();
        }

        private void UpdateBetStatuses(int nRace)
        {
            if (GlobalModule.bettingSystems == null)
                return;

            for (int i = 0; i < GlobalModule.bettingSystems.Length; i++)
                GlobalModule.bettingSystems[i].UpdateBetStatuses(nRace);
        }

        private void UpdatePlacedBets(int nRace)
        {
            if (GlobalModule.bettingSystems == null)
                return;

            for (int i = 0; i < GlobalModule.bettingSystems.Length; i++)
                GlobalModule.bettingSystems[i].UpdatePlacedBets(nRace);
        }

        private void UpdateNonRunner(int nRace, long nSelectionID)
        {
            if (GlobalModule.bettingSystems == null)
                return;

            for (int i = 0; i < GlobalModule.bettingSystems.Length; i++)
                GlobalModule.bettingSystems[i].UpdateNonRunner(nRace, nSelectionID);
        }

        private void UpdateLiveOdds(int nRace)
        {
            if (GlobalModule.bettingSystems == null)
                return;

            for (int i = 0; i < GlobalModule.bettingSystems.Length; i++)
                GlobalModule.bettingSystems[i].UpdateLiveOdds(nRace);
        }

        private void UpdateDisplayLimitCounts(bool status)
        {
            if (GlobalModule.bettingSystems == null)
                return;

            for (int i = 0; i < GlobalModule.bettingSystems.Length; i++)
                GlobalModule.bettingSystems[i].UpdateDisplayLimitCounts(status);
        }

        private void UpdateOverrides(bool status, bool advStatus)
        {
            if (GlobalModule.bettingSystems == null)
                return;

            for (int i = 0; i < GlobalModule.bettingSystems.Length; i++)
                GlobalModule.bettingSystems[i].UpdateOverrides(status, advStatus);
        }

        private void UpdateMinStakesText(double minStake, double minLiability)
        {
            if (GlobalModule.bettingSystems == null)
                return;

            for (int i = 0; i < GlobalModule.bettingSystems.Length; i++)
                GlobalModule.bettingSystems[i].UpdateMinStakesText(minStake, minLiability);
        }

        private void UpdateUI()
        {
            if (GlobalModule.bettingSystems == null)
                return;

            for (int i = 0; i < GlobalModule.bettingSystems.Length; i++)
                GlobalModule.bettingSystems[i].UpdateUI();
        }

        private void VersionUpdate()
        {
            if (GlobalModule.bettingSystems == null)
                return;

            for (int i = 0; i < GlobalModule.bettingSystems.Length; i++)
                GlobalModule.bettingSystems[i].VersionUpdate();
        }

        /// <summary>True when any tab uses live odds or live positions, so they must be gathered.</summary>
        private bool UseLiveOdds()
        {
            if (GlobalModule.bettingSystems == null)
                return false;

            for (int i = 0; i < GlobalModule.bettingSystems.Length; i++)
            {
                if (GlobalModule.bettingSystems[i].UsingLiveOdds())
                    return true;
            }
            return false;
        }

        #endregion Per tab updates

        #region Race loader

        /// <summary>
        /// Loads today's (UK day) markets of the sport and country LoadSpecifiedRaces chose: the
        /// win markets while its race status is 1, the place markets while its place status is 1.
        /// Each market not yet held becomes a race (AddRace) at the end of TodaysBetfairRaces.
        /// bwRaceLoader_RunWorkerCompleted then marks the country loaded unless the session was lost.
        /// </summary>
        private void bwRaceLoader_DoWork(object sender, DoWorkEventArgs e)
        {
            int sport = GlobalModule.LoadRacesForSport;
            int country = GlobalModule.LoadRacesForCountry;
            int raceStatus, placeStatus;
            string countryCode = GetRaceLoadStatus(sport, country, out raceStatus, out placeStatus);
            if (countryCode == null)
                return;

            List<string> marketTypes = new List<string>();
            if (raceStatus == 1)
                marketTypes.Add("WIN");
            if (placeStatus == 1)
                marketTypes.Add("PLACE");

            DateTime dayStart = MIVEFEN.Utils.Utils.ConvertFromUKTimeToLocalTime(GlobalModule.loadDate.Date).ToUniversalTime();
            Dictionary<string, TBEMarket> markets = GlobalModule.TheAPI.LoadMarkets(TBEExchangeType.UK,
                new List<string> { sport == InternalsModule.GREYHOUND_RACING ? "Greyhound Racing" : "Horse Racing" },
                marketTypes, new List<string> { countryCode }, null, null, null, null, dayStart, dayStart.AddDays(1));
            if (markets.Count == 0 && !GlobalModule.TheAPI.IsSessionActive())
            {
                GlobalModule.NoSession = true;
                return;
            }
            // The catalogue has no number of winners (a place market's places, which the tabs'
            // filters check when they build their race lists): the market books give it.
            List<TBEMarket> books = markets.Count > 0 ? GlobalModule.TheAPI.GetMarketPrices(TBEExchangeType.UK, markets.Values.Select(m => m.MarketId).ToList()) : null;
            foreach (TBEMarket book in books ?? new List<TBEMarket>())
            {
                TBEMarket market = book == null ? null : markets.Values.FirstOrDefault(m => m.MarketId == book.MarketId);
                if (market != null)
                    market.NumberOfWinners = book.NumberOfWinners;
            }

            foreach (TBEMarket market in markets.Values.OrderBy(m => m.UTCStartTime))
            {
                // AddRace needs the runners; a market already held (a reload) is kept as it is.
                if (market.Runners == null || market.Runners.Count == 0 || GlobalModule.TodaysBetfairRaces.Exists(r => r.MarketID == market.MarketId))
                    continue;

                BetfairRaces theRace = new BetfairRaces();
                try
                {
                    // The card type of a dog meeting is not known from the exchange: 0 passes every
                    // dog course type filter.
                    AddRace(sport, country, Utils.GetShortName(market.Venue), market.EventName, market, theRace, 0);
                }
                catch (Exception ex)
                {
                    Utils.LogException(string.Format("bwRaceLoader: unable to add market {0}", market.MarketId), ex);
                    continue;
                }
                GlobalModule.TodaysBetfairRaces.Add(theRace);
                theRace.SortName = GetSortName(GlobalModule.TodaysBetfairRaces.Count - 1);
                theRace.OrigSortName = theRace.SortName;
            }
            Utils.LogDebug(GlobalModule.DebugLog, string.Format("RL: {0} markets for sport {1} country {2}", markets.Count, sport, countryCode));
        }

        /// <summary>
        /// The load statuses of a sport (1 horses, 2 dogs) and country bit, and the country's
        /// exchange code; null for a pair LoadSpecifiedRaces never chooses.
        /// </summary>
        private static string GetRaceLoadStatus(int sport, int country, out int raceStatus, out int placeStatus)
        {
            raceStatus = placeStatus = 0;
            if (sport == InternalsModule.GREYHOUND_RACING)
            {
                switch (country)
                {
                    case 1: raceStatus = GlobalModule.DogUKRaceStatus; placeStatus = GlobalModule.DogUKPlaceStatus; return "GB";
                    case 16: raceStatus = GlobalModule.DogAUSRaceStatus; placeStatus = GlobalModule.DogAUSPlaceStatus; return "AU";
                }
                return null;
            }
            switch (country)
            {
                case 1: raceStatus = GlobalModule.HorseUKRaceStatus; placeStatus = GlobalModule.HorseUKPlaceStatus; return "GB";
                case 2: raceStatus = GlobalModule.HorseIRERaceStatus; placeStatus = GlobalModule.HorseIREPlaceStatus; return "IE";
                case 4: raceStatus = GlobalModule.HorseUSARaceStatus; placeStatus = GlobalModule.HorseUSAPlaceStatus; return "US";
                case 8: raceStatus = GlobalModule.HorseRSARaceStatus; placeStatus = GlobalModule.HorseRSAPlaceStatus; return "ZA";
                case 16: raceStatus = GlobalModule.HorseAUSRaceStatus; placeStatus = GlobalModule.HorseAUSPlaceStatus; return "AU";
                case 32: raceStatus = GlobalModule.HorseNZRaceStatus; placeStatus = GlobalModule.HorseNZPlaceStatus; return "NZ";
                case 64: raceStatus = GlobalModule.HorseUAERaceStatus; placeStatus = GlobalModule.HorseUAEPlaceStatus; return "AE";
            }
            return null;
        }

        #endregion Race loader

        /// <summary>
        /// The key races are ordered by: start time (UTC), then venue, then win before place.
        /// </summary>
        private string GetSortName(int nRace)
        {
            BetfairRaces theRace = GlobalModule.TodaysBetfairRaces[nRace];
            return string.Format("{0:yyyyMMddHHmm}{1}{2}", theRace.UTCStartTime, theRace.Venue, theRace.MarketType);
        }

        /// <summary>
        /// Completes a runner added after the market was loaded, as StoreRunnerData does for the
        /// runners loaded with it: its original order and its saddlecloth (or trap) number.
        /// </summary>
        private void GetRunnerInformation(int sport, BetfairRunnerInfo Runner)
        {
            Runner.OrigOrderIndex = Runner.OrderIndex;
            try
            {
                Runner.Saddlecloth = TelteDex.Utils.GetInt(Runner.MetaData["CLOTH_NUMBER"], -1);
            }
            catch
            {
                Runner.Saddlecloth = MIVEFEN.Utils.Utils.GetTrapNumber(Runner.DisplayName);
            }
        }
    }
}
