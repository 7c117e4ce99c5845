using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using TBE.PluginsInterface;
using MIVEFEN.Utils;
using MIVEFEN.Data;

namespace MaxBookValue
{
    /// <summary>
    /// Used to ensure that the overall book value for the runners within the configured rank range is no more than the specified value.
    /// </summary>
    public class MaxBookValue : IPostSelectPluginInterface
    {
        /// <summary>
        /// The defaults here (1, 50, 100) are the same values the catch blocks in Initialise and in
        /// the dialog fall back to, and 1..50 matches the dialog's spin ranges.
        /// </summary>
        private string PluginName = "MaxBookValue";
        private int Sport = 3;
        private int PluginType = 3; // Post Selection
        private Boolean Configurable = true;
        private Boolean Initialised = false;
        private String PluginParams = String.Empty;
        private Int32 MinRank = 1;
        private Int32 MaxRank = 50;
        private double MaximumBookValue = 100.0;

        private string TabName;

        /// <summary>
        /// Return the name of this plugin
        /// </summary>
        /// <returns></returns>
        public string GetName() { return PluginName; }

        /// <summary>
        /// Return the value which represents the type of sport that this plugin supports
        /// </summary>
        /// <returns></returns>
        public int GetSport() { return Sport; }

        /// <summary>
        /// Return the value which represents the type of plugin
        /// </summary>
        /// <returns></returns>
        public int GetType() { return PluginType; }

        /// <summary>
        /// Has this plugin been properly initialised - i.e. have the required configuration values been
        /// read in or been set by the user
        /// </summary>
        /// <returns></returns>
        public bool IsInitialised() { return Initialised; }

        /// <summary>
        /// Receive the params used to configure this plugin - called after the constructor on start-up
        /// </summary>
        /// <param name="sTabName">The name of trading monitor tab using the plugin</param>
        /// <param name="sParameters">Saved plugin parameters</param>
        public bool Initialise(string sTabName, string sParameters)
        {
            TabName = sTabName;
            PluginParams = sParameters;

            string[] arrParams;
            // Expects the three-field "MinRank|MaxRank|MaximumBookValue" layout that SaveConfig
            // writes, decoded with the false flag where SaveConfig encodes with true.
            arrParams = Utils.EDCode(sParameters, false).Split('|');
            // A blank first field or a field count other than three leaves the defaults in place
            // and Initialised false.
            if((arrParams.Length == 3) && (arrParams[0].Trim() != String.Empty))
            {
                try
                {
                    MinRank = System.Convert.ToInt32(arrParams[0]);
                    MaxRank = System.Convert.ToInt32(arrParams[1]);
                    MaximumBookValue = System.Convert.ToDouble(arrParams[2]);
                    // Clamping keeps the rank range non-empty, e.g. 5|3 becomes 5..5.
                    if(MaxRank < MinRank)
                        MaxRank = MinRank;

                    Initialised = true;
                }
                catch
                {
                    // A parse failure part way through may already have overwritten MinRank, so
                    // all three are reset together to avoid a mixed set; Initialised stays false.
                    MinRank = 1;
                    MaxRank = 50;
                    MaximumBookValue = 100;
               }
            }
            return Initialised;
        }

        /// <summary>
        /// Is this plugin configurable by the user
        /// </summary>
        /// <returns></returns>
        public bool IsConfigurable() { return Configurable; }

        /// <summary>
        /// Called to configure the plugin - only happens if the plugin is configurable
        /// </summary>
        /// <returns>Parameters to be saved to give back to the plugin when it is initialised</returns>
        public string Config()
        {
            // The dialog's Load handler re-parses PluginParams, so when it holds three fields it
            // overrides the values copied below.
            MaxBookValueConfig theForm = new MaxBookValueConfig();
            theForm.TabName = TabName;
            theForm.PluginParams = PluginParams;
            theForm.MinRank = MinRank;
            theForm.MaxRank = MaxRank;
            theForm.MaxBookValue = MaximumBookValue;

            if (theForm.ShowDialog() == DialogResult.OK)
            {
                MinRank = theForm.MinRank;
                MaxRank = theForm.MaxRank;
                MaximumBookValue = theForm.MaxBookValue;
                // Params are re-encoded only on OK; Cancel returns the previous PluginParams
                // unchanged.
                PluginParams = SaveConfig();
                Initialised = true;
            }
            // A form shown with ShowDialog is not disposed when it closes, so it is released here.
            theForm.Dispose();

            return PluginParams;
        }

        /// <summary>
        /// Return the currently configured details of this plugin (e.g for logging errors)
        /// </summary>
        /// <returns></returns>
        public string GetConfigDetails()
        {
            PluginParams = SaveConfig();
            return PluginParams;
        }

        /// <summary>
        /// This plugin totals the book value of the runners within the configured rank range and clears the selections
        /// if that total exceeds the configured maximum book value.
        /// </summary>
        /// <param name="TabID">ID of the monitor tab
        /// </param>
        /// <param name="Parameters">Betfair bet parameters
        /// </param>
        /// <param name="Criteria">The monitoring criteria
        /// </param>
        /// <param name="globalRaceDetails">The list of current races from the Betfair feed
        /// </param>
        /// <param name="systemRaceDetails">The races which have been have been selected for betting prior to running this plugin</param>
        /// <param name="backSelections">
        /// backSelections is in/out - containing the the selection list for back bets as selected
        /// by the Trading Engine logic prior to calling this plugin.
        /// The format of this string is the selectionId of the chosen runners concatenated using the | character (e.g. "10456|22344")
        /// </param>
        /// <param name="laySelections">
        /// laySelections is in/out - containing the the selection list for lay bets as selected
        /// by the Trading Engine logic prior to calling this plugin (see above)
        /// </param>
        /// <param name="errorMsg">Any specific error message to report as a result of this plugin when evaluating runners. Return a null or empty string
        /// if there is no error to report.
        /// </param>
        public void GetSelections(int TabID, BetParameters Parameters, 
            BetCriteria Criteria, BetfairRaces globalRaceDetails, 
            MonitoredRaces systemRaceDetails, 
            ref string backSelections, ref string laySelections, out string errorMsg)
        {
            errorMsg = string.Empty;

            if (PreConditions(Parameters, Criteria, globalRaceDetails))
            {
                // Empty lists are left as they are and produce no error message.
                if (!String.IsNullOrEmpty(backSelections))
                    backSelections = CheckMaxBook(Parameters, globalRaceDetails, systemRaceDetails, backSelections, 0, ref errorMsg);

                // CheckMaxBook clears errorMsg on entry, so any message from the back check is
                // replaced by the outcome of the lay check.
                if (!String.IsNullOrEmpty(laySelections))
                    laySelections = CheckMaxBook(Parameters, globalRaceDetails, systemRaceDetails, laySelections, 1, ref errorMsg);
            }
            else
            {
                backSelections = String.Empty;
                laySelections = String.Empty;
                errorMsg = "PLUGIN: MaxBookValue - Invalid pre-conditions - ??";
            }
        }

        private bool PreConditions(BetParameters Parameters, BetCriteria Criteria, BetfairRaces globalRaceDetails)
        {
            Int32 nSport = globalRaceDetails.Sport;
            return true;
        }

        private string SaveConfig() 
        {
            return Utils.EDCode(String.Format("{0}|{1}|{2}", MinRank, MaxRank, MaximumBookValue), true);
        }

 
        private string CheckMaxBook(BetParameters Parameters, BetfairRaces globalRaceDetails, MonitoredRaces systemRaceDetails, string selectionsToCheck, int nBetType, ref string errorMsg) 
        {
            string theResult = String.Empty;
            errorMsg = string.Empty;

            // Once any bet has been attempted, the selections are dropped with no error message.
            if((systemRaceDetails.AttemptedBets != null) && (systemRaceDetails.AttemptedBets.Count > 0))
            {
                // Too late - already selected
                return String.Empty;
            }

            if(selectionsToCheck.Split('|').Length == 0)
                return String.Empty;

            // Ranking is rebuilt on every call and priced by nBetType, so the back check uses
            // back prices and the lay check lay prices.
            List<RaceRunner> lstRunners = GetAndRankRunners(globalRaceDetails, nBetType);
            if(lstRunners == null)
            {
                theResult = String.Empty;
                errorMsg = "PLUGIN: MaxBookValue - No prices to evaluate";
            }
            else
            {
                // Tied runners share a rank, so more runners than MaxRank - MinRank + 1 can be
                // counted. Example: book values 50.00, 33.33 and 20.00 in range give 103.33, which
                // exceeds 100.
                double dBookValue = 0.0;
                foreach(RaceRunner theRunner in lstRunners)
                    if((theRunner.Rank >= MinRank) && (theRunner.Rank <= MaxRank))
                        dBookValue += theRunner.BookValue;

                // A total exactly equal to the maximum still passes.
                if(dBookValue <= MaximumBookValue)
                    theResult = selectionsToCheck;
                else
                {
                    // All or nothing: the whole selection string is cleared, not only the runners
                    // in range.
                    theResult = String.Empty;
                    errorMsg = String.Format("PLUGIN: MaxBookValue - Book value ({0:F2}) exceeds maximum ({1:F2})", dBookValue, MaximumBookValue);
                }
            }
            return theResult;
        }

        /// <summary>
        /// Returns -2 when there is no runner array, -1 when the ID is absent, and otherwise the
        /// first matching index.
        /// </summary>
        private static Int32 GetIndexFromSelectionID(BetfairRaces theRace, Int32 nSelectionID)
        {
            Int32 nIndex = -1;
            if(theRace.Runners == null)
                return -2;

            for(Int32 nI = 0; (nI < theRace.Runners.Length) && (nIndex == -1); nI++)
            {
                if(theRace.Runners[nI].SelectionID == nSelectionID)
                    nIndex = nI;
            }

            return nIndex;
        }
        /// <summary>
        /// Returns the current odds ranking of runners
        /// </summary>
        /// <param name="globalRaceInfo"></param>
        /// <returns></returns>
        private List<RaceRunner> GetAndRankRunners(BetfairRaces globalRaceInfo, int nBetType)
        {
            List<RaceRunner> lstRunners = new List<RaceRunner>();
            foreach(BetfairRunnerInfo info in globalRaceInfo.MarketInfo.Runners)
            {
                // Non-runners are neither priced nor ranked, so they never count toward the book.
                if(!info.NonRunner)
                {
                    RaceRunner theRunner = new RaceRunner();
                    theRunner.SelectionID = info.SelectionID;
                    // Use back or lay to reflect what we are doing
                    theRunner.Odds = (nBetType == (int)TBE.Common.enumBetType.Lay) ? info.Lay1Price : info.Back1Price;
                    // Implied percentage rounded to 2 dp: odds 2.0 give 50.00 and odds 3.0 give
                    // 33.33. A runner with no offered price is left out of both the ranking and
                    // the sum.
                    theRunner.BookValue = Math.Round((100.0 / theRunner.Odds), 2);
                    if(theRunner.Odds > 0)
                        lstRunners.Add(theRunner);
                }
            }

            if(lstRunners.Count > 0)
            {
                // Sort the list of runners into ascending order of price
                lstRunners.Sort((x, y) => (x.Odds.CompareTo(y.Odds)));

                // Rank the runners
                Int32 nRank = 1;
                // Dense ranking: odds 2.0, 2.0 and 3.5 give ranks 1, 1 and 2, with no gap after a
                // tie.
                lstRunners[0].Rank = nRank;
                for(Int32 i = 1; i < lstRunners.Count; i++)
                {
                    if(lstRunners[i].Odds > lstRunners[i - 1].Odds)
                        nRank++;
                    lstRunners[i].Rank = nRank;
                }
            }
            else
                lstRunners = null;
                 
            return lstRunners;
        }


    }

    /// <summary>
    /// A per-call working record built from the market's runners in GetAndRankRunners.
    /// </summary>
    class RaceRunner
    {
        public Int64 SelectionID;
        public double Odds;
        public Int32 Rank;
        public double BookValue;
    }

}
