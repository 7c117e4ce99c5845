/*
 * Post-select plugin that clears lay selections and replaces non-empty back selections with a
 * dutch of market runners whose combined ROI stays inside configured limits. Initialise, or the
 * Config dialog, sets the shared settings fields that GetSelections later reads. CheckMaxBook
 * builds a runner list from the market's prices, optionally sorted by odds. It then grows a
 * contiguous block of runners, either from the front downward or from the back upward, and keeps
 * the last block whose ROI passes IsValidROI. Settings persist as six pipe-separated values passed
 * through Utils.EDCode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TBE.PluginsInterface;
using MIVEFEN.Utils;
using MIVEFEN.Data;

namespace DutchToTargetROI
{
    public class DutchToTargetROI : IPostSelectPluginInterface
    {
        private string PluginName = "DutchToTargetROI";
        private int Sport = 3;
        private int PluginType = 3;
        private bool Configurable = true;
        private bool Initialised = false;
        private string TabName = String.Empty;
        private string PluginParams = String.Empty;
        /// <summary>
        /// MinROI and MaxROI of 0 disable that bound (see IsValidROI); MaxOdds drops runners priced
        /// above it from every block.
        /// </summary>
        private double MinROI = 0d;
        private double MaxROI = 0d;
        private double MaxOdds = 1000d;
        /// <summary>
        /// 1 walks the runner list from the top down; any other value walks from the bottom up.
        /// </summary>
        private int Direction = 0;
        /// <summary>
        /// True sorts runners by ascending odds before the walk; false keeps the market's order.
        /// </summary>
        private bool RankByOdds = true;
        /// <summary>
        /// When true, index 0 of the runner list is left out of every block; that is the shortest
        /// price only when RankByOdds has sorted the list.
        /// </summary>
        private bool IgnoreFav = true;

        #region IPostSelectPluginInterface Members

        public string GetName()
        {
            return PluginName;
        }

        public int GetSport()
        {
            return Sport;
        }

        /// <summary>
        /// Declares a new parameterless GetType that hides object.GetType; calls through an
        /// object-typed reference still return the runtime Type.
        /// </summary>
        public int GetType()
        {
            return PluginType;
        }

        public bool IsInitialised()
        {
            return Initialised;
        }

        /// <summary>
        /// Stores the tab name and raw parameter string, then decodes the string and splits it on
        /// '|' to load the six settings.
        /// </summary>
        public bool Initialise(string sTabName, string sParameters)
        {
            TabName = sTabName;
            PluginParams = sParameters;
            // EDCode(sParameters, bEncode 0=Decode, 1=Encode)
            string[] ConfigParams = Utils.EDCode(sParameters, false).Split('|');

            // Exactly six fields with a non-blank first one are required; otherwise every setting
            // and Initialised keep their prior values.
            if (ConfigParams.Length == 6 && ConfigParams[0].Trim() != String.Empty)
            {
                try
                {
                    // Each field is parsed on its own, so one bad field falls back to its default
                    // while the rest still load, and any single success marks the plugin
                    // initialised.
                    MinROI = Convert.ToDouble(ConfigParams[0]);
                    Initialised = true;
                }
                catch
                {
                    MinROI = 0;
                }

                try
                {
                    MaxROI = Convert.ToDouble(ConfigParams[1]);
                    Initialised = true;
                }
                catch
                {
                    MaxROI = 0;
                }

                try
                {
                    MaxOdds = Convert.ToDouble(ConfigParams[2]);
                    Initialised = true;
                }
                catch
                {
                    MaxOdds = 1000;
                }

                try
                {
                    Direction = Convert.ToInt32(ConfigParams[3]);
                    Initialised = true;
                }
                catch
                {
                    Direction = 0;
                }

                try
                {
                    // Convert.ToBoolean expects the "True"/"False" text that SaveConfig produces
                    // when it formats a bool.
                    RankByOdds = Convert.ToBoolean(ConfigParams[4]);
                    Initialised = true;
                }
                catch
                {
                    RankByOdds = true;
                }

                try
                {
                    IgnoreFav = Convert.ToBoolean(ConfigParams[5]);
                    Initialised = true;
                }
                catch
                {
                    IgnoreFav = true;
                }
            }
            return Initialised;
        }

        public bool IsConfigurable()
        {
            return Configurable;
        }

        /// <summary>
        /// Shows the settings dialog modally and returns the encoded parameter string, updated only
        /// when the user saves.
        /// </summary>
        public string Config()
        {
            DutchToTargetROIConfig oConfigDlg = new DutchToTargetROIConfig();

            oConfigDlg.TabName = TabName;
            // The dialog's Load handler decodes PluginParams again and, when it yields six fields,
            // overrides the values copied here.
            oConfigDlg.PluginParams = PluginParams;
            oConfigDlg.MinROI = MinROI;
            oConfigDlg.MaxROI = MaxROI;
            oConfigDlg.MaxOdds = MaxOdds;
            oConfigDlg.Direction = Direction;
            oConfigDlg.RankByOdds = RankByOdds;
            oConfigDlg.IgnoreFav = IgnoreFav;

            if (oConfigDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                MinROI = oConfigDlg.MinROI;
                MaxROI = oConfigDlg.MaxROI;
                MaxOdds = oConfigDlg.MaxOdds;
                Direction = oConfigDlg.Direction;
                RankByOdds = oConfigDlg.RankByOdds;
                IgnoreFav = oConfigDlg.IgnoreFav;

                // Re-encoded so the returned string matches the new settings; on Cancel the
                // previous string is returned unchanged.
                PluginParams = SaveConfig();
                Initialised = true;
            }
            oConfigDlg.Dispose();
            return PluginParams;
        }

        /// <summary>
        /// Rebuilds the encoded string from the current fields rather than returning the string
        /// last passed in.
        /// </summary>
        public string GetConfigDetails()
        {
            PluginParams = SaveConfig();
            return PluginParams;
        }

        public void GetSelections(int TabID, BetParameters Parameters, BetCriteria Criteria, BetfairRaces globalRaceDetails, MonitoredRaces systemRaceDetails, ref string backSelections, ref string laySelections, out string errorMsg)
        {
            errorMsg = String.Empty;

            if (PreConditions(Parameters, Criteria, globalRaceDetails))
            {
                if (!String.IsNullOrEmpty(backSelections))
                {
                    // Back selections are replaced wholesale by the dutch result, which may be
                    // empty; CheckMaxBook resets errorMsg itself.
                    backSelections = CheckMaxBook(Parameters, globalRaceDetails, systemRaceDetails, backSelections, 0, ref errorMsg);
                }
                if (!String.IsNullOrEmpty(laySelections))
                {
                    // Lay selections are always dropped on the accepted path.
                    laySelections = String.Empty;
                }
            }
            else
            {
                backSelections = String.Empty;
                laySelections = String.Empty;
                errorMsg = "PLUGIN: DutchToTargetROI - Bet Type must be BACK";
            }
        }

        #endregion

        /// <summary>
        /// Only BetType 1 is rejected; GetSelections reports that case as a non-back bet.
        /// </summary>
        private bool PreConditions(BetParameters Parameters, BetCriteria Criteria, BetfairRaces globalRaceDetails)
        {
            if (Parameters.BetType == 1)
            {
                return false;
            }
            return true;
        }

        private string SaveConfig()
        {
            // EDCode(sParameters, bEncode 0=Decode, 1=Encode)
            return Utils.EDCode(String.Format("{0}|{1}|{2}|{3}|{4}|{5}", MinROI, MaxROI, MaxOdds, Direction, RankByOdds, IgnoreFav), true);
        }

        /// <summary>
        /// Returns the pipe-separated selection IDs of the chosen dutch, or an empty string when
        /// the race already has attempted bets, has no priced runners, or no block passes the ROI
        /// limits.
        /// </summary>
        private string CheckMaxBook(BetParameters Parameters, BetfairRaces globalRaceDetails, MonitoredRaces systemRaceDetails, string selectionsToCheck, int nBetType, ref string errorMsg)
        {
            string finalSelections = String.Empty;
            errorMsg = String.Empty;
            List<RaceRunner> theRunners = null;

            //Has the tab attempted to BET on this race? If so return
            if (systemRaceDetails.AttemptedBets != null && systemRaceDetails.AttemptedBets.Count > 0)
            {
                return String.Empty;
            }

            //Split the selections up into a array
            string[] szSelections = selectionsToCheck.Split('|');
            if (szSelections.Length == 0) //Shouldn't really happen error catching
            {
                return String.Empty;
            }
            // Both builders return null when no runners remain after non-runners are dropped; that
            // case is handled below.
            if (RankByOdds)
                theRunners = SortAndRankRunners(globalRaceDetails, Parameters);
            else
                theRunners = RankRunners(globalRaceDetails, Parameters);

            // Logged before the null check; GetSelectionAndOddsString returns an empty string for
            // null.
            Diagnostics.LogDebug(TabName, PluginName, String.Format("Runners to check:{0}", GetSelectionAndOddsString(theRunners)));

            if (theRunners == null || theRunners.Count == 0)
            {
                finalSelections = String.Empty;
                errorMsg = "PLUGIN: DutchToTargetROI - No prices to evaluate";
                return finalSelections;
            }
            Diagnostics.LogDebug(TabName, PluginName, String.Format("MinROI:{0:F2} MaxROI:{1:F2}", MinROI, MaxROI));

            // Example with sorted odds 2, 4, 8, 10, IgnoreFav off and MinROI 5: top-down keeps
            // 2|4|8 (ROI 14.29) and stops at 2.56 when 10 joins; bottom-up keeps 4|8|10 (ROI
            // 110.53) and stops at 2.56 when 2 joins.
            if (Direction == 1)
                finalSelections = GetROIFromTopToBottom(theRunners, MaxOdds);
            else
                finalSelections = GetROIFromBottomToTop(theRunners, MaxOdds);

            if (!String.IsNullOrEmpty(finalSelections))
            {
                Diagnostics.LogDebug(TabName, PluginName, String.Format("FinalSelections:{0}", finalSelections));
            }

            return finalSelections;

        }

        /// <summary>
        /// Grows the block runners[nStart..i] one runner at a time, starting with two, and keeps
        /// the last block whose ROI is valid. The first invalid block ends the search, so if the
        /// first block already exceeds MaxROI the result is empty. With positive odds, each added
        /// runner raises the book, so ROI falls as the block grows.
        /// </summary>
        private string GetROIFromTopToBottom(List<RaceRunner> theRunners, double maxOdds)
        {
            //Loop through the runners from top to bottom, then calculate the ROI. Just prior to when we go over the ROI we know we have the correct runners
            //Get the selctions, loop through subsets work our way up to the whole field

            string finalSelections = String.Empty;
            double dROI = 0d;
            bool bStop = false;
            // With IgnoreFav set, index 0 is skipped and the first block is runners 1 and 2.
            int nStart = IgnoreFav ? 1 : 0;

            for (int i = nStart + 1; !bStop && i < theRunners.Count; i++)
            {
                // Runners above maxOdds are dropped, so a block can shrink to one runner or none;
                // a single runner at odds 3 scores 200, and an empty block scores 0 and ends the
                // search.
                List<RaceRunner> theSubSet = GetRunnerSubset(theRunners, nStart, i, maxOdds);
                if (theSubSet != null)
                {
                    dROI = GetROI(theSubSet);
                    Diagnostics.LogDebug(TabName, PluginName, String.Format("ROI:{0:F2} Selections:{1}", dROI, GetSelectionString(theSubSet)));
                    if (IsValidROI(dROI))
                    {
                        finalSelections = GetSelectionString(theSubSet);
                    }
                    else
                    {
                        //We have gone outside the ROI limits so best to stop looking
                        bStop = true;
                    }
                }
            }

            return finalSelections;
        }

        /// <summary>
        /// Grows the block runners[i..last] toward the front, starting with the last two, and keeps
        /// the last valid block. Blocks left with fewer than two runners after the MaxOdds filter
        /// are skipped rather than ending the search.
        /// </summary>
        private string GetROIFromBottomToTop(List<RaceRunner> theRunners, double maxOdds)
        {
            //Lets go from bottom to top.
            string finalSelections = String.Empty;
            double dROI = 0d;
            bool bStop = false;
            int nStop = IgnoreFav ? 1 : 0; //This is effectively the favourite;

            // i stops at nStop, so with IgnoreFav set, index 0 never joins a block.
            for (int i = theRunners.Count - 2; !bStop && i >= nStop; i--)
            {
                List<RaceRunner> theSubSet = GetRunnerSubset(theRunners, i, theRunners.Count - 1, maxOdds);
                if (theSubSet != null && theSubSet.Count > 1)
                {
                    dROI = GetROI(theSubSet);
                    Diagnostics.LogDebug(TabName, PluginName, String.Format("ROI:{0:F2} Selections:{1}", dROI, GetSelectionString(theSubSet)));
                    if (IsValidROI(dROI))
                    {
                        finalSelections = GetSelectionString(theSubSet);
                    }
                    else
                    {
                        //We have gone outside the ROI limits so best to stop looking
                        bStop = true;
                    }
                }
            }

            return finalSelections;
        }

        /// <summary>
        /// Always rejects NaN and non-positive ROI; a zero bound disables that limit. With MinROI
        /// 10 and MaxROI 50, 33.33 passes while 5 and 60 fail.
        /// </summary>
        private bool IsValidROI(double ROI)
        {
            if (double.IsNaN(ROI) || ROI <= 0d) return false;
            if (MinROI > 0d && ROI < MinROI) return false;
            if (MaxROI > 0d && ROI > MaxROI) return false;
            return true;
        }

        /// <summary>
        /// Joins selection IDs with '|' in list order, the same separator the incoming selections
        /// are split on; an empty list gives an empty string.
        /// </summary>
        private string GetSelectionString(List<RaceRunner> sels)
        {
            string finalSelections = String.Empty;
            for (int n = 0; n < sels.Count; n++)
            {
                if (n == 0)
                    finalSelections = sels[n].SelectionID.ToString();
                else
                    finalSelections = String.Format("{0}|{1}", finalSelections, sels[n].SelectionID);
            }
            return finalSelections;
        }

        /// <summary>
        /// Builds the log text, for example "101 (2.50)|102 (4.00)".
        /// </summary>
        private string GetSelectionAndOddsString(List<RaceRunner> sels)
        {
            string finalSelections = String.Empty;
            if (sels == null)
                return finalSelections;
            for (int n = 0; n < sels.Count; n++)
            {
                if (n == 0)
                    finalSelections = String.Format("{0} ({1:F2})", sels[n].SelectionID, sels[n].Odds);
                else
                    finalSelections = String.Format("{0}|{1} ({2:F2})", finalSelections, sels[n].SelectionID, sels[n].Odds);
            }
            return finalSelections;
        }

        /// <summary>
        /// Bounds are inclusive and list order is kept; the result is a new list, never null,
        /// though possibly empty.
        /// </summary>
        private List<RaceRunner> GetRunnerSubset(List<RaceRunner> runners, int startRunner, int stopRunner, double maxOdds)
        {
            List<RaceRunner> runnerSubset = new List<RaceRunner>();
            for (int n = startRunner; n <= stopRunner; n++)
            {
                if (runners[n].Odds <= maxOdds) //Only add the runner if its odds are not above the maximum
                    runnerSubset.Add(runners[n]);
            }
            return runnerSubset;
        }

        /// <summary>
        /// Computes the dutch return: P is the product of the odds, S is the sum of P/odds, and ROI
        /// is (P−S)/S×100 rounded to two places, which equals (1/Σ(1/odds) − 1)×100. For odds 2 and
        /// 4, P is 8, S is 4+2 = 6, and ROI is 33.33.
        /// </summary>
        private double GetROI(List<RaceRunner> sels)
        {
            if (sels == null || sels.Count == 0)
                return 0d;

            double dBookIfWin = 0, dProductBackPrice = 1;
            double dBookIfWinSansThisRunner, dROI;

            for (int n = 0; n < sels.Count; n++)
            {
                dBookIfWin += (1 / sels[n].Odds);
                dProductBackPrice *= sels[n].Odds;
            }
            dBookIfWinSansThisRunner = 0;
            for (int n = 0; n < sels.Count; n++)
            {
                dBookIfWinSansThisRunner += (dProductBackPrice / sels[n].Odds);
            }

            dROI = Math.Round(((dProductBackPrice - dBookIfWinSansThisRunner) / dBookIfWinSansThisRunner) * 100, 2, MidpointRounding.AwayFromZero);

            return dROI;
        }

        /// <summary>
        /// Returns the first index of the selection in theRace.Runners, -1 when it is absent, or -2
        /// when the array is null.
        /// </summary>
        private static int GetIndexFromSelectionID(BetfairRaces theRace, int nSelectionID)
        {
            int nIndex = -1;
            if (theRace.Runners == null)
                return -2;
            for (int n = 0; n < theRace.Runners.Length && nIndex == -1; n++)
            {
                if (theRace.Runners[n].SelectionID == nSelectionID)
                    nIndex = n;
            }
            return nIndex;
        }

        //This just ranks the runners with out affecting the order
        private List<RaceRunner> RankRunners(BetfairRaces globalRaceInfo, BetParameters Parameters)
        {
            List<RaceRunner> theRunners = new List<RaceRunner>();
            foreach (BetfairRunnerInfo theRM in globalRaceInfo.MarketInfo.Runners)
            {
                if (!theRM.NonRunner)
                {
                    RaceRunner oRaceRunner = new RaceRunner();
                    oRaceRunner.SelectionID = theRM.SelectionID;
                    // On the GetSelections path PreConditions has already rejected BetType 1, so
                    // the back price is used there.
                    oRaceRunner.Odds = (Parameters.BetType == 1)
                        ? theRM.Lay1Price : theRM.Back1Price;
                    // For example, odds 4 gives a BookValue of 25.
                    oRaceRunner.BookValue = Math.Round(100 / oRaceRunner.Odds, 2);
                    theRunners.Add(oRaceRunner);
                }
            }
            //Now rank the runners in their existing order
            if (theRunners.Count > 0)
            {
                // Rank rises only when a runner's odds exceed the previous runner's, so unsorted
                // odds 3, 2, 5 are ranked 1, 1, 2.
                int nRank = 1;
                theRunners[0].Rank = nRank;
                for (int n = 1; n < theRunners.Count; n++)
                {
                    if (theRunners[n].Odds > theRunners[n - 1].Odds)
                        nRank++;
                    theRunners[n].Rank = nRank;
                }
            }
            else
            {
                // Null rather than an empty list; CheckMaxBook reports "No prices to evaluate" for
                // it.
                theRunners = null;
            }
            return theRunners;
        }

        //This sorts then ranks the runners by odds
        private List<RaceRunner> SortAndRankRunners(BetfairRaces globalRaceInfo, BetParameters Parameters)
        {
            List<RaceRunner> theRunners = new List<RaceRunner>();
            foreach (BetfairRunnerInfo theRM in globalRaceInfo.MarketInfo.Runners)
            {
                if (!theRM.NonRunner)
                {
                    RaceRunner oRaceRunner = new RaceRunner();
                    oRaceRunner.SelectionID = theRM.SelectionID;
                    oRaceRunner.Odds = (Parameters.BetType == 1)
                        ? theRM.Lay1Price : theRM.Back1Price;
                    oRaceRunner.BookValue = Math.Round(100 / oRaceRunner.Odds, 2);
                    theRunners.Add(oRaceRunner);
                }
            }
            //Now sort the input list in order of Odds
            if (theRunners.Count > 0)
            {
                // Ascending odds put the shortest price at index 0, which IgnoreFav then skips;
                // List.Sort is not stable, so runners with tied odds may come in any order.
                theRunners.Sort((x, y) =>
                {
                    return x.Odds.CompareTo(y.Odds);
                });
                // Tied odds share a rank, so 2, 2, 3 are ranked 1, 1, 2.
                int nRank = 1;
                theRunners[0].Rank = nRank;
                for (int n = 1; n < theRunners.Count; n++)
                {
                    if (theRunners[n].Odds > theRunners[n - 1].Odds)
                        nRank++;
                    theRunners[n].Rank = nRank;
                }
            }
            else
            {
                theRunners = null;
            }
            return theRunners;
        }

    }
}
