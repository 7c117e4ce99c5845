/*
 * Loads a selection file into the race and runner data held by this control, and rebuilds the
 * per-race ordering lists that depend on it. It also turns ranking and form filter strings into
 * pipe-delimited value lists, fills the staking plan box, and loads a tips file once as the first
 * race nears. The file flows through MIVEFEN.Utils.Utils.LoadSelectionFile, ProcessFileSelections,
 * LocateSelection for undated entries, ProcessSelectionLine and ProcessFileSelectionEntry, which
 * writes onto the matching runner. LogMissingSelections and PostProcessFileSelections then run in
 * that order. All methods share the Races list, Criteria and GlobalModule settings, and the later
 * steps rely on the runner flags set by the earlier ones.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using MIVEFEN.Data;
using MIVEFEN.Utils;

namespace SyveVo
{
    public partial class BettingSystem : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Converts minutes and seconds into a total number of seconds, e.g. 2 and 30 give 150.
        /// </summary>
        private int CalculateBetTime(int mins, int seconds)
        {
            int result = mins * 60 + seconds;
            return result;
        }

        /// <summary>
        /// Reads the second-to-last '|' field as an integer, e.g. "|5|" splits into "", "5", "" and
        /// yields 5, and falls back to 1 on any other input.
        /// </summary>
        private int GetTopRanking(string sInput)
        {
            int topRanking = 1;

            if (sInput == string.Empty)
            {
                return topRanking;
            }

            string[] sPars = sInput.Trim().Split('|');
            // Three pieces are the least that leave a field before the trailing one; "5|" splits
            // into only two and gives the default 1.
            if (sPars.Length <= 2)
            {
                return topRanking;
            }

            string sRanking = sPars[sPars.Length - 2];
            try
            {
                // Text that does not parse as an integer throws FormatException or
                // OverflowException, and the catch maps that to 1.
                topRanking = Convert.ToInt32(sRanking);
            }
            catch
            {
                topRanking = 1;
            }

            return topRanking;
        }

        /// <summary>
        /// Expands a comma list of ranks, "a-b" ranges and "*" into a '|'-delimited list capped at
        /// 50, e.g. "1-3,7,*" gives "|1|2|3|7|8|...|50|". Returns empty text when nothing is added.
        /// </summary>
        private string GetAllowableRanking(string sInput)
        {
            string sReturn = string.Empty;

            string[] sPars = sInput.Split(',');

            if (sPars.Length == 0)
            {
                return sReturn;
            }

            // nStartRanking is one past the highest value handled so far, and it sets where a
            // later "*" begins.
            int nStartRanking = 1;
            for (int n = 0; n < sPars.Length; n++)
            {
                // Empty pieces come from inputs such as ",," or a trailing comma. These pieces are
                // not trimmed, but Convert.ToInt32 accepts white space around a number.
                if (sPars[n] == string.Empty || sPars[n] == "")
                {
                    continue;
                }

                // "*" fills from nStartRanking up to 50. After "60", nStartRanking is 61, so a
                // later "*" adds nothing.
                if (sPars[n].Contains("*"))
                {
                    for (int y = nStartRanking; y <= 50; y++)
                    {
                        sReturn += string.Format("|{0}", y);
                    }

                    continue;
                }

                // A piece with any dash is taken as a range. Extra dashes stop parsing and return
                // the list built so far, without the closing pipe. A piece with an empty end, such
                // as "-3", fails to convert and is ignored.
                if (sPars[n].Contains("-"))
                {
                    string[] sFormPar1 = sPars[n].Split('-');
                    if (sFormPar1.Length != 2)
                    {
                        return sReturn;
                    }

                    try
                    {
                        int v1 = Convert.ToInt32(sFormPar1[0]);
                        // Ends below 1 are raised to 1, and the ends can come in either order, so
                        // "5-2" adds 2 to 5.
                        if (v1 < 1)
                        {
                            v1 = 1;
                        }

                        int v2 = Convert.ToInt32(sFormPar1[1]);
                        if (v2 < 1)
                        {
                            v2 = 1;
                        }

                        nStartRanking = Math.Min(v1, v2);
                        // Values above 50 are left out, but the loop still runs up to the larger
                        // end.
                        for (int q = nStartRanking; q <= Math.Max(v1, v2); q++)
                        {
                            if (q <= 50)
                            {
                                sReturn += string.Format("|{0}", q);
                            }
                        }

                        // A following "*" continues after the range, e.g. "3-6,*" gives 3..6 and
                        // then 7..50.
                        nStartRanking = Math.Max(v1, v2) + 1;
                    }
                    catch
                    {
                    }

                    continue;
                }

                try
                {
                    // A single value outside 1..50 is not added, but it still moves nStartRanking
                    // past itself.
                    int q = Convert.ToInt32(sPars[n]);
                    if (q >= 1 && q <= 50)
                    {
                        sReturn += string.Format("|{0}", q);
                    }

                    nStartRanking = q + 1;
                }
                catch
                {
                }
            }

            // The closing pipe means every value in the result has a pipe on both sides.
            if (sReturn != string.Empty)
            {
                sReturn += "|";
            }

            return sReturn;
        }

        /// <summary>
        /// Builds a '|'-delimited list of form entries from a comma list. It takes digits 0-9,
        /// "a-b" ranges, "*", the letters U, P, R, O, F, "-1" for all five letters and "-2" for an
        /// empty entry. E.g. "1-3,-1,0" gives "|1|2|3|U|P|F|O|R|0|".
        /// </summary>
        private string GetAllowableForm(string sInput)
        {
            string sReturn = string.Empty;

            string[] sPars = sInput.Split(',');

            if (sPars.Length == 0)
            {
                return sReturn;
            }

            // nStartForm starts at 1, so "*" on its own adds 1 to 9 and not 0.
            int nStartForm = 1;
            for (int n = 0; n < sPars.Length; n++)
            {
                // Unlike GetAllowableRanking, each piece is trimmed in place before it is tested.
                sPars[n] = sPars[n].Trim();

                if (sPars[n] == string.Empty || sPars[n] == "")
                {
                    continue;
                }

                if (sPars[n].Contains("*"))
                {
                    for (int y = nStartForm; y <= 9; y++)
                    {
                        sReturn += string.Format("|{0}", y);
                    }

                    continue;
                }

                // "-2" and "-1" are matched as whole tokens before the dash test below, so they
                // are never read as ranges.
                if (sPars[n] == "-2")
                {
                    // A bare pipe creates an empty entry, because it sits between this pipe and
                    // the next value or the closing pipe. It is skipped if the text already
                    // contains "||".
                    if (!sReturn.Contains("||"))
                    {
                        sReturn += "|";
                    }

                    continue;
                }

                if (sPars[n] == "-1")
                {
                    // Each of the five letters is added only if "|letter" is not already present.
                    if (!sReturn.Contains("|U"))
                    {
                        sReturn += "|U";
                    }

                    if (!sReturn.Contains("|P"))
                    {
                        sReturn += "|P";
                    }

                    if (!sReturn.Contains("|F"))
                    {
                        sReturn += "|F";
                    }

                    if (!sReturn.Contains("|O"))
                    {
                        sReturn += "|O";
                    }

                    if (!sReturn.Contains("|R"))
                    {
                        sReturn += "|R";
                    }

                    continue;
                }

                // Splitting on '-' leaves no minus signs in the parts, so a negative end yields an
                // empty part, fails to convert and is ignored.
                if (sPars[n].Contains("-"))
                {
                    string[] sFormPar1 = sPars[n].Split('-');
                    if (sFormPar1.Length != 2)
                    {
                        return sReturn;
                    }

                    try
                    {
                        int v1 = Convert.ToInt32(sFormPar1[0]);
                        if (v1 < -2)
                        {
                            v1 = -1;
                        }

                        int v2 = Convert.ToInt32(sFormPar1[1]);
                        if (v2 < -2)
                        {
                            v2 = -1;
                        }

                        nStartForm = Math.Min(v1, v2);
                        for (int q = nStartForm; q <= Math.Max(v1, v2); q++)
                        {
                            // Range values of 10 or more are not added, but nStartForm still moves
                            // past the larger end.
                            if (q < 10)
                            {
                                sReturn += string.Format("|{0}", q);
                            }
                        }

                        nStartForm = Math.Max(v1, v2) + 1;
                    }
                    catch
                    {
                    }

                    continue;
                }

                // Letters are compared with case, and here they are added without a duplicate
                // check. A lower-case letter falls through to the numeric parse, fails and is
                // ignored.
                if (sPars[n] == "U" || sPars[n] == "P" || sPars[n] == "R" || sPars[n] == "O" || sPars[n] == "F")
                {
                    sReturn += string.Format("|{0}", sPars[n]);
                    continue;
                }

                try
                {
                    int q = Convert.ToInt32(sPars[n]);
                    // Single digits 0-9 are added. Any other integer only moves nStartForm.
                    if (q >= 0 && q < 10)
                    {
                        sReturn += string.Format("|{0}", q);
                    }

                    nStartForm = q + 1;
                }
                catch
                {
                }
            }

            if (sReturn != string.Empty)
            {
                sReturn += "|";
            }

            return sReturn;
        }

        /// <summary>
        /// True when either the horse or the dog criteria have a MarketTypes value above 1.
        /// </summary>
        public bool LoadPlaceMarkets()
        {
            bool loadPlace = Criteria.Horses.MarketTypes > 1 || Criteria.Dogs.MarketTypes > 1;
            return loadPlace;
        }

        /// <summary>
        /// Returns true only when at least one file entry was written onto a runner. If the file is
        /// missing or Races is null, the data is untouched, but both grids are still refreshed.
        /// </summary>
        private bool LoadSelectionFile(string fileName, bool autoLoad, bool additionalSelections)
        {
            bool hasSelections = false;
            List<SelectionFileEntry> missingSelections = null;

            if (File.Exists(fileName) && Races != null)
            {
                // An automatic load, or a load that is not adding selections, starts from cleared
                // runner data. An additional manual load keeps the existing data, so file entries
                // merge into it.
                if (autoLoad || !additionalSelections)
                {
                    MIVEFEN.Utils.Utils.ClearAllRunnerData(Races);
                }

                try
                {
                    string sError;
                    // The check boxes pass the time adjustment, the auto must-run setting and the
                    // win and place exclusion options to the parser. sError receives its failure
                    // text.
                    List<SelectionFileEntry> theSelections = MIVEFEN.Utils.Utils.LoadSelectionFile(fileName, 
                                                                GlobalModule.Separator, 
                                                                GlobalModule.DecimalSeparator, 
                                                                GlobalModule.UseUKTime,
                                                                chkAdjustTime.Checked, 
                                                                chkAutoSelectMustRun.Checked, 
                                                                chkExcludeWin.Checked, 
                                                                chkExcludePlace.Checked,
                                                                out sError);

                    if (theSelections != null && theSelections.Count > 0)
                    {
                        // chkDuplicates controls whether Units from repeated entries for one
                        // runner add up or replace each other.
                        int nLoaded = this.ProcessFileSelections(theSelections, chkDuplicates.Checked, out missingSelections);

                        // An empty path means logging is off or nothing was missing, so no message
                        // is shown.
                        string path = this.LogMissingSelections(fileName, missingSelections);
                        if (path != string.Empty)
                        {
                            string msg = string.Format("Not all selections were located.\n\nMissing selections are logged in:\n{0}.txt", path);
                            MessageBox.Show(msg, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }

                        if (nLoaded > 0)
                        {
                            hasSelections = true;
                        }
                    }
                    else
                    {
                        // The parser returned no entries. Without an error text, runner data is
                        // cleared and a warning is shown. With one, the error text is shown
                        // instead.
                        hasSelections = false;
                        if (string.IsNullOrEmpty(sError))
                        {
                            MIVEFEN.Utils.Utils.ClearAllRunnerData(Races);
                            MessageBox.Show("No selections have been loaded.\nAny existing selections have been cleared!", GlobalModule.programName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else
                        {
                            MessageBox.Show(sError, GlobalModule.programName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                }
                catch
                {
                    // Any exception during parsing or processing leaves the races with no runner
                    // data at all.
                    hasSelections = false;
                    MIVEFEN.Utils.Utils.ClearAllRunnerData(Races);
                    MessageBox.Show("Invalid File!\n\nNo selections have been loaded.\nAny existing selections have been cleared!", GlobalModule.programName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                // This runs even after a failure, so per-race lists such as SelectedRunners and
                // Reserves match the runner flags as they now stand.
                PostProcessFileSelections();
            }

            gvRunners.RefreshData();
            gvRaces.RefreshData();

            return hasSelections;
        }

        /// <summary>
        /// Rebuilds each race's derived state from its runner flags: SelectedRunners, Included,
        /// MustRun, and the reserve, rating, sub and forecast index orderings. It then promotes
        /// reserves once for each selected file entry that could not be matched to a runner.
        /// </summary>
        private void PostProcessFileSelections()
        {
            if (Races == null)
            {
                return;
            }

            for (int i = 0; i < Races.Count; i++)
            {
                // Races without runners keep their previous lists and ReservePromotions count,
                // because the loop moves on before the reset at the end.
                if (Races[i].Runners == null || Races[i].Runners.Count == 0)
                {
                    if (GlobalModule.LogErrors)
                    {
                        GlobalModule.DebugLog.LogDebug(string.Format("No runners found for race index {0}", i));
                    }
                    
                    continue;
                }


                List<long> SelectedRunners = new List<long>();

                for (int n = 0; n < Races[i].Runners.Count; n++)
                {
                    if (Races[i].Runners[n] == null)
                    {
                        continue;
                    }

                    if (Races[i].Runners[n].Selected)
                    {
                        SelectedRunners.Add(Races[i].Runners[n].SelectionID);
                    }
                }

                Races[i].SelectedRunners = SelectedRunners;
                // A race is included only when at least one runner is selected.
                if (Races[i].SelectedRunners.Count == 0)
                {
                    Races[i].Included = false;
                }
                else
                {
                    Races[i].Included = true;
                }

                // MustRun is rebuilt from the runners in the race that are flagged MustRun.
                List<long> MustRun = new List<long>();

                for (int n = 0; n < Races[i].Runners.Count; n++)
                {
                    if (Races[i].Runners[n] != null && Races[i].Runners[n].MustRun)
                    {
                        MustRun.Add(Races[i].Runners[n].SelectionID);
                    }
                }

                Races[i].MustRun = MustRun;

                // Sport 2 takes the dog ordering setting, and any other value takes the horse
                // setting.
                bool bHighToLow = (Races[i].Sport == 2 ? Criteria.Dogs.OrderRatingsHToL : Criteria.Horses.OrderRatingsHToL);

                // BuildReserveList must run before PromoteReserve, so the Reserves list reflects
                // the renumbering after this load.
                this.BuildReserveList(i);
                this.BuildRatingsList(i, bHighToLow);
                this.BuildSubList(i);
                this.BuildFCIndexList(i);

                if (Races[i].Reserves != null && Races[i].Reserves.Count > 0)
                {
                    // ReservePromotions counts the selected entries that ProcessFileSelectionEntry
                    // could not find. Each one promotes one reserve, but only when the race has
                    // reserves.
                    for (int q = 0; q < Races[i].ReservePromotions; q++)
                    {
                        PromoteReserve(i);
                    }
                }

                // The count is reset whether or not promotions ran, so a later load starts
                // counting from zero.
                Races[i].ReservePromotions = 0;
            }
        }


        /// <summary>
        /// For an entry with no date or time, finds every race in today's list with a runner of
        /// that name. "w" keeps only races with MarketType 1, "p" only those with MarketType 2, and
        /// any other market accepts both.
        /// </summary>
        private List<SelectionFileEntry> LocateSelection(SelectionFileEntry theSelection)
        {
            List<SelectionFileEntry> selections = new List<SelectionFileEntry>();

            for (int i = 0; i < GlobalModule.TodaysBetfairRaces.Count; i++)
            {
                int index = GetRunnerIndexByName(i, theSelection.Name);
                if (index >= 0)
                {
                    bool add = true;
                    if (theSelection.Market == "w" &&  GlobalModule.TodaysBetfairRaces[i].MarketType != 1)
                    {
                        add = false;
                    }
                    
                    if (theSelection.Market == "p" && GlobalModule.TodaysBetfairRaces[i].MarketType != 2)
                    {
                        add = false;
                    }

                    if (add)
                    {
                        // The race's UTC start date, UTC start time and venue are written onto the
                        // entry, and ProcessSelectionLine builds its race key from them.
                        theSelection.Date = GlobalModule.TodaysBetfairRaces[i].UTCStartTime.ToString("yyyy-MM-dd");
                        theSelection.Time = GlobalModule.TodaysBetfairRaces[i].UTCStartTime.ToString("HH:mm");
                        theSelection.Course = GlobalModule.TodaysBetfairRaces[i].Venue;
                        selections.Add(theSelection);
                    }
                }
            }

            return selections;
        }

        /// <summary>
        /// Returns how many entries were matched. An undated entry is expanded through
        /// LocateSelection and counted once per race it lands in. An undated entry found in no race
        /// is neither counted nor logged as missing.
        /// </summary>
        private int ProcessFileSelections(List<SelectionFileEntry> theSelections, bool allowDuplicates, out List<SelectionFileEntry> missingSelections)
        {
            missingSelections = new List<SelectionFileEntry>();

            SelectionFileEntry missingPriceSelection;
            int nLoaded = 0;
            if (theSelections != null)
            {
                for (int q = 0; q < theSelections.Count; q++)
                {
                    if (string.IsNullOrEmpty(theSelections[q].Date) && string.IsNullOrEmpty(theSelections[q].Time))
                    {
                        List<SelectionFileEntry> lsfe = LocateSelection(theSelections[q]);
                        foreach (SelectionFileEntry sfe in lsfe)
                        {
                            missingPriceSelection = this.ProcessSelectionLine(sfe, allowDuplicates);
                            if (missingPriceSelection != null)
                            {
                                // List.Contains keeps an entry from being logged twice when
                                // several lines report the same entry object.
                                if (!missingSelections.Contains(missingPriceSelection))
                                {
                                    missingSelections.Add(missingPriceSelection);
                                }
                            }
                            else
                            {
                                nLoaded++;
                            }
                        }
                    }
                    else
                    { 
                        missingPriceSelection = this.ProcessSelectionLine(theSelections[q], allowDuplicates);
                        if (missingPriceSelection != null)
                        {
                            if (!missingSelections.Contains(missingPriceSelection))
                            {
                                missingSelections.Add(missingPriceSelection);
                            }
                        }
                        else
                        {
                            nLoaded++;
                        }
                    }
                }
            }

            return nLoaded;
        }

        /// <summary>
        /// Uses the Date, Time and Course key with "_P" for market "p", the same key with "_W" for
        /// "w", and both keys for "x". For "p" and "w", a missing race or runner counts as missing.
        /// For "x", an entry counts as missing only when the race exists but the runner does not.
        /// Other market letters match nothing and return null, so they are counted as loaded.
        /// </summary>
        private SelectionFileEntry ProcessSelectionLine(SelectionFileEntry theSelection, bool allowDuplicates)
        {
            // returns null if selection added
            // returns selection if selection is NOT added / missing

            string shortName;
            int nRaceIndex = -1, nHorseIndex = -1;

            if (theSelection.Market.ToLower() == "p" || theSelection.Market.ToLower() == "x")
            {
                shortName = Utils.GetShortName(string.Format("{0}{1}{2}_P", theSelection.Date, theSelection.Time, theSelection.Course));

                this.ProcessFileSelectionEntry(theSelection, shortName, allowDuplicates, out nRaceIndex, out nHorseIndex);

                if (theSelection.Market.ToLower() == "p")
                {
                    if (nRaceIndex < 0 || nHorseIndex < 0)
                    {
                        return theSelection;
                    }
                }

                // The place pass for "x" can return early, and then the win pass is never tried.
                if (theSelection.Market.ToLower() == "x" && (nRaceIndex >= 0 && nHorseIndex < 0))
                {
                    return theSelection;
                }
            }

            if (theSelection.Market.ToLower() == "w" || theSelection.Market.ToLower() == "x")
            {
                shortName = Utils.GetShortName(string.Format("{0}{1}{2}_W", theSelection.Date, theSelection.Time, theSelection.Course));

                this.ProcessFileSelectionEntry(theSelection, shortName, allowDuplicates, out nRaceIndex, out nHorseIndex);

                if (theSelection.Market.ToLower() == "w")
                {
                    if (nRaceIndex < 0 || nHorseIndex < 0)
                    {
                        return theSelection;
                    }
                }

                if (theSelection.Market.ToLower() == "x" && (nRaceIndex >= 0 && nHorseIndex < 0))
                {
                    return theSelection;
                }
            }

            return null;
        }

        /// <summary>
        /// Finds the race by its ID, falling back to its alternative ID, and copies the file
        /// entry's values onto the runner with the matching short name. Both out indexes stay -1
        /// when nothing is found.
        /// </summary>
        private void ProcessFileSelectionEntry(SelectionFileEntry theSelection, string raceID, bool allowDuplicates, out int nRaceIndex, out int nHorseIndex)
        {
            nRaceIndex = -1;
            nHorseIndex = -1;

            nRaceIndex = this.GetRaceByID(raceID);
            if (nRaceIndex < 0)
            {
                nRaceIndex = GetRaceByAltID(raceID);
            }

            if (nRaceIndex >= 0)
            {
                // OldRatings is reset every time a race is matched, before this entry is handled.
                Races[nRaceIndex].OldRatings = null;

                // The runner name has its number stripped and is shortened the same way as the
                // race key, so both sides compare in one form.
                string shortName = Utils.GetShortName(Utils.StripNumber(theSelection.Name));
                nHorseIndex = this.FindSelectionInRace(nRaceIndex, shortName);

                if (nHorseIndex >= 0)
                {
                    Races[nRaceIndex].Runners[nHorseIndex].Selected = theSelection.Selected;
                    // The auto must-run check box overrides the file's MustRun flag with true.
                    Races[nRaceIndex].Runners[nHorseIndex].MustRun = chkAutoSelectMustRun.Checked ? true : theSelection.MustRun;
                    Races[nRaceIndex].Runners[nHorseIndex].Reserve = theSelection.Reserve;
                    Races[nRaceIndex].Runners[nHorseIndex].Stake = theSelection.Stake;
                    if (allowDuplicates)
                    {
                        // Units below 0.01 count as 1. With duplicates allowed, entries 2 and 3
                        // for one runner give 5 units, and without, the last entry wins.
                        Races[nRaceIndex].Runners[nHorseIndex].Units += theSelection.Units < 0.01 ? 1 : theSelection.Units;
                    }
                    else
                    {
                        Races[nRaceIndex].Runners[nHorseIndex].Units = theSelection.Units < 0.01 ? 1 : theSelection.Units;
                    }
                    
                    Races[nRaceIndex].Runners[nHorseIndex].MinRunners = theSelection.MinRunners;
                    Races[nRaceIndex].Runners[nHorseIndex].MaxRunners = theSelection.MaxRunners;
                    Races[nRaceIndex].Runners[nHorseIndex].MinOdds = theSelection.MinOdds;
                    // The odds text is filled only for odds of 1.01 or more, e.g. 2.5 gives
                    // "2.50", and smaller values give empty text.
                    Races[nRaceIndex].Runners[nHorseIndex].MinOddsStr = theSelection.MinOdds >= 1.01 ? theSelection.MinOdds.ToString("F2") : string.Empty;
                    Races[nRaceIndex].Runners[nHorseIndex].MaxOdds = theSelection.MaxOdds;
                    Races[nRaceIndex].Runners[nHorseIndex].MaxOddsStr = theSelection.MaxOdds >= 1.01 ? theSelection.MaxOdds.ToString("F2") : string.Empty;
                    Races[nRaceIndex].Runners[nHorseIndex].LiveOdds = theSelection.LiveOdds;
                    Races[nRaceIndex].Runners[nHorseIndex].UseOdds = theSelection.UseOdds;
                    Races[nRaceIndex].Runners[nHorseIndex].ReversePrices = theSelection.ReversePrices;
                    Races[nRaceIndex].Runners[nHorseIndex].BSPOddsLimit = theSelection.BSPOddsLimit;
                    Races[nRaceIndex].Runners[nHorseIndex].Rating = theSelection.Rating;
                    Races[nRaceIndex].Runners[nHorseIndex].Rank = theSelection.Rank;
                    Races[nRaceIndex].Runners[nHorseIndex].MinWinOdds = theSelection.MinWinOdds;
                    Races[nRaceIndex].Runners[nHorseIndex].MaxWinOdds = theSelection.MaxWinOdds;
                    Races[nRaceIndex].Runners[nHorseIndex].MinPlaceOdds = theSelection.MinPlaceOdds;
                    Races[nRaceIndex].Runners[nHorseIndex].MaxPlaceOdds = theSelection.MaxPlaceOdds;
                    Races[nRaceIndex].Runners[nHorseIndex].ConditionalSelection = theSelection.ConditionalSelection;
                    Races[nRaceIndex].Runners[nHorseIndex].Sub = theSelection.Sub;
                    Races[nRaceIndex].Runners[nHorseIndex].UserFC = theSelection.UserFC;
                    Races[nRaceIndex].Runners[nHorseIndex].UserFCStr = theSelection.UserFC >= 1.01 ? theSelection.UserFC.ToString("F2") : string.Empty;
                    Races[nRaceIndex].Runners[nHorseIndex].Liability = theSelection.Liability;
                    Races[nRaceIndex].Runners[nHorseIndex].BSPLiability = theSelection.BSPLiability;
                    Races[nRaceIndex].Runners[nHorseIndex].ExactOdds = theSelection.ExactOdds;

                    // A runner named in the file is marked as running again.
                    Races[nRaceIndex].Runners[nHorseIndex].NonRunner = false;
                }
                else
                {
                    // A selected entry with no matching runner stores its non-zero rating in
                    // OldRatings and adds one reserve promotion, which PostProcessFileSelections
                    // uses.
                    if (theSelection.Selected)
                    {
                        int iRating = theSelection.Rating;
                        if (iRating != 0)
                        {
                            if (Races[nRaceIndex].OldRatings == null)
                            {
                                Races[nRaceIndex].OldRatings = new List<long>();
                            }

                            Races[nRaceIndex].OldRatings.Add(iRating);
                        }

                        Races[nRaceIndex].ReservePromotions += 1;
                    }
                }
            }
        }

        /// <summary>
        /// When logging is enabled and entries are missing, appends them to
        /// "&lt;dir&gt;\&lt;name&gt;_Missing_&lt;todaysDate&gt;.txt" and returns the prefix without
        /// the date and extension. Write errors are swallowed, and the path is returned anyway.
        /// </summary>
        private string LogMissingSelections(string fileName, List<SelectionFileEntry> missingSelections)
        {
            if (GlobalModule.LogMissingSelections)
            {
                if (missingSelections == null || missingSelections.Count > 0)
                {
                    string path = string.Format(@"{0}\{1}_Missing", Path.GetDirectoryName(fileName), Path.GetFileNameWithoutExtension(fileName));

                    StreamWriter theFile = null;
                    try
                    {
                        // The file opens in append mode, so repeated loads on the same day add
                        // sections to one file.
                        theFile = new StreamWriter(string.Format("{0}_{1}.txt", path, GlobalModule.todaysDate), true);

                        theFile.WriteLine(string.Format("Selections for {0} loaded at {1}", fileName, DateTime.Now));
                        theFile.WriteLine("Selections that could not be matched to existing runners were:");
                        for (int n = 0; n < missingSelections.Count; n++)
                        {
                            theFile.WriteLine(string.Format("{0} {1} {2}", missingSelections[n].Date, missingSelections[n].Time, missingSelections[n].Name));
                        }

                        theFile.WriteLine();
                    }
                    catch
                    {
                    }
                    finally
                    {
                        if (theFile != null)
                        {
                            theFile.Close();
                        }
                    }

                    return path;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// The ordering here comes from the on-screen check boxes, whereas
        /// PostProcessFileSelections reads the Criteria values.
        /// </summary>
        private void BuildAllRatingsLists()
        {
            if (Races == null || Races.Count == 0)
            {
                return;
            }

            for (int i = 0; i < Races.Count; i++)
            {
                bool bHighToLow = (Races[i].Sport == 2 ? chkDogOrderRatingsHToL.Checked : chkHorseOrderRatingsHToL.Checked);
                this.BuildRatingsList(i, bHighToLow);
            }
        }

        private void BuildAllReserveLists()
        {
            if (Races == null || Races.Count == 0)
            {
                return;
            }

            for (int i = 0; i < Races.Count; i++)
            {
                this.BuildReserveList(i);
            }
        }

        private void BuildAllSubLists()
        {
            if (Races == null || Races.Count == 0)
            {
                return;
            }

            for (int i = 0; i < Races.Count; i++)
            {
                this.BuildSubList(i);
            }
        }

        private void BuildAllFCIndexLists()
        {
            if (Races == null || Races.Count == 0)
            {
                return;
            }

            for (int i = 0; i < Races.Count; i++)
            {
                this.BuildFCIndexList(i);
            }
        }

        /// <summary>
        /// Renumbers reserves 1..k by ascending current Reserve, counting only runners that are
        /// running, unselected and have Reserve above 0. The IDs go into Reserves in that order.
        /// E.g. unselected 5, 2, 0 and a selected 3 become 2, 1, 0 and 0.
        /// </summary>
        private void BuildReserveList(int nIndex)
        {
            if (Races == null || Races.Count == 0)
            {
                return;
            }

            if (Races[nIndex].Runners == null || Races[nIndex].Runners.Count == 0)
            {
                return;
            }

            // clear out selection IDs in case we have partial data (i.e. just manual clicks)
            List<MonitoredRunners> InputList = new List<MonitoredRunners>();
            if (Races[nIndex].Reserves == null)
            {
                Races[nIndex].Reserves = new List<long>();
            }

            Races[nIndex].Reserves.Clear();
            int n;
            for (n = 0; n < Races[nIndex].Runners.Count; n++)
            {
                // Non-runners are set to 99 so they sort after every real reserve. The loop below
                // then zeroes them.
                if (Races[nIndex].Runners[n].NonRunner == true)
                {
                    Races[nIndex].Runners[n].Reserve = 99;
                }
                InputList.Add(Races[nIndex].Runners[n]);
            }

            // List.Sort is not stable, so runners with equal Reserve values may come out in any
            // order.
            InputList.Sort(delegate (MonitoredRunners r1, MonitoredRunners r2)
            { return r1.Reserve.CompareTo(r2.Reserve); });

            int nRank = 0;
            for (n = 0; n < InputList.Count; n++)
            {
                // InputList holds the runner objects themselves, since assigning through its
                // indexer needs a reference type. Setting Reserve here already changes the race's
                // runners.
                if (InputList[n].NonRunner)
                {
                    InputList[n].Reserve = 0;
                    continue;
                }

                if (InputList[n].Selected)
                {
                    InputList[n].Reserve = 0;
                    continue;
                }

                if (InputList[n].Reserve > 0)
                {
                    nRank++;
                    InputList[n].Reserve = nRank;
                    Races[nIndex].Reserves.Add(InputList[n].SelectionID);
                }
            }

            for (n = 0; n < InputList.Count; n++)
            {
                // The value is written back again by SelectionID lookup, and 99 is mapped to 0.
                int nIdx = GetRunnerIndex3ByID(nIndex, InputList[n].SelectionID);
                if (nIdx >= 0)
                {
                    Races[nIndex].Runners[nIdx].Reserve = InputList[n].Reserve == 99 ? 0 : InputList[n].Reserve;
                }
            }
        }

        /// <summary>
        /// Ranks runners by Rating in the chosen direction. Equal ratings share a rank, so 80, 75,
        /// 75, 60 high-to-low give ranks 1, 2, 2, 3. Ranked IDs go into Ratings in that order.
        /// </summary>
        private void BuildRatingsList(int nIndex, bool highToLow)
        {
            if (Races[nIndex].Runners == null || Races[nIndex].Runners.Count == 0)
            {
                return;
            }

            // Non-runners have their Rating overwritten with the value that sorts last in the
            // chosen direction. The loop below recognises that value and ranks them 0.
            int badNumber = highToLow ? int.MinValue : int.MaxValue;

            // clear out selection IDs in case we have partial data (i.e. just manual clicks)
            List<MonitoredRunners> InputList = new List<MonitoredRunners>();
            if (Races[nIndex].Ratings == null)
            {
                Races[nIndex].Ratings = new List<long>();
            }

            Races[nIndex].Ratings.Clear();

            int n;
            for (n = 0; n < Races[nIndex].Runners.Count; n++)
            {
                if (Races[nIndex].Runners[n].NonRunner)
                {
                    Races[nIndex].Runners[n].Rating = badNumber;
                }

                InputList.Add(Races[nIndex].Runners[n]);
            }

            if (highToLow)
            {
                InputList.Sort(delegate (MonitoredRunners r1, MonitoredRunners r2) { return -1 * r1.Rating.CompareTo(r2.Rating); });
            }
            else
            {
                InputList.Sort(delegate (MonitoredRunners r1, MonitoredRunners r2) { return r1.Rating.CompareTo(r2.Rating); });
            }
                
            // nLastRating starts at 0, and only ratings above 0 are ranked, so the first ranked
            // runner always gets rank 1.
            long nLastRating = 0;
            int nRank = 0;
            for (n = 0; n < InputList.Count; n++)
            {
                if (InputList[n].NonRunner || InputList[n].Rating == badNumber)
                {
                    InputList[n].RatingRank = 0;
                    continue;
                }

                // Runners with a rating of 0 or below are skipped, so they get no new rank and are
                // not added to Ratings.
                if (InputList[n].Rating > 0)
                {
                    if (InputList[n].Rating != nLastRating)
                    {
                        nRank++;
                    }

                    nLastRating = InputList[n].Rating; 
                    InputList[n].RatingRank = nRank;
                    Races[nIndex].Ratings.Add(InputList[n].SelectionID);
                }
            }

            for (n = 0; n < InputList.Count; n++)
            {
                int nIdx = GetRunnerIndex3ByID(nIndex, InputList[n].SelectionID);
                if (nIdx >= 0)
                {
                    Races[nIndex].Runners[nIdx].RatingRank = InputList[n].RatingRank == 99 ? 0 : InputList[n].RatingRank;
                }
            }
        }

        /// <summary>
        /// Numbers the runners 1..k by ascending current FCIndex, ties in any order. Unlike
        /// reserves, every running runner gets a number, even with FCIndex 0, and non-runners stay
        /// at 99. No list is kept on the race.
        /// </summary>
        private void BuildFCIndexList(int nIndex)
        {
            if (Races[nIndex].Runners == null || Races[nIndex].Runners.Count == 0)
            {
                return;
            }

            List<MonitoredRunners> InputList = new List<MonitoredRunners>();
            int n;
            for (n = 0; n < Races[nIndex].Runners.Count; n++)
            {
                if (Races[nIndex].Runners[n].NonRunner == true)
                {
                    Races[nIndex].Runners[n].FCIndex = 99;
                }
                InputList.Add(Races[nIndex].Runners[n]);
            }

            InputList.Sort(delegate (MonitoredRunners r1, MonitoredRunners r2)
            { return r1.FCIndex.CompareTo(r2.FCIndex); });

            int nRank = 0;
            for (n = 0; n < InputList.Count; n++)
            {
                if (InputList[n].NonRunner)
                {
                    InputList[n].FCIndex = 99;
                    continue;
                }

                nRank++;
                InputList[n].FCIndex = nRank;

            }

            for (n = 0; n < InputList.Count; n++)
            {
                int nIdx = GetRunnerIndex3ByID(nIndex, InputList[n].SelectionID);
                if (nIdx >= 0)
                {
                    Races[nIndex].Runners[nIdx].FCIndex = InputList[n].FCIndex;
                }
            }
        }

        /// <summary>
        /// Renumbers Sub values 1..k among running runners with Sub above 0, in ascending order,
        /// and stores their IDs in Subs. Unlike BuildReserveList, selected runners keep their sub
        /// number.
        /// </summary>
        private void BuildSubList(int nIndex)
        {
            if (Races[nIndex].Runners == null || Races[nIndex].Runners.Count == 0)
            {
                return;
            }

            // clear out selection IDs in case we have partial data (i.e. just manual clicks)
            List<MonitoredRunners> InputList = new List<MonitoredRunners>();
            if (Races[nIndex].Subs == null)
            {
                Races[nIndex].Subs = new List<long>();
            }

            Races[nIndex].Subs.Clear();
            int n;
            for (n = 0; n < Races[nIndex].Runners.Count; n++)
            {
                if (Races[nIndex].Runners[n].NonRunner == true)
                {
                    // Non-runners sort last at 99 and are then set to 0, so they never enter Subs.
                    Races[nIndex].Runners[n].Sub = 99;
                }
                InputList.Add(Races[nIndex].Runners[n]);
            }

            InputList.Sort(delegate (MonitoredRunners r1, MonitoredRunners r2)
            { return r1.Sub.CompareTo(r2.Sub); });

            int nRank = 0;
            for (n = 0; n < InputList.Count; n++)
            {
                if (InputList[n].NonRunner)
                {
                    InputList[n].Sub = 0;
                    continue;
                }

                if (InputList[n].Sub > 0)
                {
                    nRank++;
                    InputList[n].Sub = nRank;
                    Races[nIndex].Subs.Add(InputList[n].SelectionID);
                }
            }

            for (n = 0; n < InputList.Count; n++)
            {
                int nIdx = GetRunnerIndex3ByID(nIndex, InputList[n].SelectionID);
                if (nIdx >= 0)
                {
                    Races[nIndex].Runners[nIdx].Sub = InputList[n].Sub == 99 ? 0 : InputList[n].Sub;
                }
            }
        }

        /// <summary>
        /// Refills the staking plan box from the Utils arrays for the bet type index: 1 takes the
        /// lay arrays, 2 the system arrays, and any other index the back arrays. The recovery flag
        /// chooses between the "All" and "NonRecovery" arrays.
        /// </summary>
        public void LoadStakingPlans()
        {
            picStakingInfo.Visible = !GlobalModule.RecoveryStakingEnabled;

            // The items are cleared first so repeated calls don't stack duplicate plans.
            cbStakePlan.Properties.Items.Clear();
            int nBetType = cbBetType.SelectedIndex;
            if(nBetType == 1) // laying
            {
                if(GlobalModule.RecoveryStakingEnabled)
                {
                    for (int n = 0; n < MIVEFEN.Utils.Utils.layAllStakingPlans.Length; n++)
                    {
                        cbStakePlan.Properties.Items.Add(MIVEFEN.Utils.Utils.layAllStakingPlans[n]);
                    }
                }
                else
                {
                    for (int n = 0; n < MIVEFEN.Utils.Utils.layNonRecoveryStakingPlans.Length; n++)
                    {
                        cbStakePlan.Properties.Items.Add(MIVEFEN.Utils.Utils.layNonRecoveryStakingPlans[n]);
                    }
                }
            }
            else if(nBetType == 2) // system betting
            {
                if (GlobalModule.RecoveryStakingEnabled)
                {
                    for (int n = 0; n < MIVEFEN.Utils.Utils.systemAllStakingPlans.Length; n++)
                    {
                        cbStakePlan.Properties.Items.Add(MIVEFEN.Utils.Utils.systemAllStakingPlans[n]);
                    }
                }
                else
                {
                    for (int n = 0; n < MIVEFEN.Utils.Utils.systemNonRecoveryStakingPlans.Length; n++)
                    {
                        cbStakePlan.Properties.Items.Add(MIVEFEN.Utils.Utils.systemNonRecoveryStakingPlans[n]);
                    }
                }
            }
            else
            {
                if (GlobalModule.RecoveryStakingEnabled)
                {
                    for (int n = 0; n < MIVEFEN.Utils.Utils.backAllStakingPlans.Length; n++)
                    {
                        cbStakePlan.Properties.Items.Add(MIVEFEN.Utils.Utils.backAllStakingPlans[n]);
                    }
                }
                else
                {
                    for (int n = 0; n < MIVEFEN.Utils.Utils.backNonRecoveryStakingPlans.Length; n++)
                    {
                        cbStakePlan.Properties.Items.Add(MIVEFEN.Utils.Utils.backNonRecoveryStakingPlans[n]);
                    }
                }
            }
        }

        /// <summary>
        /// Replaces "$d" with today's date as yyyyMMdd and keeps the text after the last '/'. It
        /// then places that name under the Selections folder beside the executable, so
        /// "x/tips_$d.csv" becomes "&lt;startup&gt;\Selections\tips_&lt;yyyyMMdd&gt;.csv". Empty
        /// input returns empty text.
        /// </summary>
        private string GetTipsFilename(string sTipsURL)
        {
            string sRet = string.Empty;

            if (sTipsURL != string.Empty)
            {
                if (sTipsURL.Contains("$d"))
                {
                    sTipsURL = sTipsURL.Replace("$d", GlobalModule.today.ToString("yyyyMMdd"));
                }

                int nLastSlash = sTipsURL.LastIndexOf('/');
                if (nLastSlash >= 0)
                {
                    nLastSlash = nLastSlash + 1;
                    sRet = sTipsURL.Substring(nLastSlash, sTipsURL.Length - nLastSlash);
                }
                else
                {
                    sRet = sTipsURL;
                }

                sRet = string.Format(@"{0}\Selections\{1}", Application.StartupPath, sRet);
            }

            return sRet;
        }

        /// <summary>
        /// Returns the start of the first race with Sport 2 in list order, or a fixed far-future
        /// default when there are no races or no such race.
        /// </summary>
        public DateTime GetTimeOfFirstDogRace()
        {
            DateTime firstDogRace = new DateTime(2050, 1, 1);
            bool hasDogRace = false;
            int n = 0;
            if (Races != null && Races.Count > 0)
            {
                while (!hasDogRace && n < Races.Count)
                {
                    if (Races[n].Sport == 2)
                    {
                        firstDogRace = Races[n].UTCStartTime;
                        hasDogRace = true;
                    }

                    n++;
                }
            }

            return firstDogRace;
        }

        /// <summary>
        /// Same as the dog version, but for the first race with Sport 1 in list order.
        /// </summary>
        public DateTime GetTimeOfFirstHorseRace()
        {
            DateTime firstHorseRace = new DateTime(2050, 1, 1);
            bool hasHorseRace = false;
            int n = 0;
            if (Races != null && Races.Count > 0)
            {
                while (!hasHorseRace && n < Races.Count)
                {
                    if (Races[n].Sport == 1)
                    {
                        firstHorseRace = Races[n].UTCStartTime;
                        hasHorseRace = true;
                    }

                    n++;
                }
            }

            return firstHorseRace;
        }

        /// <summary>
        /// Takes Races[0] as the first race, relying on list order rather than comparing start
        /// times.
        /// </summary>
        public DateTime GetTimeOfFirstRace()
        {
            DateTime firstRace = new DateTime(2050, 1, 1);
            if (Races != null && Races.Count > 0)
            {
                firstRace = Races[0].UTCStartTime;
            }

            return firstRace;
        }

        /// <summary>
        /// Loads the tips file at most once per status cycle. It acts only while
        /// Criteria.LoadTipsStatus is 0 and the first race starts within tipsLoadThreshold minutes.
        /// E.g. with a threshold of 30, a race 12 minutes away triggers the load, and a race
        /// already started never does.
        /// </summary>
        public void LoadTips()
        {
            if (Criteria.LoadTipsStatus == 2)
            {
                return;
            }

            // With no tips URL, Criteria.Horses.LoadTipsStatus is set to 2.
            if (Criteria.TipsURL == null || Criteria.TipsURL == string.Empty)
            {
                Criteria.Horses.LoadTipsStatus = 2;
                return;
            }

            if (Criteria.LoadTipsStatus == 0)
            {
                DateTime dtRace = this.GetTimeOfFirstRace();
                // Both times are UTC. With no races, the far-future default keeps the difference
                // above the threshold.
                TimeSpan ts = dtRace.Subtract(DateTime.Now.ToUniversalTime());

                if (ts.TotalMinutes >= 0 && ts.TotalMinutes < GlobalModule.tipsLoadThreshold)
                {
                    // Status 1 is set before downloading, so a repeat call skips the load while
                    // the status is still 1.
                    Criteria.LoadTipsStatus = 1;

                    string sFilename = this.GetTipsFilename(Criteria.TipsURL);
                    if (sFilename != string.Empty)
                    {
                        DownloadTipsFile(sFilename);
                        // The load is automatic, so existing runner data is cleared before the
                        // tips are applied.
                        LoadSelectionFile(sFilename, true, true);
                        Criteria.LoadTipsStatus = 2;
                    }
                    else
                    {
                        Criteria.Horses.LoadTipsStatus = 0;
                    }
                }
            }
        }

    }
}
