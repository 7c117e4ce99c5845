using System;
using TBE.PluginsInterface;
using MIVEFEN.Data;
using MIVEFEN.Utils;

namespace UpToMaxCombinedLiability
{
    public class UpToMaxCombinedLiability : IPostSelectPluginInterface
    {
        // Required properties
        private bool    Initialised = false;
        private string  PluginName = "UpToMaxCombinedLiability";
        private int     Sport = 3;        // Racing 
        private int     PluginType = 3;   // Post-criteria removal of bets
        private bool    Configurable = true;
        private string  TabName;
        private string  PluginParams = "";

        // Plugin specific variables
        private int MinSelections;
        private int MaxSelections;
        private double MaxLiab;
        private bool UseBSP;

        //-------------------------------------------------------
        //--- Any changes MUST be saved within the config function
        //-------------------------------------------------------

        // Standard Code - Do Not Edit
        public string   GetName()          { return PluginName; }
        public int      GetSport()         { return Sport; }
        public int      GetType()          { return PluginType; }
        public bool     IsInitialised()    { return Initialised; }
        public bool Initialise(string sTabName, string sParameters)
        {
            TabName = sTabName;
            PluginParams = sParameters;

            string[] aPluginData = Utils.EDCode(sParameters, false).Split('|');

            if(aPluginData.Length >= 4)
            {
                if(aPluginData[0].Trim() != string.Empty)
                {
                    try
                    {
                        MinSelections = Convert.ToInt32(aPluginData[0]);
                        MaxSelections = Convert.ToInt32(aPluginData[1]);
                        MaxLiab = Convert.ToDouble(aPluginData[2]);
                        if(MaxSelections < MinSelections)
                        {
                            MaxSelections = MinSelections;
                        }
                        UseBSP = Convert.ToBoolean(aPluginData[3]);

                        Initialised = true;
                    }
                    catch
                    {
                        MinSelections = 0;
                        MaxSelections = 0;
                        MaxLiab = 0.0;
                        UseBSP = false;
                    }
                }
            }

            return Initialised;
        }
        public bool IsConfigurable()       { return Configurable; }
        public string Config()
        {
            UpToMaxCombinedLiabilityConfig Config = new UpToMaxCombinedLiabilityConfig();

            Config.TabName      = TabName;
            Config.PluginParams = PluginParams;

            Config.MinSelections = MinSelections;
            Config.MaxSelections = MaxSelections;
            Config.MaxLiab = MaxLiab;
            Config.UseBSP = UseBSP;

            if (Config.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                MinSelections = Config.MinSelections;
                MaxSelections = Config.MaxSelections;
                MaxLiab = Config.MaxLiab;
                UseBSP = Config.UseBSP;

                PluginParams = SaveConfig();

                Initialised = true;
            }
            Config.Dispose();

            // Return is just good practice, as the object will contain the updated config if it was changed or unchanged if it was not

            return PluginParams;
        }
        public string GetConfigDetails()                    
        { 
            PluginParams = SaveConfig();
            return PluginParams; 
        }

        //-------------------------------------------------------
        // Does the plugin affect the number of bets
        //-------------------------------------------------------
        public void GetSelections(int TabID,
                                   BetParameters Parameters,
                                   BetCriteria Criteria,
                                   BetfairRaces globalRaceDetails,
                                   MonitoredRaces systemRaceDetails,
                                   ref string backSelections,
                                   ref string laySelections,
                                   out string errorMsg)
        {
            errorMsg = string.Empty;

            if (PreConditions(Parameters, Criteria, globalRaceDetails))
            {
                if (!string.IsNullOrEmpty(backSelections))
                {
                    backSelections = CheckCombinedOdds(Criteria, globalRaceDetails, systemRaceDetails, backSelections, 0, out errorMsg);
                }

                if (!string.IsNullOrEmpty(laySelections))
                {
                    laySelections = CheckCombinedOdds(Criteria, globalRaceDetails, systemRaceDetails, laySelections, 1, out errorMsg);
                }
            }
            else
            {
                backSelections = string.Empty;
                laySelections = string.Empty;
                errorMsg = $"PLUGIN: {PluginName} - Invalid pre-conditions - ??";
            }
        }

        //-------------------------------------------------------
        // Plugin specific functionality
        //-------------------------------------------------------
        private bool PreConditions(BetParameters Parameters,
                                   BetCriteria Criteria,
                                   BetfairRaces globalRaceDetails)
        {
            return true;
        }

        private string SaveConfig()
        {
            return Utils.EDCode($"{MinSelections}|{MaxSelections}|{MaxLiab}|{UseBSP}", true);
        }

        private string CheckCombinedOdds(BetCriteria Criteria, BetfairRaces globalRaceDetails, MonitoredRaces systemRaceDetails, string selectionsToCheck, int nBetType, out string errorMsg)
        {
            string validSelections = string.Empty;
            int selectionIndex = 0;
            double currentSelectionOdds = 0.0;

            errorMsg = string.Empty;

            if (systemRaceDetails.AttemptedBets != null && systemRaceDetails.AttemptedBets.Count != 0)
            {
                // plugin to be ignored if bet has been attempted (this place only prevents a retry)
                return string.Empty;
            }

            LiabilityFIFO fifoQueue = new LiabilityFIFO(globalRaceDetails.NumberOfWinners);

            // Check selections' combined liability is <= MaxLiab
            string[] selections = selectionsToCheck.Split('|');
            if (selections.Length == 0)
            {
                return string.Empty;
            }

            string test = string.Empty;

            // Determine qualifying selections
            bool maxLiabilityReached = false;
            int qualifyingSelections = 0;
            int selectionCount = 0;
            while (selectionIndex >= 0 && maxLiabilityReached == false && qualifyingSelections < MaxSelections && selectionCount < selections.Length)
            {
                // Get the selection
                int selectionID = Convert.ToInt32(selections[selectionCount].Split('_')[0]);        // This is the selectionID
                selectionIndex = GetIndexFromSelectionID(globalRaceDetails, selectionID);           // This is the index within the runners

                // Get selection's odds and add this to the queue
                if (selectionIndex >= 0)
                {
                    if (UseBSP)
                    {
                        if (globalRaceDetails.InPlayDelay > 0)
                        {
                            currentSelectionOdds = globalRaceDetails.MarketInfo.Runners[selectionIndex].ActualSPPrice;
                        }
                        else
                        {
                            currentSelectionOdds = globalRaceDetails.MarketInfo.Runners[selectionIndex].NearSPPrice;
                        }
                    }
                    else
                    {
                        // Best available price
                        if (nBetType == 1)
                        {
                            currentSelectionOdds = globalRaceDetails.MarketInfo.Runners[selectionIndex].Lay1Price;
                        }
                        else
                        {
                            currentSelectionOdds = globalRaceDetails.MarketInfo.Runners[selectionIndex].Back1Price;
                        }
                    }

                    if (currentSelectionOdds < 1.01 || currentSelectionOdds > 1000.0)
                    {
                        // Selections should be within this range, on the betting exchange, but check anyway
                        selectionIndex = -1;
                    }

                    // Only use selections with valid odds
                    if (selectionIndex >= 0)
                    {
                        if (test == string.Empty)
                        {
                            test = currentSelectionOdds.ToString("F2");
                        }
                        else
                        {
                            test += $",{currentSelectionOdds.ToString("F2")}";
                        }

                        fifoQueue.Enqueue(currentSelectionOdds);
                        Diagnostics.LogDebug(PluginName, Criteria.Title, $"{globalRaceDetails.StartTime} {globalRaceDetails.Venue}: Odds checked: {test}");
                        Diagnostics.LogDebug(PluginName, Criteria.Title, $"{test} => Combined Liablity: {fifoQueue.TotalLiability():F2}");
                        if (fifoQueue.TotalLiability() <= MaxLiab)
                        {
                            qualifyingSelections++;
                            if (validSelections == string.Empty)
                            {
                                validSelections = selections[selectionCount];
                            }
                            else
                            {
                                validSelections = $"{validSelections}|{selections[selectionCount]}";
                            }

                            Diagnostics.LogDebug(PluginName, Criteria.Title, validSelections);
                        }
                        else
                        {
                            maxLiabilityReached = true;
                        }
                    }
                }
                selectionCount++;
            }

            if (selectionIndex == -1)
            {
                validSelections = string.Empty;
                errorMsg = $"PLUGIN: {PluginName} - Unable to determine odds";
                return validSelections;
            }

            Diagnostics.LogDebug(PluginName, Criteria.Title, $"Final Selections: {validSelections}");
            if (qualifyingSelections < MinSelections)   // Selections have all been checked
            {
                validSelections = string.Empty;
                Diagnostics.LogDebug(PluginName, Criteria.Title, $"Too few qualifying selections ({qualifyingSelections}) - final selections cleared");
                errorMsg = $"PLUGIN: {PluginName} - Too few qualifying selections ({qualifyingSelections})";
            }
            else
            {
                Diagnostics.LogDebug(PluginName, Criteria.Title, $"Correct number of qualifying selections ({qualifyingSelections}) - final selections: [{validSelections}]");
                errorMsg = string.Empty;
            }

            return validSelections;
        }

        private static int GetIndexFromSelectionID(BetfairRaces theRace, int nSelectionID)
        {
            int selectionID = -1;

            if (theRace == null || theRace.MarketInfo == null || theRace.MarketInfo.Runners == null)
            {
                return -2;
            }

            for (int i = 0; i < theRace.MarketInfo.Runners.Length && selectionID == -1; i++)
            {
                if (theRace.MarketInfo.Runners[i].SelectionID == nSelectionID)
                {
                    selectionID = i;
                }
            }

            return selectionID;
        }

    }
}
