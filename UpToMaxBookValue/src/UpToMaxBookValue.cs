using System;
using System.Collections.Generic;
using System.Linq;
using TBE.PluginsInterface;
using MIVEFEN.Data;

namespace UpToMaxBookValue
{
    /// <summary>
    /// Post-select filter: keeps back or lay selections, shortest price first, while their running
    /// total of book percentages stays at or under MaximumBookValue.
    /// </summary>
    public class UpToMaxBookValue : IPostSelectPluginInterface
    {
        #region Member variables
        private string PluginName = "UpToMaxBookValue";
        private int Sport = 3;
        private int PluginType = 3;
        private bool Initialised = false;
        private bool Configurable = true;
        private string PluginParams = string.Empty;
        /// <summary>
        /// Default maximum, kept when the stored parameters are empty or do not parse.
        /// </summary>
        private double MaximumBookValue = 100;
        private string TabName;
        #endregion
        #region IPluginInterface interface methods...
        public string GetName()
        {
            return PluginName;
        }
        public int GetSport()
        {
            return Sport;
        }
        public int GetType()
        {
            return PluginType;
        }
        public bool IsInitialised()
        {
            return Initialised;
        }
        public bool Initialise(string sTabName, string sParameters)
        {
            TabName = sTabName;
            PluginParams = sParameters;

            // The decoded parameters must be exactly one '|'-separated field holding a number.
            // Anything else leaves Initialised false.
            string[] theParam = MIVEFEN.Utils.Utils.EDCode(sParameters, false).Split('|');
            if (theParam.Length == 1)
            {
                if (theParam[0].Trim() != string.Empty)
                {
                    try
                    {
                        MaximumBookValue = Convert.ToDouble(theParam[0]);
                        Initialised = true;
                    }
                    catch
                    {
                        // A field that does not parse falls back to 100, and the plug-in stays
                        // uninitialised.
                        MaximumBookValue = 100;
                    }
                }
            }

            return Initialised;
        }
        public bool IsConfigurable()
        {
            return Configurable;
        }
        public string Config()
        {
            UpToMaxBookValueConfig config = new UpToMaxBookValueConfig();

            config.TabName = TabName;
            config.PluginParams = PluginParams;

            config.MaxBookValue = MaximumBookValue;

            // Only Save (DialogResult.OK) changes the maximum and re-encodes it. Cancel returns
            // the previous PluginParams unchanged.
            if (config.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                MaximumBookValue = config.MaxBookValue;

                PluginParams = SaveConfig();
                Initialised = true;
            }

            config.Dispose();

            return PluginParams;
        }
        public string GetConfigDetails()
        {
            PluginParams = SaveConfig();

            return PluginParams;
        }
        #endregion
        #region IPostSelectPluginInterface interface methods...
        /// <summary>
        /// Back selections are filtered before lay selections. When both are present, the lay
        /// call's errorMsg replaces the back call's.
        /// </summary>
        public void GetSelections(int TabID, BetParameters Parameters, BetCriteria Criteria, BetfairRaces globalRaceDetails, MonitoredRaces systemRaceDetails, ref string backSelections, ref string laySelections, out string errorMsg)
        {
            errorMsg = string.Empty;

            if (PreConditions(Parameters, Criteria, globalRaceDetails))
            {
                if (!string.IsNullOrEmpty(backSelections))
                    backSelections = CheckMaxBook(Parameters, globalRaceDetails, systemRaceDetails, backSelections, 0, out errorMsg);
                if (!string.IsNullOrEmpty(laySelections))
                    laySelections = CheckMaxBook(Parameters, globalRaceDetails, systemRaceDetails, laySelections, 1, out errorMsg);
            }
            else
            {
                backSelections = string.Empty;
                laySelections = string.Empty;
                errorMsg = string.Format("PLUGIN: {0} - Invalid pre-conditions - ??", PluginName);
            }
        }
        #endregion
        #region Private methods

        // Perform preliminary checks that the crtieria are sufficient to attempt a bet on
        bool PreConditions(BetParameters Parameters, BetCriteria Criteria, BetfairRaces globalRaceDetails)
        {
            int nSport = globalRaceDetails.Sport;
            return true;
        }
        private string SaveConfig()
        {
            // The stored form is the bare number, encoded. This matches the single-field parse in
            // Initialise and LoadConfig, using the current culture on both sides.
            return MIVEFEN.Utils.Utils.EDCode(string.Format("{0}", MaximumBookValue), true);
        }
        /// <summary>
        /// Returns "" for any race that already has attempted bets. Otherwise each selection adds
        /// the book of the ranked runner with its SelectionID. For example, with a maximum of 100
        /// and selection books of 40, 35 and 30, the running totals are 40, 75 and 105, so the
        /// first two selections are kept.
        /// </summary>
        private string CheckMaxBook(BetParameters Parameters, BetfairRaces globalRaceDetails, MonitoredRaces systemRaceDetails, string selectionsToCheck, int nBetType, out string errorMsg)
        {
            string goodSelections = string.Empty;
            errorMsg = string.Empty;

            // Check for placed bets
            if (systemRaceDetails.AttemptedBets != null)
                if (systemRaceDetails.AttemptedBets.Count > 0)
                        return string.Empty;

            // Get the runners that have been selected
            string[] selections = selectionsToCheck.Split('|');
            if (!(selections.Length > 0))
                return string.Empty;

            // Get the runners in order of price
            List<RaceRunner> lRankedRunners = GetAndRankRunners(globalRaceDetails, nBetType);
            if ((lRankedRunners == null) || (lRankedRunners.Count == 0))
            {
                // No runners to evaluate
                goodSelections = string.Empty;
                errorMsg = "PLUGIN: UpToMaxBookValue - No prices to evaluate";
            }
            else
            {
                // Evaluate each runner...
                int nRunnerNo = 0;
                double nBookValue = GetSelectionBookValue(lRankedRunners, selections[nRunnerNo]);
                // do-while, so the first selection is always tested once even when there is only
                // one runner.
                do
                {
                    // Evaluate all the selections as they have a selectionID
                    if (nBookValue <= MaximumBookValue)
                        goodSelections = goodSelections == string.Empty ? selections[nRunnerNo] : string.Format("{0}|{1}", goodSelections, selections[nRunnerNo]);

                    // Get next runner
                    nRunnerNo++;
                    // Only adds the next book when that selection exists, so the index never runs
                    // past the list.
                    if (nRunnerNo < selections.Length)
                        nBookValue += GetSelectionBookValue(lRankedRunners, selections[nRunnerNo]);
                }
                while ((nBookValue <= MaximumBookValue) && (nRunnerNo < lRankedRunners.Count) && (nRunnerNo < selections.Length));

                if (goodSelections == string.Empty)
                {
                    errorMsg = string.Format("PLUGIN: UpToMaxBookValue - Book value of 1st fav ({0:F2}) greater than specified maximum ({1:F2})", lRankedRunners[0].BookValue, MaximumBookValue);
                }
            }
            return goodSelections;
        }
        /// <summary>
        /// Book of the ranked runner named by the selection ("id" or "id_Name"). A selection with
        /// no ranked runner gets infinity, like an unpriced runner, so it always exceeds the maximum.
        /// </summary>
        private static double GetSelectionBookValue(List<RaceRunner> lRankedRunners, string selection)
        {
            RaceRunner theRunner = lRankedRunners.Find(r => r.SelectionID == Convert.ToInt64(selection.Split('_')[0]));
            return theRunner == null ? double.PositiveInfinity : theRunner.BookValue;
        }
        /// <summary>
        /// Returns -2 when the race has no runner array, -1 when no runner matches, and otherwise
        /// the first matching index.
        /// </summary>
        static int GetIndexFromSelectionID(BetfairRaces theRace, int nSelectionID)
        {
            int nRaceRunnerIndex = -1;
            if (theRace.Runners == null)
                return -2;

            for (int i = 0; (i < theRace.Runners.Length) && (nRaceRunnerIndex == -1); i++)
            {
                if (theRace.Runners[i].SelectionID == nSelectionID)
                    nRaceRunnerIndex = i;
            }
            return nRaceRunnerIndex;
        }
        /// <summary>
        /// Non-runners are left out. The price side is chosen by nBetType: 1 means lay,
        /// anything else means back.
        /// </summary>
        private List<RaceRunner> GetAndRankRunners(BetfairRaces globalRaceInfo, int nBetType)
        {
            List<RaceRunner> theRunners = new List<RaceRunner>();

            // Copy to racerunner
            foreach (MIVEFEN.Data.BetfairRunnerInfo runner in globalRaceInfo.MarketInfo.Runners)
            {
                if (!runner.NonRunner)
                {
                    RaceRunner theRunner = new RaceRunner();
                    theRunner.SelectionID = runner.SelectionID;
                    theRunner.Odds = nBetType == (int)TBE.Common.enumBetType.Lay ? runner.Lay1Price : runner.Back1Price;
                    // Book percentage is 100 / odds, rounded to 2 dp. Odds of 2.5 give 40.00 and
                    // odds of 3.0 give 33.33. Odds of 0 give infinity, which always exceeds the
                    // maximum.
                    theRunner.BookValue = Math.Round(100 / theRunner.Odds, 2);
                    theRunners.Add(theRunner);
                }
            }

            if (theRunners.Count > 0)
            {
                // Sort 
                theRunners.Sort(delegate(RaceRunner x, RaceRunner y)
                {
                    // Runners without a price (odds of 0) sort after all priced runners.
                    if ((x.Odds <= 0) != (y.Odds <= 0))
                        return x.Odds <= 0 ? 1 : -1;
                    return x.Odds.CompareTo(y.Odds);
                });

                // Dense ranking: equal odds share a rank. Odds of 2.0, 2.0 and 3.5 rank 1, 1 and
                // 2.
                int rank = 1;
                theRunners[0].Rank = rank;
                for (int i = 1; i < theRunners.Count; i++)
                {
                    if (theRunners[i].Odds > theRunners[i - 1].Odds)
                        rank++;
                    theRunners[i].Rank = rank;
                }

            }
            else
                theRunners = null;

            // Returns null rather than an empty list when every runner is a non-runner.
            return theRunners;
        }

        #endregion

    }

    class RaceRunner
    {
        public long SelectionID;
        public double Odds;
        public int Rank;
        public double BookValue;
    }
}
