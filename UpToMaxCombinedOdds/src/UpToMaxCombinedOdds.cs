/*
 * Filters a pipe-separated list of back or lay selections so that their combined odds stay within
 * a configured maximum, acting as a post-select plugin. Settings arrive as one encoded string in
 * Initialise or come from the config dialog in Config, and SaveConfig writes them back in the same
 * five-field order, so reading and writing must stay in step. GetSelections passes each non-empty
 * list to CheckCombinedOdds. That method looks up each runner's price through
 * GetIndexFromSelectionID, accepts runners in list order until the running total would pass
 * MaxOdds, and then checks the minimum and maximum count. Diagnostics appends each check's odds,
 * total and result to a dated debug log per system.
 */
using System;
using System.IO;
using System.Windows.Forms;
using MIVEFEN.Data;
using TBE.PluginsInterface;
using MIVEFEN.Utils;


namespace UpToMaxCombinedOdds
{
    public class UpToMaxCombinedOdds : IPostSelectPluginInterface
    {

        /// <summary>
        /// Set to true only when Initialise parses every setting or when the dialog is confirmed in
        /// Config.
        /// </summary>
        private bool Initialised = false;
        private string PluginName = "UpToMaxCombinedOdds";
        private string TabName = string.Empty;
        private int Sport = 3;
        private int MinSelections = 0;
        private int MaxSelections = 0;
        private double MaxOdds = 0;
        private bool UseBSP = false;
        /// <summary>
        /// Chooses how odds are combined: 1 adds (odds - 1) per runner, 2 multiplies the (odds - 1)
        /// terms, and any other value adds the raw odds; methods 1 and 2 compare and report the
        /// total plus one.
        /// </summary>
        private int OddsMethod = 0;
        private int PluginType = 3;
        private bool Configurable = true;
        /// <summary>
        /// Encoded settings string, either as received in Initialise or as last produced by
        /// SaveConfig; Config returns it unchanged when the dialog is cancelled.
        /// </summary>
        private string PluginParams = string.Empty;


        // Interface functions
        public string GetName()
        {
            return this.PluginName;
        }
        public int GetSport()
        {
            return this.Sport;
        }
        public int GetType()
        {
            return this.PluginType;
        }
        public bool IsInitialised()
        {
            return this.Initialised;
        }
        
        /// <summary>
        /// Expects the decoded string as Min|Max|MaxOdds|OddsMethod with an optional fifth UseBSP
        /// field; with fewer than four parts or a blank first part, no setting changes and the
        /// current Initialised flag is returned.
        /// </summary>
        public bool Initialise(string sTabName, string sParameters)
        {
            this.TabName = sTabName;
            this.PluginParams = sParameters;
            string[] par = Utils.EDCode(sParameters, false).Split('|');
            if (par.Length >= 4 && par[0].Trim() != string.Empty)
            {
                try
                {
                    // Convert throws on any non-numeric part, which lands in the catch; that
                    // resets every setting to zero or false without marking the plugin
                    // initialised.
                    this.MinSelections = Convert.ToInt32(par[0]);
                    this.MaxSelections = Convert.ToInt32(par[1]);
                    this.MaxOdds = Convert.ToDouble(par[2]);
                    this.OddsMethod = Convert.ToInt32(par[3]);
                    // Raises Max to Min, so Min 3 and Max 1 become 3 and 3; this lets
                    // CheckCombinedOdds accept enough runners to pass its count check.
                    if(this.MaxSelections < this.MinSelections)
                    {
                        this.MaxSelections = this.MinSelections;
                    }

                    // A four-part string carries no BSP flag, so UseBSP keeps its current value.
                    if (par.Length > 4)
                    {
                        this.UseBSP = Convert.ToBoolean(par[4]);
                    }
                    this.Initialised = true;
                }
                catch
                {
                    this.MinSelections = 0;
                    this.MaxSelections = 0;
                    this.MaxOdds = 0;
                    this.OddsMethod = 0;
                    this.UseBSP = false;
                }
            }
            return this.Initialised;
        }
        public bool IsConfigurable()
        {
            return this.Configurable;
        }
        /// <summary>
        /// Seeds the dialog with the current settings and copies them back and re-encodes them only
        /// on OK; the form is disposed whichever button closed it.
        /// </summary>
        public string Config()
        {
            UpToMaxCombinedOddsConfig frm = new UpToMaxCombinedOddsConfig();
            frm.TabName = this.TabName;
            frm.PluginParams = this.PluginParams;
            frm.MinSelections = this.MinSelections;
            frm.MaxSelections = this.MaxSelections;
            frm.MaxOdds = this.MaxOdds;
            frm.UseBSP = this.UseBSP;
            frm.OddsMethod = this.OddsMethod;
            if (frm.ShowDialog() == DialogResult.OK)
            {
                this.MinSelections = frm.MinSelections;
                this.MaxSelections = frm.MaxSelections;
                this.MaxOdds = frm.MaxOdds;
                this.UseBSP = frm.UseBSP;
                this.OddsMethod = frm.OddsMethod;
                this.PluginParams = SaveConfig();
                this.Initialised = true;
            }
            frm.Dispose();
            return this.PluginParams;
        }
        
        /// <summary>
        /// Re-encodes the current settings so the host receives the same format that Initialise
        /// reads.
        /// </summary>
        public string GetConfigDetails()
        {
            this.PluginParams = SaveConfig();
            return this.PluginParams;
        }

        /// <summary>
        /// backSelections and laySelections are replaced in place by their filtered lists, and an
        /// empty list is left as it is; when the lay check runs it resets errorMsg, so only its own
        /// outcome survives.
        /// </summary>
        public void GetSelections(int TabID, BetParameters Parameters, BetCriteria Criteria, BetfairRaces globalRaceDetails, MonitoredRaces systemRaceDetails, ref string backSelections, ref string laySelections, out string errorMsg)
        {
            errorMsg = string.Empty;
            if (PreConditions(Parameters, Criteria, globalRaceDetails))
            {
                if (!string.IsNullOrEmpty(backSelections))
                {
                    backSelections = CheckCombinedOdds(Criteria, globalRaceDetails, systemRaceDetails, backSelections, 0, ref errorMsg);
                }
                if (!string.IsNullOrEmpty(laySelections))
                {
                    // nBetType 1 makes CheckCombinedOdds read lay prices, and 0 makes it read back
                    // prices.
                    laySelections = CheckCombinedOdds(Criteria, globalRaceDetails, systemRaceDetails, laySelections, 1, ref errorMsg);
                }
            }
            else
            {
                backSelections = string.Empty;
                laySelections = string.Empty;
                errorMsg = "PLUGIN: UpToMaxCombinedOdds - Invalid pre-conditions - ??";
            }
        }

        // Member functions
        private bool PreConditions(BetParameters Parameters, BetCriteria Criteria, BetfairRaces globalRaceDetails)
        {
            int Area = globalRaceDetails.Sport;
            return true;
        }

        private string SaveConfig()
        {
            // The field order and the | separator must match what Initialise and the dialog's
            // LoadConfig split on; UseBSP is written as True or False so that Convert.ToBoolean
            // can read it back.
            return Utils.EDCode(string.Format("{0}|{1}|{2}|{3}|{4}", this.MinSelections, this.MaxSelections, this.MaxOdds, this.OddsMethod, this.UseBSP), true);
        }

        /// <summary>
        /// Returns the accepted prefix of selectionsToCheck, joined with |. It returns an empty
        /// string instead when bets were already attempted on the race, when a runner's odds cannot
        /// be found or fall outside 1.01 to 1000, or when the accepted count falls outside Min to
        /// Max.
        /// </summary>
        private string CheckCombinedOdds(BetCriteria Criteria, BetfairRaces globalRaceDetails, MonitoredRaces systemRaceDetails, string selectionsToCheck, int nBetType, ref string errorMsg)
        {
            errorMsg = string.Empty;
            // Once any bet has been attempted for this race, no further selections are passed on.
            if (systemRaceDetails.AttemptedBets != null && systemRaceDetails.AttemptedBets.Count > 0)
            {
                return string.Empty;
            }
            string[] selections = selectionsToCheck.Split('|');
            if (selections.Length == 0)
            {
                return string.Empty;
            }
            string selectionsToReturn = string.Empty;
            string detail = string.Empty;
            bool maxReached = false;
            int j = 0;
            int i = 0;
            double combinedOdds = 0;
            double odds = 0;
            double newCombinedOdds = 0;
            int noToAccept = 0;

            // The loop stops at the first runner that is missing or has invalid odds (j below
            // zero), at the first runner that would push the total over MaxOdds, once
            // MaxSelections runners have been accepted, or at the end of the list; with
            // MaxSelections 0 it never runs.
            while (j >= 0 && !maxReached && noToAccept < MaxSelections && i < selections.Length)
            {
                // Each entry's selection ID is the part before the first underscore, so "1234_x"
                // looks up runner 1234.
                int SelectionID = Convert.ToInt32(selections[i].Split('_')[0]);
                j = GetIndexFromSelectionID(globalRaceDetails, SelectionID);
                if (j >= 0)
                {
                    if (this.UseBSP)
                    {
                        // With BSP on, a positive InPlayDelay reads ActualSPPrice and anything
                        // else reads NearSPPrice, for both back and lay.
                        if (globalRaceDetails.InPlayDelay > 0)
                        {
                            odds = globalRaceDetails.MarketInfo.Runners[j].ActualSPPrice;
                        }
                        else 
                        {
                            odds = globalRaceDetails.MarketInfo.Runners[j].NearSPPrice;
                        }
                    }
                    else
                    {
                        // Odds check
                        if (nBetType == 1)  // Lay
                        {
                            odds = globalRaceDetails.MarketInfo.Runners[j].Lay1Price;
                        }
                        else  // Back
                        {
                            odds = globalRaceDetails.MarketInfo.Runners[j].Back1Price;
                        }
                    }
                    // Out-of-range odds are treated like a missing runner: the loop ends and every
                    // selection is later cleared.
                    if(odds < 1.01 || odds > 1000)
                    {
                        // invalid odds
                        j = -1;
                    }
                }
                if (j >= 0)
                {
                    // Collects the odds of each priced runner for the debug log, including the
                    // runner that breaks the limit.
                    detail = detail == string.Empty ? odds.ToString("F2") : string.Format("{0},{1}", detail, odds.ToString("F2"));
                    switch (this.OddsMethod)
                    {
                        case 1:  // NormalisedOdds
                            // Example with MaxOdds 6 and odds 3.0 then 4.5: the totals are 2 and
                            // 5.5, checked as 3 and 6.5, so the second runner is rejected.
                            newCombinedOdds = combinedOdds + (odds - 1);
                            if ((newCombinedOdds + 1) <= this.MaxOdds)
                            {
                                combinedOdds = newCombinedOdds;
                                noToAccept++;
                                selectionsToReturn = selectionsToReturn == string.Empty ? selections[i] : string.Format("{0}|{1}", selectionsToReturn, selections[i]);
                            }
                            else
                            {
                                maxReached = true;
                                // The rejected total is still stored so that the log shows the
                                // value that crossed the limit.
                                combinedOdds = newCombinedOdds;
                            }
                            break;
                        case 2:  // NormalisedOddsMultiplied
                            // The first accepted runner seeds the product; odds 3.0 then 4.5 give
                            // 2 and then 2 × 3.5 = 7, checked as 8.
                            newCombinedOdds = noToAccept == 0 ? (odds - 1) : combinedOdds * (odds - 1);
                            if ((newCombinedOdds + 1) <= this.MaxOdds)
                            {
                                combinedOdds = newCombinedOdds;
                                noToAccept++;
                                selectionsToReturn = selectionsToReturn == string.Empty ? selections[i] : string.Format("{0}|{1}", selectionsToReturn, selections[i]);
                            }
                            else
                            {
                                maxReached = true;
                                combinedOdds = newCombinedOdds;
                            }
                            break;
                        default:  // NormalOdds
                            // Example with MaxOdds 10 and odds 3.0, 4.5 and 5.0: the totals 3 and
                            // 7.5 are accepted, 12.5 exceeds 10, and two runners are returned.
                            newCombinedOdds = combinedOdds + odds;
                            if (newCombinedOdds <= this.MaxOdds)
                            {
                                combinedOdds = newCombinedOdds;
                                noToAccept++;
                                selectionsToReturn = selectionsToReturn == string.Empty ? selections[i] : string.Format("{0}|{1}", selectionsToReturn, selections[i]);
                            }
                            else
                            {
                                maxReached = true;
                                combinedOdds = newCombinedOdds;
                            }
                            break;
                    }
                }
                i++;
            }

            // Adds back the 1 that was removed per runner, so the logged total is on the same
            // scale as MaxOdds.
            switch(this.OddsMethod)
            {
                case 1:  // NormalisedOdds
                    combinedOdds += 1;
                    break;
                case 2:  // NormalisedOddsMultiplied
                    combinedOdds += 1;
                    break;
            }

            // j keeps its last value after the loop, so -1 here means the final lookup found no
            // runner or found invalid odds.
            if (j == -1)
            {
                selectionsToReturn = string.Empty;
                errorMsg = "PLUGIN: UpToMaxCombinedOdds - Unable to determine odds";
            }
            else
            {
                detail = string.Format("{0} {1}: Odds checked: {2}", globalRaceDetails.StartTime, globalRaceDetails.Venue, detail);
                detail = string.Format("{0} => Combined Odds: {1:F2}", detail, combinedOdds);
                Diagnostics.LogDebug(PluginName, Criteria.Title, detail);
                Diagnostics.LogDebug(PluginName, Criteria.Title, selectionsToReturn);
                // The loop stops at MaxSelections, so this clears the list when fewer than
                // MinSelections runners fit under MaxOdds.
                if (noToAccept < this.MinSelections || noToAccept > this.MaxSelections)
                {
                    selectionsToReturn = string.Empty;
                    Diagnostics.LogDebug(PluginName, Criteria.Title, string.Format("Too few qualifying selections ({0}) - final selections cleared", noToAccept));
                    errorMsg = string.Format("PLUGIN: UpToMaxCombinedOdds - Too few qualifying selections ({0})", noToAccept);
                }
            }
            
            return selectionsToReturn;
        }
 
        /// <summary>
        /// Returns -2 when the race, its market info or its runner array is null, -1 when no runner
        /// has the ID, and otherwise the index of the first match.
        /// </summary>
        private static int GetIndexFromSelectionID(BetfairRaces theRace, int nSelectionID)
        {
            if (theRace == null || (theRace.MarketInfo == null) || (theRace.MarketInfo.Runners == null))
            {
                return -2;
            }
            int nIndex = -1;
            for (int i = 0; (i < theRace.MarketInfo.Runners.Length) && (nIndex == -1); i++)
            {
                if (theRace.MarketInfo.Runners[i].SelectionID == nSelectionID)
                {
                    nIndex = i;
                }
            }
            return nIndex;
        }
    }

    public static class Diagnostics
    {
        /// <summary>
        /// Appends one timestamped line to StartupPath/Logs/{system}_{plugin}_Debug_{date}.txt,
        /// opening and closing the file on each call; any failure, such as a missing Logs folder,
        /// is swallowed so that logging never interrupts selection.
        /// </summary>
        public static void LogDebug(string pluginName, string systemName, string message)
        {
            StreamWriter w = null;
            try
            {
                w = new StreamWriter(string.Format("{0}/Logs/{1}_{2}_Debug_{3}.txt",
                                    Application.StartupPath, systemName, pluginName, DateTime.Now.ToString("yyyy-MM-dd")), true);
                w.Write(string.Format("{0:T}: ", DateTime.Now));
                w.WriteLine(message);
            }
            catch { }
            finally
            {
                if (w != null)
                {
                    w.Close();
                }
            }
        }
    }
}
