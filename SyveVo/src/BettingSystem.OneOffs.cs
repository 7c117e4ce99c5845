using BetfairNGHorses;
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using static TBEInterfaces.InternalsModule;
using MIVEFEN.Utils;
using HtmlAgilityPack;
using MIVEFEN.Data;
using TBE.PluginsInterface;

namespace SyveVo
{
    public partial class BettingSystem
    {
        /// <summary>
        /// Loads auto races once the day's configured time has passed. Attempts are spaced by
        /// AutoRacesInterval minutes and retried until the count passes AutoRacesRetry. After a
        /// success or after giving up it stops until AutoRacesComplete is reset.
        /// </summary>
        public void LoadOneOffRaces()
        {
            // Selection toggles only apply while status index is 0; any other status returns at
            // once.
            if (cbStatus.SelectedIndex != 0)  //auto races insertion and horse pre-bet selection and dog in-bet and pre-bet selection can only get toggles while no races loaded - when races are loaded or bettting
                return;

            if (Criteria.AutoRacesEnabled)
            {
                DateTime utcNow = DateTime.Now.ToUniversalTime();
                // The load date plus the configured time string is parsed as local time and then
                // converted to UTC; a string that will not parse throws.
                DateTime utcAutoRaceTime = Convert.ToDateTime(string.Format("{0:yyyy-MM-dd} {1}", GlobalModule.loadDate, Criteria.AutoRacesTime)).ToUniversalTime();
                if (utcNow >= utcAutoRaceTime && !AutoRacesComplete) //check time now to see if auto races retrieval time has arrived - haven't done retrieval since then and not reached max retries
                {
                    TimeSpan ts = DateTime.UtcNow.Subtract(AutoRacesLastLoadTime);
                    // Uses <=, so the limit allows AutoRacesRetry + 1 failed attempts before
                    // giving up.
                    if (AutoRacesRetryCount <= Criteria.AutoRacesRetry)
                    {
                        if (ts.TotalMinutes >= Criteria.AutoRacesInterval)
                        {
                            if (GetAutoRaces())
                            {
                                AutoRacesComplete = true;   //Successful: all races retrieved & no errors.  Stops further tries
                                AutoRacesRetryCount = 0;
                                if (CanHideNonSelectedRaces())   //auto show of non-selected races if no manual race selection criteria are in place
                                {
                                    HideNonSelectedRaces(Criteria.AutoHideNonSelectedRaces);
                                }
                            }
                            else
                            {
                                AutoRacesLastLoadTime = DateTime.UtcNow;
                                AutoRacesRetryCount++;
                            }
                        }
                    }
                    else
                    {
                        //failed: gave up attempts after max retry attempts
                        AutoRacesComplete = true;   //Failed - but don't try again anyway
                        AutoRacesRetryCount = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Runs the one-off horse plugin and the one-off dog plugin on the same schedule and retry
        /// pattern as auto races, each with its own counters and completion flag.
        /// </summary>
        public void CheckOneOffSelections()
        {
            string sError = string.Empty;

            if (cbStatus.SelectedIndex != 0)  //auto races insertion and horse pre-bet selection and dog in-bet and pre-bet selection can only get toggles while no races loaded - when races are loaded or betting
                return;

            DateTime utcNow = DateTime.Now.ToUniversalTime();
            DateTime utcPreRaceTime = Convert.ToDateTime(string.Format("{0:yyyy-MM-dd} {1}", GlobalModule.loadDate, Criteria.Horses.OneOffSelectTime)).ToUniversalTime();
            if (this.chkHorses.Checked && Criteria.Horses.OneOffSelection && utcNow >= utcPreRaceTime && !HorseOneOffSelectionComplete)  //using comparison date with time in case one-off plugin was loaded after it's scheduled start!
            {
                TimeSpan ts = DateTime.UtcNow.Subtract(HorseOneOffSelectLastLoadTime);
                if (HorseOneOffSelectRetryCount <= Criteria.Horses.OneOffSelectRetry)
                {
                    if (ts.TotalMinutes >= Criteria.Horses.OneOffSelectInterval)
                    {
                        bool loaded = GetOneOffSelections(HorseOneOffSelector, Criteria.Horses.OneOffSelectPlugin, Criteria.Horses.OneOffSelectParams, out sError);
                        // A load counts as successful only if there is no error and at least one
                        // selection was processed; an empty result is treated as a failure and
                        // retried.
                        if (sError == string.Empty && loaded)
                        {
                            HorseOneOffSelectionComplete = true;   //Successful: file loaded race & no errors.  Stops further tries
                            HorseOneOffSelectRetryCount = 0;
                            //auto show of non-selected races if no manual race selection criteria are in place
                            if (CanHideNonSelectedRaces())
                            {
                                HideNonSelectedRaces(Criteria.AutoHideNonSelectedRaces);
                            }
                        }
                        else
                        {
                            HorseOneOffSelectLastLoadTime = DateTime.UtcNow;
                            HorseOneOffSelectRetryCount++;
                        }
                    }
                }
                else
                {
                    //failed: gave up attempts after max retry attempts
                    HorseOneOffSelectionComplete = true;   //Failed - but don't try again anyway
                    HorseOneOffSelectRetryCount = 0;
                }
            }

            utcPreRaceTime = Convert.ToDateTime(string.Format("{0:yyyy-MM-dd} {1}", GlobalModule.loadDate, Criteria.Dogs.OneOffSelectTime)).ToUniversalTime();
            if (this.chkDogs.Checked && Criteria.Dogs.OneOffSelection && utcNow >= utcPreRaceTime && !DogOneOffSelectionComplete)  //using comparison date with time in case one-off plugin was loaded after it's scheduled start!
            {
                TimeSpan ts = DateTime.UtcNow.Subtract(DogOneOffSelectLastLoadTime);
                if (DogOneOffSelectRetryCount <= Criteria.Dogs.OneOffSelectRetry)
                {
                    if (ts.TotalMinutes >= Criteria.Dogs.OneOffSelectInterval)
                    {
                        bool loaded = GetOneOffSelections(DogOneOffSelector, Criteria.Dogs.OneOffSelectPlugin, Criteria.Dogs.OneOffSelectParams, out sError);
                        if (sError == string.Empty && loaded)
                        {
                            DogOneOffSelectionComplete = true;   //Successful: file loaded race & no errors.  Stops further tries
                            DogOneOffSelectRetryCount = 0;
                            //auto show of non-selected races if no manual race selection criteria are in place
                            if (CanHideNonSelectedRaces())
                                HideNonSelectedRaces(Criteria.AutoHideNonSelectedRaces);
                        }
                        else
                        {
                            DogOneOffSelectLastLoadTime = DateTime.UtcNow;
                            DogOneOffSelectRetryCount++;
                        }
                    }
                }
                else
                {
                    //failed: gave up attempts after max retry attempts
                    DogOneOffSelectionComplete = true;   //Failed - but don't try again anyway
                    DogOneOffSelectRetryCount = 0;
                }
            }
        }

        /// <summary>
        /// Gets selections from a one-off plugin, which is looked up and initialised if needed.
        /// Existing runner data is cleared only when the plugin returns selections without error.
        /// Returns true only when at least one selection was applied.
        /// </summary>
        private bool GetOneOffSelections(IOneOffPluginInterface theSelector, string thePlugin, string theParams, out string errorMsg)
        {
            // Passed as null, so there is no list of already-loaded selections to log.
            List <SelectionFileEntry> alreadyLoadedSelections = null;   //we don't need logging - used internally only
            int numSelected = 0;
            errorMsg = string.Empty;
            if (theSelector == null)
            {
                // The plugin found here is assigned to the parameter only, so the caller's field
                // stays null and the lookup runs again on every call.
                theSelector = FindOneOffPlugin(thePlugin);
            }
            if (theSelector != null)
            {
                if (!theSelector.IsInitialised())
                    theSelector.Initialise(Criteria.Title, theParams);

                List<SelectionFileEntry> Selections = theSelector.GetSelections(GlobalModule.Separator, GlobalModule.DecimalSeparator, Criteria.AutoSelectMustRun, Criteria.ExcludeWin, Criteria.ExcludePlace, out errorMsg);
                if (string.IsNullOrEmpty(errorMsg) && Selections.Count > 0)   //may have reloaded a previously selectedrace file where initial file could no longer be read
                {
                    MIVEFEN.Utils.Utils.ClearAllRunnerData(Races);

                    numSelected = ProcessFileSelections(Selections, this.chkDuplicates.Checked, out alreadyLoadedSelections);
                    LogMissingSelections(CreatePluginFilename(thePlugin), alreadyLoadedSelections);

                    PostProcessFileSelections();
                    this.gvRunners.RefreshData();
                    this.gvRaces.RefreshData();
                }
            }
            return  numSelected > 0;
        }

        /// <summary>
        /// When both win and place markets are enabled, a market whose deselect box is ticked keeps
        /// its current Included value. Otherwise Included is set from the list, which also
        /// un-includes races not in it.
        /// </summary>
        private void SelectRaces(List<string> selectedRaces)   //add new races for this plugin to those  that may have been selected manually or by other 1-off plugins
        {
            for (int i = 0; i < Races.Count; i++)
            {
                if (Races[i].Sport == HORSE_RACING)
                {
                    if (Criteria.Horses.MarketTypes >= MARKET.MARKET3)   //win and place enabled...
                    {
                        if (Races[i].ID.Contains("_W") && !chkDeselectWin.Checked)
                        {
                            Races[i].Included = selectedRaces.Contains(Races[i].ID);
                        }
                        else if (Races[i].ID.Contains("_P") && !chkDeselectPlace.Checked)
                        {
                            Races[i].Included = selectedRaces.Contains(Races[i].ID);
                        }
                    }
                    else
                    {
                        Races[i].Included = selectedRaces.Contains(Races[i].ID);
                    }
                }
                else if (Races[i].Sport == GREYHOUND_RACING)    //Dogs
                {
                    if (Criteria.Dogs.MarketTypes >= MARKET.MARKET3)   //win and place enabled...
                    {
                        if (Races[i].ID.Contains("_W") && !chkDeselectWin.Checked)
                        {
                            Races[i].Included = selectedRaces.Contains(Races[i].ID);
                        }
                        else if (Races[i].ID.Contains("_P") && !chkDeselectPlace.Checked)
                        {
                            Races[i].Included = selectedRaces.Contains(Races[i].ID);
                        }
                    }
                    else
                    {
                        Races[i].Included = selectedRaces.Contains(Races[i].ID);
                    }
                }
            }
            this.gvRaces.RefreshData();
        }

        private bool GetAutoRaces()
        {
            bool rRetVal = false;
            // Loads the race list from the URL text box using UK time, adjusting times if that box
            // is ticked.
            List<string> AutoRaces = LoadAutoRaces(this.txtAutoRacesURL.Text, GlobalModule.Separator, GlobalModule.DecimalSeparator, true, this.chkAutoRacesAdjustTimes.Checked);

            // An empty list leaves the current selection unchanged and counts as a failed attempt.
            if (AutoRaces.Count > 0)   //may have reloaded a previously selectedrace file where initial file could no longer be read
            {
                // auto races only, so don't need to clear selection lists
                MIVEFEN.Utils.Utils.ClearAllRunnerData(Races);

                DeselectAllMarkets();

                SelectRaces(AutoRaces);   //add new races for this plugin to those  that may have been selected manually or by other 1-off plugins
                rRetVal = true;
                this.gvRunners.RefreshData();
                this.gvRaces.RefreshData();
            }
            return rRetVal;
        }

        private List<string> LoadAutoRaces(string URL, int fieldSeparator, string decimalSeparator, bool useUKTime, bool adjustTimes)
        {
            return MIVEFEN.Utils.Utils.LoadRaceFile(URL, fieldSeparator, decimalSeparator, useUKTime, adjustTimes);
        }

        private string CreatePluginFilename(string thePlugin)
        {
            return $"{Criteria.Title}_{thePlugin}.txt";
        }

        /// <summary>
        /// Finds a race by exact start time and venue, or returns -1. The start time parsed from
        /// sStartTime is compared directly with UTCStartTime, so the string must already be in UTC.
        /// </summary>
        private int GetRaceIndexByCourseAndTime(string sStartTime, string sCourse)
        {
            int nIndex = -1;
            DateTime utcStartTime = Convert.ToDateTime(sStartTime);

            for (int i = 0; nIndex == -1 && Races != null && i < Races.Count; i++)
            {
                if (Races[i].UTCStartTime == utcStartTime && Races[i].Venue == sCourse)
                    nIndex = i;
            }
            return nIndex;
        }

        /// <summary>
        /// Asks the pre-race plugin for selections once per race, when the race is within the
        /// sport's pre-race time. Each sport is gated on its own PreRaceSelection setting.
        /// </summary>
        public void CheckPreRaceSelections(int nRace, double dTimeToStart)   //we didn't ask for anything so ignore call
        {
            string sCommentary = string.Empty;

            if (cbStatus.SelectedIndex != 0)  //auto races insertion and horse pre-bet selection and dog in-bet and pre-bet selection can only get toggles while no races loaded - when races are loaded or betting
                return;

            if (!(GlobalModule.TodaysBetfairRaces[nRace].Sport == GREYHOUND_RACING ? Criteria.Dogs.PreRaceSelection : Criteria.Horses.PreRaceSelection))
                return;

            int nRaceIndex = GetRaceIndexByRaceNo(nRace);
            if (nRaceIndex >= 0)   //race was reloaded in pre-race window
            {
                if (GlobalModule.TodaysBetfairRaces[nRace].Sport == GREYHOUND_RACING)
                {
                    if (dTimeToStart <= Criteria.Dogs.PreRaceSelectTime && !Races[nRaceIndex].PreRaceSelectComplete)
                    {
                        // Marked complete before the plugin is called, so a failing or empty call
                        // is never retried for this race.
                        Races[nRaceIndex].PreRaceSelectComplete = true;
                        if (DogPreRaceSelector == null)
                        {
                            DogPreRaceSelector = FindPreRacePlugin(Criteria.Dogs.PreRaceSelectPlugin);
                            DogPreRaceSelector?.Initialise(Criteria.Title, Criteria.Dogs.PreRaceSelectParams);  //Vtr or BF pass params
                        }
                        if (DogPreRaceSelector != null)
                        {
                            List<SelectionFileEntry> alreadyLoadedSelections = new List<SelectionFileEntry>();  //used for interal  processing only
                            List<SelectionFileEntry> Selections = DogPreRaceSelector.GetSelections(GlobalModule.TodaysBetfairRaces[nRace].UKStartTime, GlobalModule.TodaysBetfairRaces[nRace].Venue, GlobalModule.Separator, GlobalModule.DecimalSeparator, out sCommentary);
                            // Any commentary from the plugin counts as a reason to skip, and
                            // processing stops.
                            if (!string.IsNullOrEmpty(sCommentary))
                            {
                                Races[nRaceIndex].Commentary = sCommentary;
                                return;
                            }
                            // The dog path does not null-check Selections, while the horse path
                            // does.
                            ProcessFileSelections(Selections, this.chkDuplicates.Checked, out alreadyLoadedSelections);

                            //mark files selections as selected if located in pre-bets list
                            for (int i = 0; i < Selections.Count; i++)
                            {
                                int nRunnerIndex = GetRunnerIndex3ByName(nRaceIndex, Selections[i].ShortName);
                                if (nRunnerIndex >= 0)
                                {
                                    // The runner may already have been selected by hand, so
                                    // SelectionID is only added if it is not already in
                                    // SelectedRunners.
                                    if (Races[nRaceIndex].Runners[nRunnerIndex].Selected && !Races[nRaceIndex].SelectedRunners.Contains(Races[nRaceIndex].Runners[nRunnerIndex].SelectionID))  //Selected may already be true if set manually - don't process twice
                                    {
                                        Races[nRaceIndex].SelectedRunners.Add(Races[nRaceIndex].Runners[nRunnerIndex].SelectionID);
                                        if (GlobalModule.LogErrors)
                                            Utils.LogDebug(DebugLog, $"{nRace},PreRaceSelector located and selected {Selections[i].ShortName} in this race");
                                    }
                                }
                                else if (GlobalModule.LogErrors)
                                    Utils.LogDebug(DebugLog, $"{nRace},PreRaceSelector did not find {Selections[i].ShortName} in this race");
                            }
                        }
                    }
                }
                else
                {
                    if (dTimeToStart <= Criteria.Horses.PreRaceSelectTime && !Races[nRaceIndex].PreRaceSelectComplete)
                    {
                        Races[nRaceIndex].PreRaceSelectComplete = true;
                        if (HorsePreRaceSelector == null)
                        {
                            HorsePreRaceSelector = FindPreRacePlugin(Criteria.Horses.PreRaceSelectPlugin);
                            HorsePreRaceSelector?.Initialise(Criteria.Title, Criteria.Horses.PreRaceSelectParams);
                        }
                        if (HorsePreRaceSelector != null)
                        {
                            List<SelectionFileEntry> alreadyLoadedSelections = new List<SelectionFileEntry>();  //not logged
                            List<SelectionFileEntry> Selections = HorsePreRaceSelector.GetSelections(GlobalModule.TodaysBetfairRaces[nRace].UKStartTime, GlobalModule.TodaysBetfairRaces[nRace].Venue, GlobalModule.Separator, GlobalModule.DecimalSeparator, out sCommentary);
                            if (!string.IsNullOrEmpty(sCommentary))
                            {
                                Races[nRaceIndex].Commentary = sCommentary;
                                return;
                            }
                            if (Selections != null && Selections.Count > 0)
                            {
                                if (GlobalModule.LogErrors)
                                {
                                    foreach (var sel in Selections)
                                    {
                                        Utils.LogDebug(DebugLog, $"Loaded: {sel.Time} {sel.Course} {sel.Name} : {sel.Units} units");
                                    }
                                }
                                ProcessFileSelections(Selections, this.chkDuplicates.Checked, out alreadyLoadedSelections);
                                // The horse path adds every selected runner in the race, not only
                                // those returned by this plugin.
                                foreach (var runner in Races[nRaceIndex].Runners)
                                {
                                    if (runner.Selected && !Races[nRaceIndex].SelectedRunners.Contains(runner.SelectionID))
                                    {
                                        Races[nRaceIndex].SelectedRunners.Add(runner.SelectionID);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        public void UpdateCorrectedWinner(int nRace)
        {
            int nRaceIndex = GetRaceIndexByRaceNo(nRace);
            if (nRaceIndex >= 0)
            {
                Races[nRaceIndex].CorrectedWinner = true;
            }
        }

        /// <summary>
        /// Copies runner, non-runner and odds-request counts from the cache to the race row for
        /// display.
        /// </summary>
        public void UpdateDebugInfo(int nRace)
        {
            int nRaceIndex = GetRaceIndexByRaceNo(nRace);
            if (nRaceIndex >= 0)
            {
                Races[nRaceIndex].NumNonRunners = GlobalModule.TodaysBetfairRaces[nRace].NumberOfNonRunners;
                Races[nRaceIndex].NumRunners = GlobalModule.TodaysBetfairRaces[nRace].NumberOfRunners;
                Races[nRaceIndex].OddsReqCount = GlobalModule.TodaysBetfairRaces[nRace].OddsRequested;
                Races[nRaceIndex].LiveOddsReqCount = GlobalModule.TodaysBetfairRaces[nRace].SLOddsRequested;
            }
        }
    }
}
