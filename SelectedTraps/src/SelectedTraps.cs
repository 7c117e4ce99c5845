/*
 * Narrows a race's back and lay selections to the runners whose saddlecloth numbers are in a
 * stored trap bitmask. Initialise decodes the parameter string with Utils.EDCode and parses one
 * integer into SelectedTrap, while Config and SaveConfig round-trip that integer through the
 * settings dialog and EDCode encoding. GetSelections expands the mask into trap numbers with
 * GetTraps and maps each trap to a runner SelectionID through GetSelectionIDFromTrap. It then
 * keeps only the pipe-separated back and lay entries whose leading ID is in that list, and empties
 * non-empty lists when the monitored race already holds bets.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MIVEFEN.Data;
using TBE.PluginsInterface;
using MIVEFEN.Utils;

namespace SelectedTraps
{
    public class SelectedTraps : IPostSelectPluginInterface
    {
        private bool Initialised;
        private string PluginName = "SelectedTraps";
        private int Sport = 2;
        private int PluginType = 3;
        private bool Configurable = true;
        private string PluginParams = string.Empty;
        /// <summary>
        /// Bitmask of traps: bit value 1 is trap 1, 2 is trap 2, 4 is trap 3, up to 512 for trap
        /// 10; the default of 1 selects trap 1 alone.
        /// </summary>
        private int SelectedTrap = 1;
        private string TabName;

        public String GetName()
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

            // The decoded text must hold exactly one field; if it contains a '|', Initialised
            // keeps its previous value, though TabName and PluginParams are still stored.
            string[] sVals = Utils.EDCode(sParameters, false).Split(new char[] { '|' });
            if (sVals.Length == 1)
            {
                try
                {
                    SelectedTrap = Convert.ToInt32(sVals[0]);
                    Initialised = true;
                }
                catch
                {
                    // A non-numeric value leaves the mask at 0 and Initialised unset, and a zero
                    // mask makes GetTraps return an empty list, so GetSelections reports no valid
                    // selections.
                    SelectedTrap = 0;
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
            SelectedTrapsConfig frmPT = new SelectedTrapsConfig();
            frmPT.TabName = TabName;
            frmPT.PluginParams = PluginParams;
            frmPT.SelectedTraps = SelectedTrap;
            // The mask and PluginParams change only when the dialog returns OK; otherwise the
            // previous PluginParams string is returned unchanged.
            if (frmPT.ShowDialog() == DialogResult.OK)
            {
                SelectedTrap = Convert.ToInt32(frmPT.SelectedTraps);
                PluginParams = SaveConfig();
                Initialised = true;
            }

            frmPT.Dispose();
            return PluginParams;
        }

        public string GetConfigDetails()
        {
            // Re-encodes the current mask, replacing whatever raw string Initialise stored.
            PluginParams = SaveConfig();
            return PluginParams;
        }

        public void GetSelections(int TabID, BetParameters Parameters, BetCriteria Criteria, BetfairRaces globalRaceDetails, MonitoredRaces systemRaceDetails, ref string backSelections, ref string laySelections, out string errorMsg)
        {
            errorMsg = string.Empty;

            //Test for pre conditions. 
            if (PreConditions(Parameters, Criteria, globalRaceDetails))
            {
                // Get selection details
                List<int> traps = GetTraps(SelectedTrap);

                if (traps.Count == 0)
                {
                    backSelections = string.Empty;
                    laySelections = string.Empty;
                    errorMsg = "PLUGIN: SelectedTraps - No valid selections";
                    return;
                }

                // Traps with no matching runner are skipped, so this list can be shorter than
                // traps.
                List<Int64> selectionIDs = GetSelectionList(globalRaceDetails, traps);

                // Only a non-empty incoming list is filtered; an empty one stays empty.
                if (!string.IsNullOrEmpty(backSelections))
                {
                    if (systemRaceDetails.Bets != null && systemRaceDetails.Bets.Count > 0)
                        backSelections = string.Empty;
                    else
                        backSelections = GetSelectionsFromIDs(backSelections, selectionIDs);
                }

                if (!string.IsNullOrEmpty(laySelections))
                {
                    if (systemRaceDetails.Bets != null && systemRaceDetails.Bets.Count > 0)
                        laySelections = string.Empty;
                    else
                        laySelections = GetSelectionsFromIDs(laySelections, selectionIDs);
                }

                if (string.IsNullOrEmpty(backSelections) && string.IsNullOrEmpty(laySelections))
                {
                    errorMsg = "PLUGIN: SelectedTraps - No valid selections";
                    return;
                }
            }
            else
            {
                backSelections = string.Empty;
                laySelections = string.Empty;
                errorMsg = "PLUGIN: SelectedTraps - Invalid pre-conditions - Greyhound racing required";
            }
        }

        private List<Int64> GetSelectionList(BetfairRaces globalRaceDetails, List<int> traps)
        {
            List<Int64> selectionIDs = new List<Int64>();

            foreach (int trap in traps)
            {
                Int64 selectionID = GetSelectionIDFromTrap(trap, globalRaceDetails);

                if (selectionID < 0)
                    continue;

                selectionIDs.Add(selectionID);
            }

            return selectionIDs;
        }


        private string GetSelectionsFromIDs(string selectionsToCheck, List<Int64> selectionIDs)
        {
            string validSelections = string.Empty;
            string[] selections = selectionsToCheck.Split(new char[] { '|' });
            if (selections.Length <= 0)
                return String.Empty;

            for (int i = 0; i < selections.Length; i++)
            {
                // The ID is the text before the first '_'; Convert.ToUInt32 throws on text that is
                // not a number in the uint range. The rebuilt list keeps only the IDs, dropping
                // any '_' suffix: "111_2.5|222_3.0" with selectionIDs [222] gives "222".
                Int64 selectionID = Convert.ToUInt32(selections[i].Split(new char[] { '_' })[0]);

                if (selectionIDs.IndexOf(selectionID) < 0)
                    continue;

                validSelections = (validSelections == string.Empty) ? string.Format("{0}", selectionID) : string.Format("{0}|{1}", validSelections, selectionID);
            }

            return validSelections;
        }

        private List<int> GetTraps(int selectedTraps)
        {
            List<int> traps = new List<int>();
            
            // Each bit is tested on its own, so mask 5 (1 + 4) yields traps [1, 3]; bits above 512
            // are ignored.
            if((selectedTraps & 1)==1)
                traps.Add(1);
            
            if((selectedTraps & 2)==2)
                traps.Add(2);
            
            if((selectedTraps & 4)==4)
                traps.Add(3);
            
            if((selectedTraps & 8)==8)
                traps.Add(4);

            if ((selectedTraps & 16) == 16)
                traps.Add(5);

            if ((selectedTraps & 32) == 32)
                traps.Add(6);

            if ((selectedTraps & 64) == 64)
                traps.Add(7);

            if ((selectedTraps & 128) == 128)
                traps.Add(8);

            if ((selectedTraps & 256) == 256)
                traps.Add(9);

            if ((selectedTraps & 512) == 512)
                traps.Add(10);

            return traps;
        }

        private bool PreConditions(BetParameters Parameters, BetCriteria Criteria, BetfairRaces globalRaceDetails)
        {
            bool bParamsAreValid;

            bParamsAreValid = true;
            return bParamsAreValid; 
        }

        private string SaveConfig()
        {
            // Stores the mask as a decimal string encoded with EDCode(true); Initialise reverses
            // it with EDCode(false).
            return Utils.EDCode(string.Format("{0}", SelectedTrap), true);
        }

        #region Private methods


        private Int64 GetSelectionIDFromTrap(int nTrap, BetfairRaces theRace)
        {
            Int64 selectionID = -1;

            if (theRace == null || theRace.Runners == null)
                return selectionID;

            // The loop ends at the first runner whose Saddlecloth equals the trap; -1 is returned
            // for a null race, null Runners or no match, and GetSelectionList discards it.
            for (int i = 0; selectionID == -1 && i < theRace.Runners.Length; i++)
            {         

                if (theRace.Runners[i].Saddlecloth == nTrap )
                    selectionID = theRace.Runners[i].SelectionID;
            }

            return selectionID;
        }

        #endregion
    }
}
