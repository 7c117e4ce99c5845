/*
 * Picks one horse to lay from the system's own lay selections by comparing each runner's best lay
 * price in a stored first snapshot with its lay price in the current market. GetSelections first
 * checks that the race is horse racing with all runners ticked. It then has GetValidSelections
 * split the incoming selection string and locate each runner through the index helpers, while
 * GetSnapshotMovement reads both prices and their difference. Runners whose first price lies from
 * 3 to 4.9 and whose current price lies from 1.01 to 5 are kept. The one with the largest movement
 * replaces laySelections, and each runner's figures go to a daily debug log.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO;

using MIVEFEN.Data;
using MIVEFEN.Utils;
using TBE.PluginsInterface;

namespace LayTrader
{
    /// <summary>
    /// Keeps TabName and PluginParams between calls: Initialise sets them, and they feed the log
    /// file name, the config dialog and what Config and GetConfigDetails return.
    /// </summary>
    public class LayTrader : ICustomSelectPluginInterface
    {
        /// <summary>
        /// Reported by IsConfigurable; nothing in this class sets it to true.
        /// </summary>
        private bool Configurable = false;
        /// <summary>
        /// Becomes true only inside Initialise, and nothing here resets it.
        /// </summary>
        private bool Initialised = false;
        private string PluginName = "LayTrader";
        private int Sport = 1;          // Horse racing
        private int PluginType = 4;     // Custom selection
        /// <summary>
        /// Stays null until Initialise runs; it is used as the systemName part of the debug log
        /// file name.
        /// </summary>
        private string TabName;
        private string PluginParams = String.Empty;

        /// <summary>
        /// Lower bound for a runner's first-snapshot lay price; the bounds are inclusive, so 3.0
        /// qualifies.
        /// </summary>
        private const double CutOff1Odds = 3;
        /// <summary>
        /// Upper bound for the first-snapshot lay price: 4.9 qualifies, 4.95 does not.
        /// </summary>
        private const double CutOff2Odds = 4.9;
        /// <summary>
        /// Upper bound for the current-market lay price; its lower bound is the fixed 1.01 used in
        /// GetValidSelections.
        /// </summary>
        private const double CutOff3Odds = 5;

        /// <summary>
        /// One candidate runner: its selection id, its lay price in each snapshot and the change
        /// between them.
        /// </summary>
        public class LayTraderRunner
        {
            public int SelectionID;
            public bool NonRunner;
            public double Snap1Odds;
            public double Snap2Odds;
            /// <summary>
            /// Current lay price minus first lay price, rounded to two decimals; GetSelections
            /// sorts on this value.
            /// </summary>
            public double Movement;
        }

        public static class Diagnostics
        {
            public static void LogDebug(string pluginName, string systemName, string message)
            {
                StreamWriter diagnosticsFile = null;
                try
                {
                    // The second argument true appends, so every call on the same day adds to one
                    // file, for example Logs/<tab>_LayTrader_Debug_<yyyy-MM-dd>.txt under the
                    // startup folder.
                    diagnosticsFile = new StreamWriter(string.Format("{0}/Logs/{1}_{2}_Debug_{3}.txt", Application.StartupPath, systemName, pluginName, DateTime.Now.ToString("yyyy-MM-dd")), true);
                    // {0:T} prefixes each entry with the long time pattern of the current culture.
                    diagnosticsFile.Write(string.Format("{0:T}: ", DateTime.Now));
                    diagnosticsFile.WriteLine(message);
                }
                catch
                {
                    //No error handling required if diagnostics cannot be logged
                }
                finally
                {
                    // The writer is null here when the constructor threw, for example because the
                    // Logs folder is absent, so only an opened file is closed.
                    if (diagnosticsFile != null)
                        diagnosticsFile.Close();
                }
            }
        }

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
            this.TabName = sTabName;
            this.PluginParams = sParameters;

            // String.Split always yields at least one element, so a length of 1 means the result
            // of Utils.EDCode contains no '|'; otherwise Initialised keeps its previous value.
            if (Utils.EDCode(sParameters, false).Split('|').Length == 1)
                Initialised = true;

            return Initialised;
        }

        public bool IsConfigurable()
        {
            return Configurable;
        }

        public string Config()
        {
            // The form receives the current tab name and parameters; on OK the parameters are
            // replaced by SaveConfig's result, which is an empty string.
            using (LayTraderConfig theTraderConfig = new LayTraderConfig { TabName = TabName, PluginParams = PluginParams })
            {
                if (theTraderConfig.ShowDialog() == DialogResult.OK)
                    PluginParams = SaveConfig();
            }
            return PluginParams;
        }


        public string GetConfigDetails()
        {
            // Overwrites the stored parameters each time it is called, so it always returns
            // SaveConfig's empty string.
            PluginParams = SaveConfig();
            return PluginParams;
        }

        public void GetSelections(int TabID, BetParameters Parameters, BetCriteria Criteria, BetfairRaces globalRaceDetails, MonitoredRaces systemRaceDetails, List<RaceResult> RaceResults, ref String backSelections, ref String laySelections, out String errorMsg)
        {
            // Only the lay side is ever produced; the incoming back string is cleared on every
            // path.
            backSelections = String.Empty;
            errorMsg = String.Empty;

            //Check Pre-Condition - Overall Pre-Condition is that the system criteria should only select horses - all runners
            if (PreConditions(Parameters, Criteria, globalRaceDetails))
            {
                // Passes the incoming laySelections as the candidate list, so the same ref string
                // is both input and output.
                List<LayTraderRunner> validSelections = GetValidSelections(TabID, globalRaceDetails, laySelections, CutOff1Odds, CutOff2Odds, CutOff3Odds);
                if (validSelections != null)
                {
                    //Sort List by Movements 
                    validSelections.Sort(delegate(LayTraderRunner x, LayTraderRunner y)
                    {
                        // The comparer returns -1 when x has the larger movement, which gives a
                        // descending order. For example, movements 0.70, -0.80 and 0.10 sort as
                        // 0.70, 0.10, -0.80, and index 0 is chosen; ties have no guaranteed order
                        // because List.Sort is unstable.
                        if (x.Movement == y.Movement) return 0;
                        else if (x.Movement > y.Movement) return -1;
                        else return 1;
                    });

                    //Return firt entry
                    laySelections = validSelections[0].SelectionID.ToString();
                }
                else
                {
                    // GetValidSelections returns null rather than an empty list, which covers both
                    // a missing snapshot and no runner inside the cut-offs.
                    errorMsg = "PLUGIN: LayTrader - No potential selections identified";
                    laySelections = String.Empty;
                }
            }
            else
            {
                // Both failed conditions give this same message, and the lay selections are
                // cleared so that nothing is bet.
                errorMsg = "PLUGIN: LayTrader - Invalid pre-conditions - Horse racing required and all runners must be ticked";
                laySelections = String.Empty;
            }
        }

        private bool PreConditions(BetParameters Parameters, BetCriteria Criteria, BetfairRaces globalRaceDetails)
        {
            // True only when the race sport is 1 and the criteria tick all horse runners; either
            // condition failing gives false.
            bool preconditions = false;
            //Check Pre-Condition - Overall Pre-Condition is that the system criteria should only select horses
            if (globalRaceDetails.Sport == 1)
            {
                //AND System criteria needs too - all horse runers ticked
                if (Criteria.Horses.AllRunners)
                    preconditions = true;
            }
            return preconditions;
        }

        private string SaveConfig()
        {
            return String.Empty;
        }

        private int GetSelectionID(string inputString)
        {
            int selectionID = -1;
            // Takes the part before the first '_', so "12345_2" yields 12345.
            string[] splitString = inputString.Split('_');

            //Check to see if split string is valid
            if (splitString.Length > 0)
            {
                //Convert string into int
                try
                {
                    // Convert.ToInt32 throws on text that is not numeric or is out of range, and
                    // the catch turns that into -1.
                    selectionID = Convert.ToInt32(splitString[0]);
                }
                catch
                {
                    selectionID = -1;
                }
            }
            //Return selection id
            return selectionID;
        }

        private List<LayTraderRunner> GetValidSelections(int TabID, BetfairRaces globalRaceDetails, string laySelections, double cutoff1, double cutoff2, double cutoff3)
        {
            // Without a first snapshot no movement can be measured, so the method returns null
            // straight away.
            if (globalRaceDetails != null && globalRaceDetails.Snapshot1 != null)
            {
                // An empty or whitespace-only string returns null here, before any snapshot
                // lookup.
                if (!String.IsNullOrEmpty(laySelections.Trim()))
                {
                    //Split System Selections into its constituent parts
                    string[] splitSelections = laySelections.Split('|');
                    List<LayTraderRunner> objLayTraderRunners = new List<LayTraderRunner>();

                    // Snapshot1 is keyed by tab id; if this tab has no stored snapshot, the loop
                    // is skipped and the empty list produces null.
                    int tabIndex = globalRaceDetails.Snapshot1.IndexOfKey(TabID);
                    if (tabIndex >= 0)
                    {
                        //Iterate through market information of first snapshot so can calc the odds on a tap runner
                        for (int i = 0; i < splitSelections.Length; i++)
                        {
                            string[] splitSelection = splitSelections[i].Split('_');
                            // Each entry has the form "id_..."; an id that cannot be parsed
                            // becomes 0 and is looked up as 0.
                            int selectionID = GetInt(splitSelection[0], 0);

                            // The same snapshot for this tab is fetched on each pass; a runner
                            // absent from it is skipped.
                            BetfairMarketInfo snapshotInfo = (BetfairMarketInfo)globalRaceDetails.Snapshot1.GetByIndex(tabIndex);
                            int snapshotIndex = GetSnapshotIndex(selectionID, snapshotInfo);

                            if (snapshotIndex >= 0)
                            {
                                // The live market is used as the second snapshot, so Snap2 is the
                                // current lay price.
                                BetfairMarketInfo marketInfo = globalRaceDetails.MarketInfo;
                                double dMovement;
                                double dSnap1Odds;
                                double dSnap2Odds;
                                // A negative result means the runner is missing from one of the
                                // runner lists or is marked as a non-runner, so it is dropped
                                // without being logged.
                                int movementResult = GetSnapshotMovement(globalRaceDetails, selectionID, snapshotInfo, marketInfo, out dMovement, out dSnap1Odds, out dSnap2Odds);
                                if (movementResult >= 0)
                                {
                                    //Record Runner Information
                                    LayTraderRunner runnerInfo = new LayTraderRunner();
                                    runnerInfo.SelectionID = selectionID;
                                    runnerInfo.Snap1Odds = dSnap1Odds;
                                    runnerInfo.Snap2Odds = dSnap2Odds;
                                    // Rounding makes near-equal movements compare as equal in the
                                    // sort; the raw odds are kept unrounded.
                                    runnerInfo.Movement = Math.Round(dMovement,2);

                                    Diagnostics.LogDebug(PluginName, TabName, string.Format("{0} Snap1:{1:F2} Snap2:{2:F2} Mvt:{3:F2}", runnerInfo.SelectionID, runnerInfo.Snap1Odds, runnerInfo.Snap2Odds, runnerInfo.Movement));

                                    //Logic for if valid selection go in here
                                    //dmovement - not a factor until we actually get into the cut-offs
                                    if (dSnap1Odds >= cutoff1 && dSnap1Odds <= cutoff2 && dSnap2Odds >= 1.01 && dSnap2Odds <= cutoff3)
                                    {
                                        // Reached only when the first price is within [3, 4.9] and
                                        // the current price is within [1.01, 5]. For example,
                                        // first 4.0 and current 3.2 pass with a movement of -0.80,
                                        // while first 5.2 fails. The -999 default price also fails
                                        // both checks.
                                        objLayTraderRunners.Add(runnerInfo);
                                        Diagnostics.LogDebug(PluginName, TabName, string.Format("{0} added as potential selection", runnerInfo.SelectionID));
                                    }
                                }
                            }
                        }
                    }
                    //If we have valid selections return list otherwise return null
                    if (objLayTraderRunners.Count > 0)
                        return objLayTraderRunners;
                    else
                        return null;
                }
            }
            return null;
        }

        /// <summary>
        /// Unlike GetSelectionID, this returns the supplied default instead of -1 and does not
        /// throw on bad input.
        /// </summary>
        private int GetInt(string input, int defaultValue)
        {
            int result;
            if (!Int32.TryParse(input, out result))
                return defaultValue;
            return result;
        }
        
        private int GetSnapshotMovement(BetfairRaces globalRace, long nRunnerID, BetfairMarketInfo Snapshot1, BetfairMarketInfo Snapshot2,
    out double dMovement, out double dSnapshot1Odds, out double dSnapshot2Odds)
        {
            // 0 is returned even when prices are unavailable; then the odds stay below 1.01 and
            // the caller's range test rejects the runner.
            int nRC = 0;     // Return Code (0 = OK, -1 = Runner not found)

            int nSnapshot1Side = 0;
            int nSnapshot2Side = 0;

            // -999 marks "no price read", and it stays that way whenever the runner is not found.
            dSnapshot1Odds = -999.0;
            dSnapshot2Odds = -999.0;
            dMovement = 0.0;

            // Both market snapshots are required; either one missing gives -1 with the default
            // outputs.
            if (Snapshot1 == null || Snapshot2 == null)
                return -1;

            int nSnapshot1Index = GetSnapshotIndex(nRunnerID, Snapshot1);
            int nSnapshot2Index = GetSnapshotIndex(nRunnerID, Snapshot2);                 // Get index of runner in second snapshot

            int nGlobalRunnerIndex = GetGlobalRunnerIndex(globalRace, nRunnerID);         // Get Global Runner index
            // The runner must appear in both snapshots, in the race runner list and in the current
            // market list, and must not be a non-runner; any miss sets nRC to -1.
            int nCurrentRunnerIndex = GetCurrentGlobalRunnerIndex(globalRace, nRunnerID);	// Get Current Global runner index (settled odds)

            // If Runner cannot be found
            if (nSnapshot1Index >= 0 && nSnapshot2Index >= 0 && nGlobalRunnerIndex >= 0 && nCurrentRunnerIndex >= 0 && !globalRace.Runners[nGlobalRunnerIndex].NonRunner)
            {
                // Both sides are set to 1 here, so each switch reads the best lay price from its
                // snapshot.
                nSnapshot1Side = 1;     // LAY
                nSnapshot2Side = 1;     // LAY

                switch (nSnapshot1Side)
                {
                    case 0:      // BACK
                        dSnapshot1Odds = Snapshot1.Runners[nSnapshot1Index].Back1Price;
                        break;
                    case 1:      // LAY
                        dSnapshot1Odds = Snapshot1.Runners[nSnapshot1Index].Lay1Price;
                        break;
                }

                switch (nSnapshot2Side)
                {
                    case 0:     // BACK
                        dSnapshot2Odds = Snapshot2.Runners[nSnapshot2Index].Back1Price;
                        break;
                    case 1:     // LAY
                        dSnapshot2Odds = Snapshot2.Runners[nSnapshot2Index].Lay1Price;
                        break;
                    case 2:     // SP
                        // SP reads the current market's actual SP price through the current-market
                        // index, not the snapshot index.
                        dSnapshot2Odds = globalRace.MarketInfo.Runners[nCurrentRunnerIndex].ActualSPPrice;
                        break;
                }

                // Check for valid odds - no odds available on runner
                if (dSnapshot1Odds >= 1.01 && dSnapshot2Odds >= 1.01)
                {
                    // Calculate Movement in tick values
                    dMovement = dSnapshot2Odds - dSnapshot1Odds;
                }
            }
            else
                nRC = -1;

            // Movement is computed only when both prices are at least 1.01; otherwise it stays
            // 0.0. For example, lay 3.5 then 4.2 gives a movement of +0.70, meaning the price
            // lengthened.
            return nRC;
        }

        /// <summary>
        /// Linear search by selection id that returns the first matching position, or -1 when the
        /// market, its runner array or the runner is absent.
        /// </summary>
        private int GetSnapshotIndex(long nSelectionID, BetfairMarketInfo marketInfo)
        {
            int nSnapshotIndex = -1;

            if (marketInfo != null && marketInfo.Runners != null)
            {
                // The loop condition stops once a match is found, so a duplicate id resolves to
                // its earliest position.
                for (int i = 0; nSnapshotIndex < 0 && i < marketInfo.Runners.Length; i++)
                    if (marketInfo.Runners[i].SelectionID == nSelectionID)
                        nSnapshotIndex = i;
            }
            return nSnapshotIndex;
        }

        /// <summary>
        /// Searches the race's own runner array, which carries the NonRunner flag that
        /// GetSnapshotMovement checks.
        /// </summary>
        private int GetGlobalRunnerIndex(BetfairRaces theRace, long selectionID)
        {
            int nGlobalRunnerIndex = -1;

            if (theRace == null || theRace.Runners == null)
                return nGlobalRunnerIndex;

            // It stops at the first match and returns -1 when there is none.
            for (int i = 0; nGlobalRunnerIndex == -1 && i < theRace.Runners.Length; i++)
                if (selectionID == theRace.Runners[i].SelectionID)
                    nGlobalRunnerIndex = i;

            return nGlobalRunnerIndex;
        }

        /// <summary>
        /// Searches the current market's runner array, which is the list the SP price is read from,
        /// and returns -1 if the market or its runners are null.
        /// </summary>
        private int GetCurrentGlobalRunnerIndex(BetfairRaces theRace, long selectionID)
        {
            int nCurrentGlobalRunnerIndex = -1;

            if (theRace == null || theRace.MarketInfo == null || theRace.MarketInfo.Runners == null)
                return nCurrentGlobalRunnerIndex;

            for (int i = 0; nCurrentGlobalRunnerIndex == -1 && i < theRace.MarketInfo.Runners.Length; i++)
                if (selectionID == theRace.MarketInfo.Runners[i].SelectionID)
                    nCurrentGlobalRunnerIndex = i;

            return nCurrentGlobalRunnerIndex;
        }

        /// <summary>
        /// Same first-match search over a monitored race's runner list, using Count instead of
        /// Length; it returns -1 when the race, its runners or the id is missing.
        /// </summary>
        private int GetSystemRunnerIndex(MonitoredRaces theRace, long selectionID)
        {
            int nSystemRunnerIndex = -1;

            if (theRace == null || theRace.Runners == null)
                return nSystemRunnerIndex;

            for (int i = 0; nSystemRunnerIndex == -1 && i < theRace.Runners.Count; i++)
            {
                if (selectionID == theRace.Runners[i].SelectionID)
                    nSystemRunnerIndex = i;
            }

            return nSystemRunnerIndex;
        }
    }
}
