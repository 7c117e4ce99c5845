/*
 * Runs the dog-racing betting pass for one monitored race and starts live bet placement off the
 * calling thread. ProcessDogs puts a race through a series of gates and gathers back and lay
 * selection strings from the system, manual or automatic selector. It lets optional plug-in
 * selectors and filters adjust those strings, then hands them to ProcessDogSelections once
 * IsReadyToBet agrees. When a race is skipped or rejected, ClearBets and ClearAttemptedBets prune
 * the per-race bet records, using IsActiveBet and IsBetBeingProcessed to keep entries still live
 * or in flight. PlaceLiveBets packs bet settings into a TBEPlaceBetsRequest and passes it through
 * two background threads to a PlaceLiveBetsTask.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using BitFactory.Logging;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraSplashScreen;
using Newtonsoft.Json;
using MIVEFEN.Data;
using TBE.PluginsInterface;
using PelmeLin;
using GridView = DevExpress.XtraGrid.Views.Grid.GridView;

namespace SyveVo
{
    public partial class BettingSystem : XtraUserControl
    {
#region Core betting engine logic
        /// <summary>
        /// Copies every argument into one request object, so the worker thread gets a single
        /// payload through the object-typed Thread.Start parameter. The system number comes from
        /// the control's Tag, which must hold a boxed int or the cast throws before the try block.
        /// </summary>
        private void PlaceLiveBets(int nSport, int nRace, int nIndex, int nOffset, int nBetType, int nUseOdds, bool bMaxMatching,
                                   double dStake, double dBSPMaxOdds, BetParameters parameters, BetCriteria criteria, MonitoredRaces theRace)
        {
            TBEPlaceBetsRequest myRequest = new TBEPlaceBetsRequest();
            myRequest.System       = (int)Tag;
            myRequest.Title        = Criteria.Title;
            myRequest.Sport        = nSport;
            myRequest.RaceNo       = nRace;
            myRequest.Index        = nIndex;
            myRequest.Offset       = nOffset;
            myRequest.BetType      = nBetType;
            myRequest.UseOdds      = nUseOdds;
            myRequest.MaxMatching  = bMaxMatching;
            myRequest.MaxOdds      = dBSPMaxOdds;
            myRequest.Stake        = dStake;
            myRequest.Parameters   = parameters;
            myRequest.Criteria     = criteria;
            myRequest.TheRace      = theRace;

            try
            {
                // Background threads do not keep the process alive at shutdown. Only failures in
                // creating or starting the thread are caught here; errors inside the thread
                // surface in PlaceLiveBetsThread.
                Thread bettingThread  = new Thread(PlaceLiveBetsThread);
                bettingThread.IsBackground = true;
                bettingThread.Start(myRequest);
            }
            catch(Exception ex)
            {
                Utils.LogException(string.Format("Error in PlaceLiveBets ({0})", nRace), ex);
            }
        }
        /// <summary>
        /// Runs on the thread started by PlaceLiveBets and starts a second background thread for
        /// the task's PerformTask. This method therefore returns as soon as that thread has
        /// started, without waiting for the bets to be placed.
        /// </summary>
        public void PlaceLiveBetsThread(object myRequest)
        {
            try
            {
                // An argument that is not a TBEPlaceBetsRequest throws InvalidCastException here,
                // which the catch below logs instead of letting it end the thread.
                Tasks.IApiTask task = new Tasks.PlaceLiveBetsTask((TBEPlaceBetsRequest)myRequest);

                Thread placeBetThread = new Thread(task.PerformTask);
                placeBetThread.IsBackground = true;
                placeBetThread.Start();
            }
            catch(Exception ex)
            {
                Utils.LogException("Error in PlaceLiveBetsThread", ex);
            }
        }
        /// <summary>
        /// nRace is the race being processed and nPlaceRace its paired place race. A place race
        /// that is not found leaves placeRace null and its index negative, and both are still
        /// passed down. Each early return leaves the race's bets untouched.
        /// </summary>
        private void ProcessDogs(int nRace, int nPlaceRace)
        {
            bool         bAutoBsp = true;
            int          nIndex = 0;
            string       strCommentary = string.Empty;
            string       theBets = string.Empty;
            string       layBets = string.Empty;
            int          myIndex = 0;
            int          myPlaceIndex = 0;

            MonitoredRaces  placeRace = null;

            myIndex      = GetRaceIndexByRaceNo(nRace);
            myPlaceIndex = GetRaceIndexByRaceNo(nPlaceRace);
            // A negative index means the race number is not in Races, so null stands in for the
            // place race.
            placeRace    = (myPlaceIndex < 0)? null : Races[myPlaceIndex];

            if(myIndex >= 0)
            {
                if(Races[myIndex].NoFurtherProcessingRequired)
                {
                    return;
                }

                // A MaxRF of 0 turns the reduction-factor check off. Any non-zero MaxRF below
                // 0.01, including negatives, always fails. Otherwise the race fails when its
                // current factor is above the limit, e.g. MaxRF 5 with CurrentRF 7 fails, and
                // CurrentRF 5 passes.
                if(Criteria.Dogs.MaxRF != 0 && (Criteria.Dogs.MaxRF < 0.01 || GlobalModule.TodaysBetfairRaces[nRace].CurrentRF > Criteria.Dogs.MaxRF))
                {
                    Races[myIndex].Commentary = string.Format("{0}: Failed reduction factor check [{1}][{2}]", nRace, GlobalModule.TodaysBetfairRaces[nRace].CurrentRF, Criteria.Dogs.MaxRF);

                    if(Parameters.LogDebug)
                    {
                        Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, Races[myIndex].Commentary));
                    }

                    return;
                }

                // SinglePass is set from the criteria after selections are first gathered below,
                // so with single-pass criteria later calls for this race stop here.
                if(Races[myIndex].SinglePass)
                {
                    // Already processing bet selections so don't duplicate
                    return;
                }

                // Either a global or a per-race pending result blocks new bets, so no new
                // selections are taken while an earlier race is unsettled.
                if(Parameters.AwaitingResult || Races[myIndex].AwaitingResult != 0)
                {
                    Races[myIndex].Commentary = "Awaiting result from earlier race";

                    if(Parameters.LogDebug)
                    {
                        Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, Races[myIndex].Commentary));
                    }

                    return;
                }

                // Bet type 2 takes system selections, and only when the race's snapshot status is
                // 7. Unlike the manual and automatic branches, it has no try block, so its
                // exceptions reach the caller.
                if(Parameters.BetType == 2)
                {
                    if(Races[myIndex].SnapshotStatus == 7)
                    {
                        GetSystemDogSelections(nRace, Races[myIndex], nPlaceRace, placeRace, out theBets, out layBets);

                        // Moving the status to 9 stops further snapshot collection once selections
                        // are taken in single-pass snapshot mode with steamer or drifter detection
                        // on.
                        if(Criteria.Dogs.SnapshotSinglePass && (Criteria.Dogs.SteamerEnabled || Criteria.Dogs.DrifterEnabled))
                        {
                            // Suspend snapshot collect processing
                            Races[myIndex].SnapshotStatus = 9;
                        }

                        Races[myIndex].SinglePass = Criteria.Dogs.SinglePass;

                    }
                }
                else if(Criteria.Dogs.SelectionType == 0) // Manual selections
                {
                    try
                    {
                        GetManualDogSelections(nRace, Races[myIndex], nPlaceRace, placeRace, out theBets, out layBets);

                        if(Criteria.Dogs.SnapshotSinglePass && (Criteria.Dogs.SteamerEnabled || Criteria.Dogs.DrifterEnabled))
                        {
                            // Suspend snapshot collect processing
                            Races[myIndex].SnapshotStatus = 9;
                        }

                        Races[myIndex].SinglePass = Criteria.Dogs.SinglePass;
                    }
                    catch(Exception ex)
                    {
                        Utils.LogException("Error in GetManualDogSelections", ex);
                    }
                }
                else // Automatic selections
                {
                    try
                    {
                        // bAutoBsp starts true and may be changed by the automatic selector; it is
                        // then passed to IsReadyToBet.
                        GetAutoDogSelections(nRace, Races[myIndex], nPlaceRace, placeRace, Parameters.BetType, out theBets, out layBets, ref bAutoBsp);

                        if(Criteria.Dogs.SnapshotSinglePass && (Criteria.Dogs.SteamerEnabled || Criteria.Dogs.DrifterEnabled))
                        {
                            // Suspend snapshot collect processing
                            Races[myIndex].SnapshotStatus = 9;
                        }

                        Races[myIndex].SinglePass = Criteria.Dogs.SinglePass;
                    }
                    catch(Exception ex)
                    {
                        Utils.LogException("Error in GetAutoDogSelections", ex);
                    }
                }

                // The custom selector gets the strings by ref, so it can add, replace or clear
                // selections. Any commentary it returns overrides the race's current commentary.
                if(DogCustomSelector != null && chkDogCustomSelection.Checked)
                {
                    DogCustomSelector.GetSelections(
                        (int)Tag,
                        Parameters,
                        Criteria,
                        GlobalModule.TodaysBetfairRaces[nRace],
                        Races[myIndex],
                        GlobalModule.RaceResults,
                        ref theBets,
                        ref layBets,
                        out strCommentary);

                    if(!string.IsNullOrEmpty(strCommentary))
                    {
                        Races[myIndex].Commentary = strCommentary;
                    }
                }

                // The post-select filter runs only when some selection exists, so it never sees
                // two empty strings.
                if(theBets != string.Empty || layBets != string.Empty)
                {
                    // Apply any post select filtering
                    if(DogPostSelectFilter != null && chkDogPostSelectFiltering.Checked)
                    {
                        DogPostSelectFilter.GetSelections(
                            (int)Tag,
                            Parameters,
                            Criteria,
                            GlobalModule.TodaysBetfairRaces[nRace],
                            Races[myIndex],
                            ref theBets,
                            ref layBets,
                            out strCommentary);

                        if(!string.IsNullOrEmpty(strCommentary))
                        {
                            Races[myIndex].Commentary = strCommentary;
                        }
                    }
                }

                if(theBets != string.Empty || layBets != string.Empty)
                {
                    // Both strings are checked again because the custom selector or filter may
                    // have emptied them.
                    if(IsReadyToBet(Races[myIndex],Parameters.BetType, theBets, layBets, bAutoBsp))
                    {
                        // A race gets its qualifying number only once, the first time it is ready
                        // to bet. The shared counter is incremented first, so numbering starts at
                        // 1.
                        if(Races[myIndex].QualifiedRaceNo == 0)
                        {
                            Races[myIndex].QualifiedRaceNo = ++Parameters.QualifyingRaceCount;
                        }

                        if(!Utils.IsBlank(Criteria.QualifyingRaceSeq))
                        {
                            // If the sequence is set and QualifyingRaces is null, the second and
                            // third tests are not evaluated, so a null list only skips the race
                            // when default-to-include is false.
                            if((QualifyingRaces == null && Parameters.QualifyingRaceDefaultToInclude == false) ||
                               (QualifyingRaces != null && Races[myIndex].QualifiedRaceNo > QualifyingRaces.Count && Parameters.QualifyingRaceDefaultToInclude == false) ||
                               (QualifyingRaces != null && (Races[myIndex].QualifiedRaceNo <= QualifyingRaces.Count) && QualifyingRaces[Races[myIndex].QualifiedRaceNo-1] <= 0))
                            {
                                SetCommentary(Races[myIndex], "Qualifying race skipped due to qualifying sequence rules");

                                if(Parameters.LogDebug)
                                {
                                    Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, Races[myIndex].Commentary));
                                }

                                // Skipped races discard their selections and prune stale bet
                                // records before returning, so the "Bets identified" commentary at
                                // the end is never reached.
                                theBets      = string.Empty;
                                layBets      = string.Empty;

                                if(Races[myIndex].Bets != null)
                                {
                                    ClearBets(Races[myIndex]);
                                }

                                if(Races[myIndex].AttemptedBets != null)
                                {
                                    ClearAttemptedBets(Races[myIndex]);
                                }

                                return;
                            }
                        }

                        try
                        {
                            // Back and lay selections each have their own try block, so a failure
                            // in back processing still lets lay processing run. Errors are only
                            // logged when debug logging is on.
                            if(!Utils.IsBlank(theBets))
                            {
                                if(Parameters.LogDebug)
                                {
                                    Utils.LogDebug(DebugLog, string.Format("{0}: Processing back selections: {1}", nRace, theBets));
                                }

                                // The final argument picks the side: 0 for back and 1 for lay.
                                // nIndex is still 0 here. The strings pass by ref, so
                                // ProcessDogSelections may change them before the check at the
                                // end.
                                ProcessDogSelections(ref theBets,
                                                     nRace,
                                                     nPlaceRace,
                                                     nIndex,
                                                     myIndex,
                                                     myPlaceIndex,
                                                     0);
                            }
                        }
                        catch(Exception ex)
                        {
                            if(Parameters.LogDebug)
                            {
                                Utils.LogDebug(DebugLog, string.Format("{0}: Error whilst processing back selections\nMessage: {1}", nRace, ex.Message));
                            }
                        }

                        try
                        {
                            if(!Utils.IsBlank(layBets))
                            {
                                if(Parameters.LogDebug)
                                {
                                    Utils.LogDebug(DebugLog, string.Format("{0}: Processing lay selections: {1}", nRace, layBets));
                                }

                                ProcessDogSelections(ref layBets,
                                                     nRace,
                                                     nPlaceRace,
                                                     nIndex,
                                                     myIndex,
                                                     myPlaceIndex,
                                                     1);
                            }
                        }
                        catch(Exception ex)
                        {
                            if(Parameters.LogDebug)
                            {
                                Utils.LogDebug(DebugLog, string.Format("{0}: Error whilst processing lay selections\nMessage: {1}", nRace, ex.Message));
                            }
                        }
                    }
                    else
                    {
                        // When IsReadyToBet rejects, the commentary takes the reason and the
                        // selections and stale bet records are cleared, as on the qualifying-skip
                        // path.
                        Races[myIndex].Commentary = string.Format("Not all selections passed the criteria: {0}", GetReasonForNotBetting(myIndex));

                        if(Parameters.LogDebug)
                        {
                            Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, Races[myIndex].Commentary));
                        }
                        
                        theBets      = string.Empty;
                        layBets      = string.Empty;

                        if(Races[myIndex].Bets != null)
                        {
                            ClearBets(Races[myIndex]);
                        }

                        if(Races[myIndex].AttemptedBets!= null)
                        {
                            ClearAttemptedBets(Races[myIndex]);
                        }
                    }
                }

                // Runs only if a selection is left after processing, and overrides any commentary
                // set earlier in this pass.
                if(!string.IsNullOrEmpty(theBets) || !string.IsNullOrEmpty(layBets))
                {
                    Races[myIndex].Commentary = "Bets identified";
                }
            }
            else if (Parameters.LogDebug)
            {
                Utils.LogDebug(DebugLog, string.Format("{0}: ProcessDogs: Failed to find index for race", nRace));
            }
        }

        /// <summary>
        /// Clear any bets that are no longer being processed
        /// </summary>
        /// <param name="theRace"></param>
        private void ClearBets(MonitoredRaces theRace)
        {
            string                      betReference = string.Empty;
            TBEExecutionReportStatus    betResult = 0;
            // Error code -99999 marks no error recorded; IsActiveBet overwrites it whenever a
            // matching bet exists.
            TBEExecutionReportErrorCode betErrorCode = unchecked((TBEExecutionReportErrorCode)(-99999));
            bool                        betActive = false;
            bool                        betProcessing = false;

            if(theRace == null || theRace.Bets == null)
            {
                return;
            }

            // Iterates from the end, so RemoveAt only shifts entries that have already been
            // visited.
            for(int nBet = theRace.Bets.Count-1; nBet >= 0; nBet--)
            {
                betActive = IsActiveBet(theRace, theRace.Bets[nBet].SelectionID, out betReference, out betResult, out betErrorCode);
        
                // The else branch also runs for inactive bets kept because their selection is in
                // AttemptedBets, and logs them with the same message.
                if(!betActive && !theRace.AttemptedBets.Contains(theRace.Bets[nBet].SelectionID))
                {
                    betProcessing = IsBetBeingProcessed(theRace, theRace.Bets[nBet].SelectionID);

                    if(!betProcessing)
                    {
                        if(Parameters.LogDebug)
                        {
                            Utils.LogDebug(DebugLog, string.Format("{0} - Removing bet for selection ID {1}; Bet reference: {2}; Bet result: {3}; Bet error code: {4}",
                                                     theRace.RaceNo,
                                                     theRace.Bets[nBet].SelectionID,
                                                     betReference,
                                                     betResult,
                                                     betErrorCode));
                        }
                        
                        theRace.Bets.RemoveAt(nBet);
                    }
                }
                else if(Parameters.LogDebug)
                {
                    Utils.LogDebug(DebugLog, string.Format("{0} - Active bet for selection ID {1}; Bet reference: {2}; Bet result: {3}; Bet error code: {4}",
                                             theRace.RaceNo,
                                             theRace.Bets[nBet].SelectionID,
                                             betReference,
                                             betResult,
                                             betErrorCode));
                }
            }
        }
        /// <summary>
        /// Clear any bets that are no longer being processed
        /// </summary>
        /// <param name="theRace"></param>
        private void ClearAttemptedBets(MonitoredRaces theRace)
        {
            string                      betReference = string.Empty;
            TBEExecutionReportStatus    betResult = 0;
            TBEExecutionReportErrorCode betErrorCode = unchecked((TBEExecutionReportErrorCode)(-99999));
            bool                        betActive = false;
            bool                        betProcessing = false;

            if(theRace == null || theRace.AttemptedBets == null)
            {
                return;
            }

            // Backward iteration keeps RemoveAt from skipping the entry that follows a removed
            // one.
            for(int nBet = theRace.AttemptedBets.Count-1; nBet >= 0; nBet--)
            {
                betActive = IsActiveBet(theRace, theRace.AttemptedBets[nBet], out betReference, out betResult, out betErrorCode);
        
                if(!betActive)
                {
                    betProcessing = IsBetBeingProcessed(theRace, theRace.AttemptedBets[nBet]);

                    if(!betProcessing)
                    {
                        if(Parameters.LogDebug)
                        {
                            Utils.LogDebug(DebugLog, string.Format("{0} - Removing attempted bet for selection ID {1}; Bet reference: {2}; Bet result: {3}; Bet error code: {4}",
                                                     theRace.RaceNo,
                                                     theRace.AttemptedBets[nBet],
                                                     betReference,
                                                     betResult,
                                                     betErrorCode));
                        }
                        
                        theRace.AttemptedBets.RemoveAt(nBet);
                    }
                }
                else if(Parameters.LogDebug)
                {
                    Utils.LogDebug(DebugLog, string.Format("{0} - Active bet for selection ID {1}; Bet reference: {2}; Bet result: {3}; Bet error code: {4}",
                                             theRace.RaceNo,
                                             theRace.AttemptedBets[nBet],
                                             betReference,
                                             betResult,
                                             betErrorCode));
                }
            }
        }

        /// <summary>
        /// Check whether bet currently active
        /// </summary>
        /// <param name="theRace">race object</param>
        /// <param name="nSelectionID">selection id</param>
        /// <returns>true if active</returns>
        private bool IsActiveBet(MonitoredRaces theRace, long nSelectionID, out string betReference, out TBEExecutionReportStatus betResult, out TBEExecutionReportErrorCode betErrorCode)
        {
            betReference     = string.Empty;
            betResult        = 0;
            betErrorCode     = unchecked((TBEExecutionReportErrorCode)(-99999));

            bool isActive = false;

            if(theRace == null || theRace.Bets == null)
            {
                return false;
            }

            for(int nIndex = 0; !isActive && nIndex < theRace.Bets.Count; nIndex++)
            {
                // Check whether bet matches the specified selection ID
                if(theRace.Bets[nIndex].SelectionID == nSelectionID)
                {
                    betReference = theRace.Bets[nIndex].BetReference;
                    betResult    = theRace.Bets[nIndex].BetResult;
                    betErrorCode = theRace.Bets[nIndex].BetErrorCode;

                    // Bet assumed to be active if has a valid bet reference and bet result not concluded
                    if(betReference != string.Empty && betResult == 0)
                    {
                        isActive = true;
                    }
                    // bet reference clash; use bet reference and test mode as part of check
                    else if(betReference != string.Empty && theRace.Bets[nIndex].TestMode == false || (betReference == "TEST" && theRace.Bets[nIndex].TestMode == true))
                    {
                        isActive = true;
                    }
                }
            }

            return isActive;
        }
        /// <summary>
        /// Check whether bet currently being processed
        /// </summary>
        /// <param name="theRace">race object</param>
        /// <param name="nSelectionID">selection ID</param>
        /// <returns>true if being processed</returns>
        private bool IsBetBeingProcessed(MonitoredRaces theRace, long nSelectionID)
        {
            bool isProcessing = false;

            if(theRace == null || theRace.ProcessingIDs == null)
            {
                return false;
            }

            for(int nIndex = 0; !isProcessing && nIndex < theRace.ProcessingIDs.Count; nIndex++)
            {
                if(theRace.ProcessingIDs[nIndex] == nSelectionID)
                {
                    isProcessing = true;
                }
            }

            return isProcessing;
        }
#endregion
    }
}
