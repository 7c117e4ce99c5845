/*
 * Decides, for one monitored horse race, whether bets go ahead, and supplies helpers for stake
 * scaling, liability overrides, test bets and bank exposure. ProcessHorses finds the race's
 * position in Races and runs a chain of gates: reduction factor, single pass, awaiting result and
 * snapshot status. It then gathers back and lay selections as '|'-separated strings from the
 * manual, auto or snapshot selector, and from optional custom-selector and post-select-filter
 * plugins. Before each side goes to ProcessHorseSelections, the selections must pass IsReadyToBet
 * and the qualifying-sequence rules. All methods share the Races list, Parameters, Criteria and
 * GlobalModule state.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using TBEInterfaces;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using PelmeLin;
using MIVEFEN.Data;
using MIVEFEN.Utils;
using BitFactory.Logging;
using TBE.PluginsInterface;
using BuyOrSell = SyveVo.BettingSystem.BetTypes;

namespace SyveVo
{
    public partial class BettingSystem : XtraUserControl
    {
        /// <summary>
        /// Scales an amount by the multiplier for the race's qualifying position. QualifiedRaceNo
        /// is 1-based, so position 2 reads QualifyingRaces[1]; for example, an input of 10 with an
        /// entry of 1.5 gives 15.00. A position beyond the list, or a null list, uses the default
        /// multiplier instead. The result is rounded to two places with banker's rounding.
        /// </summary>
        private double AdjustForQualifyingMultiplier(int nIndex, double dInput)
        {
            double dRetVal = dInput;

            // Any exception, such as a QualifiedRaceNo of 0 giving index -1, is swallowed and
            // leaves dRetVal at the unscaled, unrounded input.
            try
            {
                if (QualifyingRaces != null && Races[nIndex].QualifiedRaceNo <= QualifyingRaces.Count)
                {
                    dRetVal = Math.Round(dInput * QualifyingRaces[Races[nIndex].QualifiedRaceNo - 1], 2, MidpointRounding.ToEven);
                }
                else
                {
                    dRetVal = Math.Round(dInput * Parameters.QualifyingRaceDefaultMultiplier, 2, MidpointRounding.ToEven);
                }
            }
            catch
            {
            }

            return dRetVal;
        }

        /// <summary>
        /// Turns a bet count into a whole percentage of the race's runners. Convert.ToInt32 rounds
        /// halves to even, so 3 bets among 8 runners gives 37.5, which becomes 38.
        /// </summary>
        private int GetSelectionPct(int nIndex, int nBets)
        {
            int nRetVal = Convert.ToInt32((double)nBets / Races[nIndex].NumRunners * 100);

            return nRetVal;
        }

        /// <summary>
        /// Returns a runner's stored liability as an override, or 0 when no override applies. nRace
        /// indexes GlobalModule.TodaysBetfairRaces, while nIndex and nRunnerIndex index Races and
        /// its Runners, so the caller must pass matching positions in both collections.
        /// </summary>
        private double GetOveriddenLiability(int nRace, int nIndex, int nRunnerIndex)
        {
            double dRetVal = 0;
            bool bProceed = false;

            // Overrides only apply when the sport of this race uses selection type 0. For any
            // other sport or selection type, bProceed stays false.
            if ((GlobalModule.TodaysBetfairRaces[nRace].Sport == Sports.Horses && Criteria.Horses.SelectionType == 0) ||
                (GlobalModule.TodaysBetfairRaces[nRace].Sport == Sports.Greyhounds && Criteria.Dogs.SelectionType == 0))
            {
                bProceed = true;
            }

            // Both override switches must be on and the liability must be at least 0.01. A stored
            // value of 0 or a negative value therefore counts as no override.
            if (bProceed && GlobalModule.EnableOverrides && GlobalModule.EnableAdvOverrides && Races != null && Races[nIndex].Runners != null &&
                Races[nIndex].Runners[nRunnerIndex].Liability >= 0.01)
            {
                dRetVal = Races[nIndex].Runners[nRunnerIndex].Liability;
            }

            return dRetVal;
        }

        /// <summary>
        /// For each bet flagged as a test, writes the same reference, matched status and success
        /// result that a real placed bet would carry. Later code that reads these fields then
        /// treats test bets as matched and successful. A null race or bet list is a no-op.
        /// </summary>
        private void MarkTestBetsAsMatchedOK(MonitoredRaces theRace)
        {
            if (theRace == null || theRace.Bets == null)
            {
                return;
            }

            for (int n = 0; n < theRace.Bets.Count; n++)
            {
                if (theRace.Bets[n].TestMode == true)
                {
                    theRace.Bets[n].BetReference = "TEST";
                    theRace.Bets[n].BetMatchedStatus = TBEBetMatchedStatus.Matched;
                    theRace.Bets[n].BetResult = TBEExecutionReportStatus.SUCCESS;
                }
            }
        }

        /// <summary>
        /// Runs one evaluation pass for a horse race and its optional place race, both given as
        /// race numbers. Every outcome writes the race's Commentary, except an unknown index or a
        /// race marked NoFurtherProcessingRequired. When bets are found, each side is handed to
        /// ProcessHorseSelections.
        /// </summary>
        private void ProcessHorses(int nRace, int nPlaceRace)
        {
            // Only GetAutoHorseSelections can clear this flag, through its ref parameter.
            // IsReadyToBet then refuses a group bet in auto mode when the flag is false.
            bool bGroupBetOK = true;
            // Stays 0 in this method and is passed unchanged to both ProcessHorseSelections calls.
            int nBetCount = 0;
            int nPlaceIndex = 0;

            int nRaceIndex;

            MonitoredRaces placeRace  = null;
            string backSelections = string.Empty;
            string laySelections = string.Empty;
            string strResult = string.Empty;

            // Race numbers are turned into positions in Races; a negative result means the race is
            // not monitored. GlobalModule.TodaysBetfairRaces is still indexed by the race number
            // itself.
            nRaceIndex = GetRaceIndexByRaceNo(nRace);
            nPlaceIndex = GetRaceIndexByRaceNo(nPlaceRace);
            // The place race is optional. When its number has no position, a null race and a
            // negative index are passed on.
            placeRace = (nPlaceIndex < 0) ? null : Races[nPlaceIndex];

            if (nRaceIndex >=0)
            { 
                if (Races[nRaceIndex].NoFurtherProcessingRequired == true) return;
                // A MaxRF of 0 disables the reduction-factor check. Otherwise the current factor
                // must not exceed it: with a MaxRF of 10, a CurrentRF of 12.5 fails. A MaxRF below
                // 0.01 that is not exactly 0 fails every race.
                if ((Criteria.Horses.MaxRF == 0) || (Criteria.Horses.MaxRF >= 0.01 && GlobalModule.TodaysBetfairRaces[nRace].CurrentRF <= Criteria.Horses.MaxRF))
                {
                    // SinglePass is set from the criteria after a successful selection pass. Once
                    // it is true, later calls only reach the "Executed single pass!" branch.
                    if (Races[nRaceIndex].SinglePass == false)
                    {
                        // Both the global flag and the race's own counter must show no pending
                        // result. Any nonzero per-race value blocks selection.
                        if (Parameters.AwaitingResult == false && Races[nRaceIndex].AwaitingResult == 0)
                        {
                            // In system bet type 2, selections are taken only once snapshots are
                            // complete. Until then, both strings stay empty and nothing further
                            // happens on this pass.
                            if (Parameters.BetType == 2)
                            {
                                if (Races[nRaceIndex].SnapshotStatus == (int)TBESnapshotStatus.SnapshotsComplete)
                                {
                                    GetSystemHorseSelections(nRace, Races[nRaceIndex], nPlaceRace, placeRace, out backSelections, out laySelections);
                                    if (Criteria.Horses.SnapshotSinglePass == true)
                                    {
                                        // With single-pass snapshots and steamer or drifter
                                        // detection enabled, the snapshot status is put back to
                                        // Reset after selections are taken.
                                        if (Criteria.Horses.SteamerEnabled || Criteria.Horses.DrifterEnabled)
                                            Races[nRaceIndex].SnapshotStatus = (int)TBESnapshotStatus.Reset;
                                    }
                                    Races[nRaceIndex].SinglePass = Criteria.Horses.SinglePass;
                                }
                            }
                            else
                            {
                                // Selection type 0 uses manual selections and any other value uses
                                // auto selection. Each call is wrapped so that an exception is
                                // logged rather than propagated.
                                if (Criteria.Horses.SelectionType == 0)
                                {
                                    try
                                    {
                                        GetManualHorseSelections(nRace, Races[nRaceIndex], nPlaceRace, placeRace, out backSelections, out laySelections);
                                        if (Criteria.Horses.SnapshotSinglePass == true)
                                        {
                                            if (Criteria.Horses.SteamerEnabled || Criteria.Horses.DrifterEnabled)
                                                Races[nRaceIndex].SnapshotStatus = (int)TBESnapshotStatus.Reset;
                                        }
                                        // This is skipped when GetManualHorseSelections throws.
                                        // SinglePass then stays unchanged, so the race is
                                        // evaluated again on the next call.
                                        Races[nRaceIndex].SinglePass = Criteria.Horses.SinglePass;
                                    }
                                    catch (Exception ex)
                                    {
                                        Utils.LogException("Error in GetManualHorseSelections", ex);
                                    }
                                }
                                else
                                {
                                    try
                                    {
                                        // The auto selector also receives the system bet type and
                                        // may clear bGroupBetOK for the group-bet check.
                                        GetAutoHorseSelections(nRace, Races[nRaceIndex], nPlaceRace, placeRace, Parameters.BetType, out backSelections, out laySelections, ref bGroupBetOK);
                                        if (Criteria.Horses.SnapshotSinglePass == true)
                                        {
                                            if (Criteria.Horses.SteamerEnabled || Criteria.Horses.DrifterEnabled)
                                                Races[nRaceIndex].SnapshotStatus = (int)TBESnapshotStatus.Reset;
                                        }    
                                        Races[nRaceIndex].SinglePass = Criteria.Horses.SinglePass;
                                    }
                                    catch (Exception ex)
                                    {
                                        Utils.LogException("Error in GetAutoHorseSelections", ex);
                                    }
                                }
                            }

                            // The custom selector runs even when both strings are empty, so it can
                            // add selections as well as change them. Any text it returns replaces
                            // the race commentary.
                            if (HorseCustomSelector != null && chkHorseCustomSelection.Checked == true)
                            {
                                HorseCustomSelector.GetSelections((Int32)this.Tag, Parameters, Criteria, GlobalModule.TodaysBetfairRaces[nRace], Races[nRaceIndex],
                                                                  GlobalModule.RaceResults,
                                    ref backSelections, ref laySelections, out strResult);

                                if (!String.IsNullOrEmpty(strResult))
                                {
                                    Races[nRaceIndex].Commentary = strResult;
                                }
                            }

                            // The post-select filter runs only when there is at least one
                            // selection. It may empty either string, which is why the same test is
                            // repeated below.
                            if (backSelections != string.Empty || laySelections != string.Empty)
                            {
                                if (HorsePostSelectFilter != null && chkHorsePostSelectFiltering.Checked == true)
                                {
                                    HorsePostSelectFilter.GetSelections((Int32)this.Tag, Parameters, Criteria, GlobalModule.TodaysBetfairRaces[nRace], Races[nRaceIndex],
                                        ref backSelections, ref laySelections, out strResult);

                                    // This trace depends on GlobalModule.LogErrors and goes to
                                    // GlobalModule.DebugLog, not to the Parameters.LogDebug switch
                                    // and log used elsewhere in this method.
                                    if (GlobalModule.LogErrors == true)
                                    {
                                        Utils.LogDebug(GlobalModule.DebugLog, String.Format("PostSelectFilter returned - backSelections:{0}   laySelections:{1}", backSelections, laySelections));
                                    }

                                    if (!String.IsNullOrEmpty(strResult))
                                    {
                                        Races[nRaceIndex].Commentary = strResult;
                                    }
                                }
                            }

                            if (backSelections != string.Empty || laySelections != string.Empty)
                            {
                                // Group-bet completeness is checked before anything is sent. A
                                // race that fails has its bets and attempted bets cleared in the
                                // else branch.
                                if (IsReadyToBet(Races[nRaceIndex], Parameters.BetType, backSelections, laySelections, bGroupBetOK))
                                {
                                    // A race receives its qualifying position only once, the first
                                    // time it is ready to bet. If the counter stands at 4, the
                                    // race becomes position 5, and later passes keep that number.
                                    if (Races[nRaceIndex].QualifiedRaceNo == 0) Races[nRaceIndex].QualifiedRaceNo = ++(Parameters.QualifyingRaceCount);
                                    // The qualifying-sequence rules below apply only when the
                                    // criteria define a sequence. Otherwise every ready race goes
                                    // straight to processing.
                                    if (Utils.IsBlank(Criteria.QualifyingRaceSeq) == false)
                                    {
                                        if (Parameters.LogDebug == true)
                                        {
                                            Utils.LogDebug(DebugLog, String.Format("Qualifying Race. DefaultToInclude:{0} DefaultMultiplier:{1} QualifiedRaceNo:{2} Sequence:{3}",
                                                Parameters.QualifyingRaceDefaultToInclude,
                                                Parameters.QualifyingRaceDefaultMultiplier,
                                                Parameters.QualifyingRaceCount,
                                                Utils.DumpQualifyingSequence(QualifyingRaces)));
                                        }

                                        // The race is skipped when its position has no entry and
                                        // extra races are not included by default, or when the
                                        // entry for its position is zero or negative. When
                                        // QualifyingRaces is null and DefaultToInclude is true,
                                        // the race is included.
                                        if ((QualifyingRaces == null && Parameters.QualifyingRaceDefaultToInclude == false) ||
                                            (QualifyingRaces != null && Races[nRaceIndex].QualifiedRaceNo > QualifyingRaces.Count && Parameters.QualifyingRaceDefaultToInclude == false) ||
                                            (QualifyingRaces != null && Races[nRaceIndex].QualifiedRaceNo <= QualifyingRaces.Count && QualifyingRaces[Races[nRaceIndex].QualifiedRaceNo - 1] <= 0))
                                        {
                                            // For example, with three sequence entries and
                                            // DefaultToInclude false, position 4 is skipped.
                                            // Position 2 is also skipped if its entry is 0.
                                            SetCommentary(Races[nRaceIndex], "Qualifying race skipped due to qualifying sequence rules");
                                            if (Parameters.LogDebug == true)
                                            {
                                                Utils.LogDebug(DebugLog, String.Format("{0}: {1}", nRace, Races[nRaceIndex].Commentary));
                                            }
                                            // Blanking both strings means the processing blocks
                                            // and the "Bets identified" test below do nothing for
                                            // this race.
                                            backSelections = string.Empty;
                                            laySelections = string.Empty;
                                            if (Races[nRaceIndex].Bets != null)
                                            {
                                                ClearBets(Races[nRaceIndex]);
                                            }
                                            if (Races[nRaceIndex].AttemptedBets != null)
                                            {
                                                ClearAttemptedBets(Races[nRaceIndex]);
                                            }
                                        }
                                    }

                                    // Back and lay sides are processed in separate try blocks, so
                                    // an exception on the back side does not stop the lay side.
                                    // Exceptions are only logged when LogDebug is on and are
                                    // otherwise dropped.
                                    try
                                    {
                                        if (!Utils.IsBlank(backSelections))
                                        {
                                            if (Parameters.LogDebug == true)
                                            {
                                                Utils.LogDebug(DebugLog, String.Format("{0}: Processing back selections: {1}", nRace, backSelections));
                                            }
                                            // Selections go by reference, so
                                            // ProcessHorseSelections can change the string that
                                            // the final "Bets identified" test reads.
                                            ProcessHorseSelections(ref backSelections, nRace, nPlaceRace, nBetCount, nRaceIndex, nPlaceIndex, 0); // BetType = 0 - back
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        if (Parameters.LogDebug == true)
                                        {
                                            Utils.LogDebug(DebugLog, String.Format("{0}: Error whilst processing back selections\nMessage: {1}", nRace, ex.Message));
                                        }
                                    }

                                    try
                                    {
                                        if (!Utils.IsBlank(laySelections))
                                        {
                                            if (Parameters.LogDebug == true)
                                            {
                                                Utils.LogDebug(DebugLog, String.Format("{0}: Processing lay selections: {1}", nRace, laySelections));
                                            }
                                            ProcessHorseSelections(ref laySelections, nRace, nPlaceRace, nBetCount, nRaceIndex, nPlaceIndex, 1); // Bet Type = 1 - Lay
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        if (Parameters.LogDebug == true)
                                        {
                                            Utils.LogDebug(DebugLog, String.Format("{0}: Error whilst processing lay selections\nMessage: {1}", nRace, ex.Message));
                                        }
                                    }
                                }
                                else
                                {
                                    // The race was not ready, for example because a group bet
                                    // lacked some runners. GetReasonForNotBetting supplies the
                                    // detail, and bets held so far are cleared so that only a
                                    // complete group can be placed.
                                    Races[nRaceIndex].Commentary = string.Format("Not all selections passed the criteria: {0}", GetReasonForNotBetting(nRaceIndex));
                                    if (Parameters.LogDebug == true)
                                    {
                                        Utils.LogDebug(DebugLog, String.Format("{0}: {1}", nRace, Races[nRaceIndex].Commentary));
                                    }
                                    backSelections = string.Empty;
                                    laySelections = string.Empty;
                                    if (Races[nRaceIndex].Bets != null)
                                    {
                                        ClearBets(Races[nRaceIndex]);
                                    }
                                    if (Races[nRaceIndex].AttemptedBets != null)
                                    {
                                        ClearAttemptedBets(Races[nRaceIndex]);
                                    }
                                }
                            }

                            // "Bets identified" overwrites any earlier commentary whenever either
                            // side still holds selections after processing.
                            if (backSelections != string.Empty || laySelections != string.Empty)
                            {
                                Races[nRaceIndex].Commentary = "Bets identified";
                            }
                        }
                        else
                        {
                            // Logging is gated on CommentaryChanged, so a race that keeps waiting
                            // writes to the debug log only when its commentary changes.
                            SetCommentary(Races[nRaceIndex], "The result of an earlier race was still awaited");
                            if (Parameters.LogDebug == true && Races[nRaceIndex].CommentaryChanged == true)
                            {
                                Utils.LogDebug(DebugLog, String.Format("{0}: {1}", nRace, Races[nRaceIndex].Commentary));
                            }
                        }
                    }
                    else
                    {
                        // The note is written only when the commentary is empty, so a message from
                        // the pass that ran is kept.
                        if (Races[nRaceIndex].Commentary == string.Empty)
                        {
                            Races[nRaceIndex].Commentary = "Executed single pass!";
                            if (Parameters.LogDebug == true)
                            {
                                Utils.LogDebug(DebugLog, String.Format("{0}: {1}", nRace, Races[nRaceIndex].Commentary));
                            }
                        }
                    }
                }
                else
                {
                    Races[nRaceIndex].Commentary = string.Format("Failed reduction factor check ({0}%) - Max: {1}%", GlobalModule.TodaysBetfairRaces[nRace].CurrentRF, Criteria.Horses.MaxRF);
                    if (Parameters.LogDebug == true)
                    {
                        Utils.LogDebug(DebugLog, String.Format("{0}: {1}", nRace, Races[nRaceIndex].Commentary));
                    }
                }
            }
            else
            {
                if (Parameters.LogDebug == true)
                {
                    Utils.LogDebug(DebugLog, string.Format("{0}: ProcessHorses: Failed to find index for race", nRace));
                }
            }
        }

        /// <summary>
        /// Returns false only for an incomplete group bet; without group betting, or in system type
        /// 2, it always returns true. Which side is checked comes from Parameters.BetType, not
        /// nSystemType. Back is 0 and lay is 1; any other bet type passes.
        /// </summary>
        private bool IsReadyToBet(MonitoredRaces theRace, int nSystemType, string BackSelections, string LaySelections, bool bGroupBetOK)
        {
            bool bRetVal = true;

            if (((theRace.Sport == Sports.Horses && Criteria.Horses.GroupBet) || 
                 (theRace.Sport == Sports.Greyhounds && Criteria.Dogs.GroupBet)) && nSystemType != 2)
            {
                // With manual selection, the required count is the number of runners the user
                // selected. With auto selection, it comes from the ranking flags.
                if ((theRace.Sport == Sports.Horses && Criteria.Horses.SelectionType == 0) ||
                   (theRace.Sport == Sports.Greyhounds && Criteria.Dogs.SelectionType == 0))
                {
                    if (Parameters.BetType == 0)
                    {
                        // For example, three selected runners and a back string of "A|B" give 2 <
                        // 3, which is not ready.
                        if (GetNumberOfSelections(BackSelections) < theRace.SelectedRunners.Count)
                        {
                            bRetVal = false;
                        }
                        else if (theRace.Bets != null && theRace.Bets.Count >= theRace.SelectedRunners.Count)
                        {
                            bRetVal = false;
                        }
                    }
                    else if (Parameters.BetType == 1)
                    {
                        if (GetNumberOfSelections(LaySelections) < theRace.SelectedRunners.Count)
                        {
                            bRetVal = false;
                        }
                    }
                }
                else
                {
                    // The auto selector can veto a group bet outright by clearing bGroupBetOK.
                    if (bGroupBetOK == false)
                    {
                        bRetVal = false;
                    }
                    else
                    {
                        int nSelectionsCount = GetNumAutoSelections(theRace);
                        if (Parameters.BetType == 0)
                        {
                            // For example, ranking flags First, Second and Third give 3, so a back
                            // string with two runners is not ready.
                            if (GetNumberOfSelections(BackSelections) < nSelectionsCount)
                            {
                                bRetVal = false;
                            }
                        }
                        else if (Parameters.BetType == 1)
                        {
                            if (GetNumberOfSelections(LaySelections) < nSelectionsCount)
                            {
                                bRetVal = false;
                            }
                        }
                    }
                }
            }

            return bRetVal;
        }

        /// <summary>
        /// Returns how many selections a complete auto group bet needs. For horses with AllRunners,
        /// that is the field size. Otherwise it counts the rank flags set in Ranking, up to ten for
        /// horses and eight for dogs. Flags First and Third give 2. Other sports give 0.
        /// </summary>
        private int GetNumAutoSelections(MonitoredRaces theRace)
        {
            int nRetVal = 0;

            if (theRace.Sport == Sports.Horses)
            {
                if (Criteria.Horses.AllRunners == true)
                {
                    nRetVal = theRace.NumRunners;
                }
                else
                {
                    if ((Criteria.Horses.Ranking & ((int)HorseRankings.First)) == ((int)HorseRankings.First)) nRetVal++;
                    if ((Criteria.Horses.Ranking & ((int)HorseRankings.Second)) == ((int)HorseRankings.Second)) nRetVal++;
                    if ((Criteria.Horses.Ranking & ((int)HorseRankings.Third)) == ((int)HorseRankings.Third)) nRetVal++;
                    if ((Criteria.Horses.Ranking & ((int)HorseRankings.Fourth)) == ((int)HorseRankings.Fourth)) nRetVal++;
                    if ((Criteria.Horses.Ranking & ((int)HorseRankings.Fifth)) == ((int)HorseRankings.Fifth)) nRetVal++;
                    if ((Criteria.Horses.Ranking & ((int)HorseRankings.Sixth)) == ((int)HorseRankings.Sixth)) nRetVal++;
                    if ((Criteria.Horses.Ranking & ((int)HorseRankings.Seventh)) == ((int)HorseRankings.Seventh)) nRetVal++;
                    if ((Criteria.Horses.Ranking & ((int)HorseRankings.Eigth)) == ((int)HorseRankings.Eigth)) nRetVal++;
                    if ((Criteria.Horses.Ranking & ((int)HorseRankings.Ninth)) == ((int)HorseRankings.Ninth)) nRetVal++;
                    if ((Criteria.Horses.Ranking & ((int)HorseRankings.Tenth)) == ((int)HorseRankings.Tenth)) nRetVal++;
                }
            }
            else if (theRace.Sport == Sports.Greyhounds)
            {
                if ((Criteria.Dogs.Ranking & ((int)DogRankings.First)) == ((int)DogRankings.First)) nRetVal++;
                if ((Criteria.Dogs.Ranking & ((int)DogRankings.Second)) == ((int)DogRankings.Second)) nRetVal++;
                if ((Criteria.Dogs.Ranking & ((int)DogRankings.Third)) == ((int)DogRankings.Third)) nRetVal++;
                if ((Criteria.Dogs.Ranking & ((int)DogRankings.Fourth)) == ((int)DogRankings.Fourth)) nRetVal++;
                if ((Criteria.Dogs.Ranking & ((int)DogRankings.Fifth)) == ((int)DogRankings.Fifth)) nRetVal++;
                if ((Criteria.Dogs.Ranking & ((int)DogRankings.Sixth)) == ((int)DogRankings.Sixth)) nRetVal++;
                if ((Criteria.Dogs.Ranking & ((int)DogRankings.Seventh)) == ((int)DogRankings.Seventh)) nRetVal++;
                if ((Criteria.Dogs.Ranking & ((int)DogRankings.Eigth)) == ((int)DogRankings.Eigth)) nRetVal++;
            }

            return nRetVal;
        }

        /// <summary>
        /// Counts the '|'-separated entries. An empty string still gives 1, and a trailing
        /// separator adds one, so "A|B|" gives 3. A null string throws.
        /// </summary>
        private int GetNumberOfSelections(string Selections)
        {
            return Selections.Split(new char[] { '|' }).Length;
        }

        /// <summary>
        /// Returns the total exposure of the race's bets. A back bet exposes its stake and a lay
        /// bet exposes stake × (odds − 1), for example 10 at 3.5 gives 25.00; both are rounded to
        /// two places away from zero. With a virtual bank, any bet that would push the running
        /// total above CurrentBank is zeroed and excluded.
        /// </summary>
        private double CheckExposure(MonitoredRaces theRace)
        {
            double dTotalExposure = 0;
            double dLiabilityOrPL = 0;

            if (theRace.Bets != null && theRace.Bets.Count > 0)
            {
                for (int i = 0; i < theRace.Bets.Count; i++)
                {
                    if ((int)theRace.Bets[i].BetType == (int)BuyOrSell.Back)  // Back bet
                    {
                        dLiabilityOrPL = Math.Round(theRace.Bets[i].Stake, 2, MidpointRounding.AwayFromZero);
                    }
                    else  // Lay bet
                    {
                        dLiabilityOrPL = Math.Round(theRace.Bets[i].Stake * (theRace.Bets[i].Odds - 1), 2, MidpointRounding.AwayFromZero);
                    }

                    dTotalExposure += dLiabilityOrPL;

                    // Each bet is tested against the total so far, so a later, smaller bet can
                    // still fit. With a bank of 50: back 30 is kept, a lay of 25 would make 55 and
                    // is zeroed, and a back of 15 then makes 45 and is kept.
                    if (Parameters.UseVirtualBank && (dTotalExposure > Parameters.CurrentBank))
                    {
                        theRace.Bets[i].Stake = 0;
                        theRace.Bets[i].Odds = 0;
                        dTotalExposure -= dLiabilityOrPL;
                    }
                }

                // The loop walks backwards so that RemoveAt does not shift bets still to be
                // visited. It removes every bet with zero stake and zero odds, including any that
                // were already zero before this call.
                for (int n = (theRace.Bets.Count - 1); n >= 0; n--)
                {
                    if (theRace.Bets[n].Stake == 0 && theRace.Bets[n].Odds == 0)
                    {
                        theRace.Bets.RemoveAt(n);
                    }
                }
            }

            return dTotalExposure;
        }

        private bool IsSplitBet(int sport, int placeIndex, double dOdds, double dPlaceOdds)
        {
            return false;
        }
    }
}
