/*
 * Filters a host's back and lay selection lists by the race's total book value, the implied
 * probability of each runner as a percentage. A list is kept only if the summed book value of
 * runners ranked MinRank to MaxRank reaches MinimumBookValue; otherwise it is cleared and an error
 * message returned. Settings arrive as an encoded pipe-separated string in Initialise, can be
 * edited through the MinBookValueConfig dialog in Config, and are re-encoded by SaveConfig.
 * GetSelections calls CheckMaxBook once per non-empty list, and CheckMaxBook ranks the runners
 * still in the race by their best back or lay price through GetAndRankRunners.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MIVEFEN.Utils;
using MIVEFEN.Data;
using TBE.PluginsInterface;

namespace MinBookValue
{
    public class MinBookValue : IPostSelectPluginInterface
    {
        string PluginName = "MinBookValue";
		int Sport = 3;
        int PluginType = 3;
        bool Configurable = true;
        /// <summary>
        /// Set true only by a successful parse in Initialise or by a saved dialog in Config;
        /// nothing here sets it back to false.
        /// </summary>
        bool Initialised = false;
        /// <summary>
        /// Kept in encoded form so Config can hand it to the dialog and return it unchanged on
        /// Cancel.
        /// </summary>
        string PluginParams = string.Empty;
        string TabName = string.Empty;

        /// <summary>
        /// These defaults are also restored by the parse-failure paths here and in the dialog:
        /// ranks 1 to 50 inclusive, minimum book 100.
        /// </summary>
        int      MinRank = 1;
        int      MaxRank = 50;
        double   MinimumBookValue = 100;
        
        //*********************************************************************************************
        public string GetName()
        {
            return this.PluginName;
        }

        //*********************************************************************************************
        public int GetSport()
        {
            return this.Sport;
        }

        //*********************************************************************************************
        public int GetType()
        {
            // Declaring GetType here hides Object.GetType, so a call through a MinBookValue
            // reference returns this int rather than a Type.
            return this.PluginType;
        }

        //*********************************************************************************************
        public bool IsInitialised()
        {
            return this.Initialised;
        }

        //*********************************************************************************************
        public bool Initialise(string sTabName, string sParameters)
        {
            this.TabName = sTabName;
            this.PluginParams = sParameters;

            // The decoded string must split into exactly three fields,
            // MinRank|MaxRank|MinimumBookValue, with a non-blank first field; otherwise the
            // current values stay and Initialised is returned as it was.
            string[] p = Utils.EDCode(sParameters, false).Split('|');
            if (p.Length == 3 && p[0].Trim() != string.Empty)
            {
                try
                {
                    this.MinRank = Convert.ToInt32(p[0]);
                    this.MaxRank = Convert.ToInt32(p[1]);
                    this.MinimumBookValue = Convert.ToDouble(p[2]);
                    // A reversed range collapses to the single rank MinRank: for example, fields
                    // 10|5|80 give ranks 10 to 10.
                    if (this.MaxRank < this.MinRank) { this.MaxRank = this.MinRank; }
                    this.Initialised = true;
                }
                catch 
                {
                    // Any conversion failure restores all three defaults, including ranks already
                    // parsed, but leaves Initialised unchanged.
                    this.MinRank          = 1;
                    this.MaxRank          = 50;
                    this.MinimumBookValue =  100;
                }
            }
            
            return this.Initialised;
        }

        //*********************************************************************************************
        public bool IsConfigurable()
        {
            return this.Configurable;
        }

        //*********************************************************************************************
        public string Config()
        {
            // The dialog's Load handler re-reads PluginParams, so when that decodes to three
            // fields the ranks and value come from it rather than from the fields set below.
            MinBookValueConfig frmConfig = new MinBookValueConfig();
           
            frmConfig.TabName      = this.TabName;
            frmConfig.PluginParams = this.PluginParams;
            frmConfig.MinRank      = this.MinRank;
            frmConfig.MaxRank      = this.MaxRank;
            frmConfig.MinBookValue = this.MinimumBookValue;
            // Only OK, which the Save button returns, copies the values back and re-encodes them;
            // Cancel returns the previous PluginParams.
            if (frmConfig.ShowDialog() == DialogResult.OK)
            {
                this.MinRank         = frmConfig.MinRank;
                this.MaxRank         = frmConfig.MaxRank;
                this.MinimumBookValue= frmConfig.MinBookValue;
                this.PluginParams    = SaveConfig();
                this.Initialised     = true;
            }
            frmConfig.Dispose();
            return this.PluginParams;
        }

        //*********************************************************************************************
        public string GetConfigDetails()
        {
            // Re-encodes the current fields, so the string reflects the values in use even when
            // Initialise was given one it could not parse.
            this.PluginParams = SaveConfig();
            return this.PluginParams;
        }

        //*********************************************************************************************
        public void GetSelections(int TabID, BetParameters Parameters, BetCriteria Criteria, BetfairRaces globalRaceDetails, MonitoredRaces systemRaceDetails, ref string backSelections, ref string laySelections, out string errorMsg)
        {
            errorMsg = string.Empty;
            
            // When PreConditions fails, both lists are cleared and no price check runs.
            if (PreConditions(Parameters, Criteria, globalRaceDetails))
            {
                if (!string.IsNullOrEmpty(backSelections))
                {
                    // nBetType 0 or 1 selects the back or lay price side in GetAndRankRunners;
                    // when both lists are checked, errorMsg ends up holding the lay check's
                    // message, which is empty if that check passes.
                    backSelections = CheckMaxBook(Parameters, globalRaceDetails, systemRaceDetails, backSelections, 0, out errorMsg);
                }

                if (!string.IsNullOrEmpty(laySelections))
                {
                    laySelections = CheckMaxBook(Parameters, globalRaceDetails, systemRaceDetails, laySelections, 1, out errorMsg);
                }
            }
            else
            {
                backSelections = string.Empty;
                laySelections = string.Empty;
                errorMsg = "PLUGIN: MinBookValue - Invalid pre-conditions - ??";
            }
        }

        //*********************************************************************************************
        bool PreConditions(BetParameters Parameters, BetCriteria Criteria, BetfairRaces globalRaceDetails)
        {
            // Reading Sport dereferences globalRaceDetails, so a null race throws here.
            int SportType = globalRaceDetails.Sport;

            return true; // all ok!
        }

        //*********************************************************************************************
        private string SaveConfig()
        {
            // Produces the same MinRank|MaxRank|MinimumBookValue layout that Initialise and the
            // dialog's LoadConfig split on '|'.
            return Utils.EDCode(string.Format("{0}|{1}|{2}", MinRank, MaxRank, MinimumBookValue), true);
        }

        //*********************************************************************************************
        private string CheckMaxBook(BetParameters Parameters, BetfairRaces globalRaceDetails, MonitoredRaces systemRaceDetails, string selectionsToCheck, int nBetType, out string errorMsg)
        {
            string retVal = string.Empty;
            errorMsg = string.Empty;

            // An earlier attempted bet on this race clears the list without setting errorMsg.
            if (systemRaceDetails.AttemptedBets != null && systemRaceDetails.AttemptedBets.Count > 0)
            { // We have already attempted a bet for this race, so just return
                return string.Empty;
            }

            if (selectionsToCheck.Split('|').Length == 0) { return string.Empty; }

            // The book is measured over all of the race's priced runners, not over the selections,
            // so the list passes or fails as a whole.
            List<RaceRunner> runners = GetAndRankRunners(globalRaceDetails, nBetType);

            // null means no runner still in the race had a positive price on the chosen side.
            if (runners == null)
            {
                retVal = string.Empty;

                errorMsg = "PLUGIN: MinBookValue - No prices to evaluate";
            }
            else
            {
                // Sum the book values for the requested ranking
                double bookValue = 0;
                foreach (RaceRunner r in runners)
                {
                    // Both ends of the rank range are inclusive, and equal odds share a rank, so
                    // tied runners are summed together. For example, odds 2.0, 3.0, 3.0 and 5.0
                    // rank 1, 2, 2 and 3, and with MinRank 1 and MaxRank 2 the sum is 50 + 33.33 +
                    // 33.33 = 116.66.
                    if(r.Rank>=MinRank && r.Rank<=MaxRank)
                    {
                        Console.WriteLine("{0} - {1:F2}", r.SelectionID, r.BookValue);
                        bookValue += r.BookValue;
                    }
                }

                Console.WriteLine("Total book value = {0:F2}", bookValue);

                // The comparison is inclusive, so a total of exactly 100.00 against the default
                // minimum keeps the list.
                if (bookValue >= MinimumBookValue)
                {
                    retVal = selectionsToCheck;
                }
                else
                {
                    retVal = string.Empty;

                    errorMsg = string.Format("PLUGIN: MinBookValue - Book value ({0:F2}) is less than minimum ({1:F2})",
                                             bookValue, MinimumBookValue);

                }
            }   // if (runners == null)

            return retVal;
        }

        //*********************************************************************************************
        private static int GetIndexFromSelectionID(BetfairRaces theRace, int nSelectionID)
        {
            // Returns the first index in theRace.Runners whose SelectionID matches, -1 when none
            // does and -2 when the array is null; the loop condition stops at the first match.
            int nRetVal = -1;

            if (theRace.Runners == null) return -2;

            for (int nIndex = 0; nIndex < theRace.Runners.Length && (nRetVal == -1); nIndex++)
            {
                if (theRace.Runners[nIndex].SelectionID == nSelectionID)
                {
                    nRetVal = nIndex;
                }
            }

            return nRetVal;
        }

        //*********************************************************************************************
        private List<RaceRunner> GetAndRankRunners(BetfairRaces globalRaceInfo, int nBetType)
        {
            // Reads MarketInfo.Runners and skips runners flagged NonRunner.
            List<RaceRunner> runnerDetails = new List<RaceRunner>();

            foreach (BetfairRunnerInfo bri in globalRaceInfo.MarketInfo.Runners)
            {
                if (!bri.NonRunner)
                {
                    RaceRunner rr = new RaceRunner();
                    rr.SelectionID = bri.SelectionID;
                    // The price side follows nBetType: 1 takes the best lay price, and any other
                    // value takes the best back price.
                    rr.Odds        = nBetType == (int)TBE.Common.enumBetType.Lay ? bri.Lay1Price : bri.Back1Price;
                    // This is the implied probability as a percentage, rounded to two places: odds
                    // 3.0 give 33.33 and odds 2.0 give 50. A runner with no offered price is left
                    // out of both the ranking and the sum.
                    rr.BookValue   = Math.Round(100 / rr.Odds, 2);
                    if (rr.Odds > 0) { runnerDetails.Add(rr); }
                }
            }

            if (runnerDetails.Count > 0)
            {
                // Now sort by odds
                runnerDetails.Sort(
                    delegate(RaceRunner x, RaceRunner y) { return x.Odds.CompareTo(y.Odds); });

                // Next we can rank them
                int nRanking = 1;
                // After the ascending sort, rank 1 has the shortest odds, and the rank advances
                // only when odds strictly rise, so equal odds get equal rank.
                runnerDetails[0].Rank = nRanking;
                for (int n = 1; n < runnerDetails.Count; n++)
                {
                    if (runnerDetails[n].Odds > runnerDetails[n - 1].Odds)
                    {
                        nRanking++;
                    }

                    runnerDetails[n].Rank = nRanking;
                }

            }
            else
            {
                // An empty list becomes null, which CheckMaxBook reports as having no prices.
                runnerDetails = null;
            }

            return runnerDetails;
        }
    }

   /// <summary>
   /// Working copy of one runner for a single ranking pass; BookValue is 100 divided by Odds,
   /// rounded to two places.
   /// </summary>
   class RaceRunner
    {
        public long   SelectionID;
        public double Odds;
        public int    Rank;
        public double BookValue;
    }
}
