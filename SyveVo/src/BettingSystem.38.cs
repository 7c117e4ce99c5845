/*
 * Resets the betting control's shared Parameters state (session counts, profit and exposure,
 * stake, reserves, in-progress flags) and reloads the race list. ReloadRaces refuses to run while
 * a result is awaited or a load is in progress; otherwise it clears the races and grids and raises
 * OnLoadAdditionalRaces. ResetRecoveryStaking chains the resets in a fixed order: stake, then P/L,
 * then session counts, then targets, then the UI. ResetStake routes on BetType to a per-plan
 * default-stake routine that sets Stake, AdjStake and usually DisplayStake together. The two
 * ReorderArrayUsingMarketInfo overloads permute per-runner arrays by runner ID, and
 * ReOrderReserves keeps a race's Reserves list and each runner's Reserve number in step.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BetfairNGHorses;
using BitFactory.Logging;
using MIVEFEN.Data;
using MIVEFEN.Utils;
using PelmeLin;

namespace SyveVo
{
    public partial class BettingSystem : XtraUserControl
    {
        /// <summary>
        /// Clears the current race list and asks for races to be loaded again, but only when no
        /// result is pending and no race or runner load is running; otherwise it shows a warning
        /// and changes nothing.
        /// </summary>
        private void ReloadRaces()
        {
            bool awaitingraceresults = AwaitingRaceResults();
            Utils.LogDebug(DebugLog, $"ReloadRaces: Parameters.AwaitingResult={Parameters.AwaitingResult} AwaitingRaceResults={awaitingraceresults}");
            // Either source is enough to block the reload: the stored Parameters flag or the live
            // check from AwaitingRaceResults.
            if (Parameters.AwaitingResult || awaitingraceresults)
            {
                MessageBox.Show("A result is still awaited. Cannot reload races at this time.", GlobalModule.programName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            if (GlobalModule.LoadingRaces || GlobalModule.LoadRunners)
            {
                MessageBox.Show("Races are already being loaded. Cannot reload races at this time.", GlobalModule.programName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // Tag must hold a boxed int here, because the unboxing cast throws for any other
            // content.
            GlobalModule.RequestedReload = (int) Tag;
            LoadGlobals();
            // The built flag is cleared together with the list, so the list is treated as unbuilt
            // until the new load rebuilds it.
            _RaceListBuilt = false;
            // Races can be null before the first load; the null-conditional call then skips the
            // clear.
            Races?.Clear();
            gvRaces.RefreshData();
            gvRunners.RefreshData();
            labRaceTitle.Text = string.Empty;

            LoadRacesEventArgs e = new LoadRacesEventArgs("");
            // Raises the load request with an empty string argument after the grids and title have
            // already been emptied.
            OnLoadAdditionalRaces(e);
        }

        /// <summary>
        /// Rewrites dArray2 so that slot i holds the value that was at the market-info index of
        /// runner ID nArray1[i]. Example: IDs {7,3} with values {1.5,2.5}; if ID 7 maps to index 1
        /// and ID 3 to index 0, the result is {2.5,1.5}.
        /// </summary>
        private static void ReorderArrayUsingMarketInfo(int nRace, int[] nArray1, double[] dArray2)
        {
            // Reads come from this snapshot, not from dArray2, because dArray2 is overwritten in
            // place and later slots would otherwise read already-moved values.
            double[] dArray1 = new double[dArray2.Length];
            dArray2.CopyTo(dArray1, 0);

            for (int i = 0; i < nArray1.Length; i++)
            {
                // IDs beyond the value array's length are ignored, and slots past nArray1's length
                // keep their old values.
                if (i < dArray2.Length)
                {
                    int nMIIndex = Utils.GetMarketInfoRunnerIndexByID(nRace, nArray1[i]);

                    if (nMIIndex >= 0)
                    {
                        dArray2[i] = dArray1[nMIIndex];
                    }
                    else
                    {
                        // An ID with no market-info entry (negative index) gets 0 rather than a
                        // stale value.
                        dArray2[i] = 0;
                    }
                }
            }
        }

        /// <summary>
        /// String version of the same permutation; an ID not found in market info gives an empty
        /// string.
        /// </summary>
        private static void ReorderArrayUsingMarketInfo(int nRace, int[] nArray1, string[] sArray2)
        {
            string[] sArray1 = new string[sArray2.Length];
            sArray2.CopyTo(sArray1, 0);

            for (int i = 0; i < nArray1.Length; i++)
            {
                if (i < sArray2.Length)
                {
                    int nMIIndex = Utils.GetMarketInfoRunnerIndexByID(nRace, nArray1[i]);

                    if (nMIIndex >= 0)
                    {
                        sArray2[i] = sArray1[nMIIndex];
                    }
                    else
                    {
                        sArray2[i] = string.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// Moves the runner at nIndex to 1-based reserve position nReserveNo, then renumbers every
        /// listed reserve. Example: Reserves {A,B,C}, move C to 1: removing C gives {A,B},
        /// inserting at 0 gives {C,A,B}, then C=1, A=2, B=3.
        /// </summary>
        public void ReOrderReserves(int nRace, int nReserveNo, int nIndex)
        {
            // remove reserve from list
            if (Races[nRace].Reserves == null)
            {
                // The list is created on first use so the IndexOf and Insert calls below never see
                // null.
                Races[nRace].Reserves = new List<long>();
            }

            // The runner is removed first, so re-adding it cannot create a duplicate entry.
            int nRemoveIndex = Races[nRace].Reserves.IndexOf(Races[nRace].Runners[nIndex].SelectionID);
            if (nRemoveIndex >= 0)
            {
                Races[nRace].Reserves.RemoveAt(nRemoveIndex);
            }

            // add to new position
            if (nReserveNo > Races[nRace].Reserves.Count)
            {
                // A position past the end is clamped: the runner is appended and numbered Count+1,
                // e.g. asking for 9 with two reserves gives 3.
                Races[nRace].Runners[nIndex].Reserve = Races[nRace].Reserves.Count + 1;
                Races[nRace].Reserves.Add(Races[nRace].Runners[nIndex].SelectionID);
            }
            else
            {
                Races[nRace].Runners[nIndex].Reserve = nReserveNo;

                // A position of 0 or less leaves the runner out of the list, while its Reserve
                // field keeps that value (such as 0).
                if (nReserveNo > 0)
                {
                    Races[nRace].Reserves.Insert( nReserveNo - 1, Races[nRace].Runners[nIndex].SelectionID );
                }                
            }

            // reapply indexes
            for (int i = 0; i < Races[nRace].Reserves.Count; i++)
            {
                // Renumbering follows list order; list entries whose runner cannot be found by ID
                // are skipped and keep no number.
                int nRunIndex = GetRunnerIndex3ByID(nRace, Races[nRace].Reserves[i]);

                if (nRunIndex >= 0)
                {
                    Races[nRace].Runners[nRunIndex].Reserve = i + 1;
                }
            }

            gvRunners.RefreshData();
        }

        /// <summary>
        /// Clears the pending-result flag that ReloadRaces checks, along with the market that was
        /// awaited.
        /// </summary>
        public void ResetAwaitingResult()
        {
            Parameters.AwaitingResult = false;
            Parameters.ActiveBetMarket = string.Empty;
        }

        public void ResetMariaStake()
        {
            Parameters.Lay_Maria_FirstBetOfDay = true;
        }

        /// <summary>
        /// Exposures are cleared every time. Because &amp;&amp; binds before ||, the full reset
        /// runs when forced, or when loading without CarryForwardCounts. Loading with carry-forward
        /// keeps all profit figures. A plain non-forced reset clears current and highest profit but
        /// keeps the cycle figures.
        /// </summary>
        public void ResetPL(bool bForcedReset, bool bLoading)
        {
            Parameters.CurrentExposure = 0;
            Parameters.AUSExposure = 0;
            Parameters.UKExposure = 0;

            if (bForcedReset || bLoading && !Parameters.CarryForwardCounts)
            {
                Parameters.CurrentProfit = 0;
                Parameters.HighestProfit = 0;
                Parameters.CycleProfit = 0;
                Parameters.CycleHighestProfit = 0;
            }
            else if (!bLoading)
            {
                Parameters.CurrentProfit = 0;
                Parameters.HighestProfit = 0;
            }
        }

        /// <summary>
        /// Session counters and skip state are cleared only when forced or when counts are not
        /// carried forward. The session count display is refreshed in both cases.
        /// </summary>
        public void ResetSessionCounts(bool bForceReset)
        {
            if (bForceReset || !Parameters.CarryForwardCounts)
            {
                Parameters.SessionRaceCount = 0;
                Parameters.SessionRacesLeft = GetRacesLeftCount();
                Parameters.SessionBetCount = 0;
                Parameters.SessionWinCount = 0;
                Parameters.SessionLossCount = 0;
                Parameters.SessionLosingRun = 0;
                Parameters.SessionWinningRun = 0;
                Parameters.QualifyingRaceCount = 0;

                Parameters.Skipping = false;
                Parameters.SkipLimit = 0;
                Parameters.SkipCount = 0;
                Parameters.SkipList = null;

                Parameters.LastWinner = string.Empty;
                Parameters.LastBetWinner = string.Empty;

                // This timestamp is the cut-off used by the two session counters below to decide
                // which races' bets belong to the current session.
                Parameters.SessionResetTimeUTC = DateTime.UtcNow;
            }

            DisplaySessionCounts();
        }

        /// <summary>
        /// Counts races whose first bet was placed after the session reset time; only Bets[0] is
        /// tested, so later bets do not change the result.
        /// </summary>
        public int GetSessionRaceCountWithPossibleBets()
        {
            int nRaceCount = 0;

            if (Races != null)
            {
                for (int i = 0; i < Races.Count; i++)
                {
                    if (Races[i].Bets != null && Races[i].Bets.Count > 0 && Races[i].Bets[0].BetDateTimeUTC > Parameters.SessionResetTimeUTC)
                    {
                        nRaceCount++;
                    }
                }
            }

            return nRaceCount;
        }

        /// <summary>
        /// Returns 0 unless today's Betfair race list is loaded and non-empty. For races with
        /// BetUpdateStatus 2 or more, only matched or in-play bets count; earlier races count every
        /// bet. Example: three bets with one matched gives 1 if updated, 3 if not.
        /// </summary>
        public int GetSessionPossibleBetCount()
        {
            int nPossBetCount = 0;

            if (Races != null && GlobalModule.TodaysBetfairRaces != null && GlobalModule.TodaysBetfairRaces.Count > 0)
            {
                for (int i = 0; i < Races.Count; i++)
                {
                    if (Races[i].Bets != null && Races[i].Bets.Count > 0 && Races[i].Bets[0].BetDateTimeUTC > Parameters.SessionResetTimeUTC)
                    {
                        if (Races[i].BetUpdateStatus >= 2)
                        {
                            for (int j = 0; j < Races[i].Bets.Count; j++)
                            {
                                if (Races[i].Bets[j].BetMatchedStatus == TBEBetMatchedStatus.Matched || Races[i].Bets[j].BetMatchedStatus == TBEBetMatchedStatus.Inplaying)
                                {
                                    nPossBetCount++;
                                }
                            }
                        }
                        else
                        {
                            nPossBetCount += Races[i].Bets.Count;
                        }                           
                    }
                }
            }
            return nPossBetCount;
        }

        public int GetRemainingRaces()
        {
           int nRaceLeftCount = 0;

           return nRaceLeftCount;
        }

        /// <summary>
        /// Each flag is cleared only when it names this market, so a placement still running on
        /// another market stays marked.
        /// </summary>
        public void ResetPlacingBets(string marketID)
        {
            if (Parameters.PlacingBackBets == marketID)
            {
                Parameters.PlacingBackBets = string.Empty;
            }

            if (Parameters.PlacingLayBets == marketID)
            {
                Parameters.PlacingLayBets = string.Empty;
            }
        }

        /// <summary>
        /// Acts only while a recovery plan is active. Switching to Level before ResetStake makes
        /// the default-stake routine take its Level branch, and ResetSessionCounts runs before
        /// ResetTargets so the target reset can see a zeroed race count.
        /// </summary>
        public void ResetRecoveryStaking()
        {
            if (MIVEFEN.Utils.Utils.IsRecoveryStakingPlan(Parameters.BetType, Parameters.ActiveStakePlan, Parameters))
            {
                Parameters.ActiveStakePlan = "Level";
                ResetStake();
                ResetPL(false, false);
                ResetSessionCounts(false);
                ResetTargets();
                UpdateUI();
            }
        }

        public void ResetLinkedSeqIndex()
        {
            Parameters.LinkSeqIndex = 0;
        }

        /// <summary>
        /// Recovery counts are reset first. BetType 0 takes back defaults, 1 takes lay defaults,
        /// and any other value uses the system level default stake. RecoveryBets is then set to -1
        /// whatever the branch.
        /// </summary>
        public void ResetStake()
        {
            ResetRecoveryCounts();

            if (Parameters.BetType == 0)
            {
                GetDefaultBackStake();
            }
            else if (Parameters.BetType == 1)
            {
                GetDefaultLayStake();
            }
            else
            {
                    // Only a default branch exists, so every plan name gets the system level
                    // default stake here.
                    switch (Parameters.ActiveStakePlan)
                    {
                        default:
                            Parameters.Stake = Parameters.System_Level_DefaultStake;
                            Parameters.AdjStake = Parameters.Stake;
                            Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
                            break;
                    }
            }
            Parameters.RecoveryBets = -1;
        }

        /// <summary>
        /// The session start bank is recaptured only when no race has been counted this session,
        /// taken from the virtual bank or the account balance.
        /// </summary>
        private void ResetTargets()
        {
            if (Parameters.SessionRaceCount == 0)
            {
                _ResetTargets = true;
                Parameters.SessionStartBank = Parameters.UseVirtualBank ? Parameters.CurrentBank : GlobalModule.balance;
            }
        }

        /// <summary>
        /// Sets the opening lay stake for the active plan; most branches make Stake and AdjStake
        /// equal and format DisplayStake to two decimals. A plan name with no matching case leaves
        /// all stake fields unchanged.
        /// </summary>
        private void GetDefaultLayStake()
        {
            switch (Parameters.ActiveStakePlan)
            {
                case "Level":
                    Parameters.Stake = Parameters.Lay_Level_DefaultStake;
                    Parameters.AdjStake = Parameters.Stake;
                    Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
                    break;

                case "Fixed Liability":
                    Parameters.Stake = 0;
                    Parameters.AdjStake = Parameters.Stake;
                    Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
                    break;

                case "Fixed %":
                    // The ratchet stakes are cleared before CalculateFixedPctStake runs, and
                    // AdjStake is copied from the Stake that call leaves behind.
                    Parameters.UKRatchetStake = 0;
                    Parameters.AUSRatchetStake = 0;
                    CalculateFixedPctStake(1);
                    Parameters.AdjStake = Parameters.Stake;
                    Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
                    break;

                case "% Liability":
                    Parameters.UKRatchetStake = 0;
                    Parameters.AUSRatchetStake = 0;
                    Parameters.Stake = 0;
                    Parameters.AdjStake = Parameters.Stake;
                    Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
                    break;

                case "Kelly":
                    Parameters.Stake = 0;
                    Parameters.AdjStake = Parameters.Stake;
                    Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
                    break;

                case "Banded":
                    Parameters.Stake = 0;
                    Parameters.AdjStake = Parameters.Stake;
                    // Banded stakes are not known at reset time, so the display shows a
                    // placeholder instead of 0.00.
                    Parameters.DisplayStake = "TBD";
                    break;

                case "Lay Formula":
                    Parameters.Stake = Parameters.Lay_LayFormula_DefaultStake;
                    Parameters.AdjStake = Parameters.Stake;
                    Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
                    break;

                case "Ladder":
                    Parameters.Stake = Parameters.Lay_Ladder_DefaultStake;
                    Parameters.AdjStake = Parameters.Stake;
                    Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
                    break;

                case "% Recovery":
                    Parameters.UKRatchetStake = 0;
                    Parameters.AUSRatchetStake = 0;
                    Parameters.Stake = Parameters.Lay_PctRecovery_DefaultStake;
                    Parameters.AdjStake = Parameters.Stake;
                    Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
                    break;

                case "Fibonacci":
                    Parameters.Stake = Parameters.Lay_Fibonacci_DefaultStake;
                    Parameters.AdjStake = Parameters.Stake;
                    Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
                    break;

                case "HiPro86":
                    Parameters.Stake = Parameters.Lay_HiPro_Stake;
                    Parameters.AdjStake = Parameters.Stake;
                    Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
                    break;

                case "Labouchere":
                    // The working sequence is reset to the configured one; GetLabouchereMultiplier
                    // may rewrite it through ref, and the result is stored back. Example: default
                    // stake 2 and multiplier 3 give 6.
                    Parameters.Lay_Labouchere_CurrentSeq = Parameters.Lay_Labouchere_Sequence;
                    string lab_seq = Parameters.Lay_Labouchere_CurrentSeq;
                    Parameters.Lay_Labouchere_Multiplier = GetLabouchereMultiplier(ref lab_seq, 0, Parameters.Lay_Labouchere_NoSingleSeq);
                    Parameters.Lay_Labouchere_CurrentSeq = lab_seq;
                    Parameters.Stake = Parameters.Lay_Labouchere_DefaultStake * Parameters.Lay_Labouchere_Multiplier;
                    Parameters.AdjStake = Parameters.Stake;
                    Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
                    break;

                case "Mixed":
                    Parameters.Stake = 0;
                    Parameters.AdjStake = Parameters.Stake;
                    Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
                    break;

                case "1-4":
                    Parameters.Stake = Parameters.Lay_Lay14_DefaultStake;
                    Parameters.AdjStake = Parameters.Stake;
                    Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
                    break;

                case "Ratchet":
                    Parameters.Stake = 0;
                    // Ratchet restarts as the first bet of the day, with the bank high-water mark
                    // taken from the virtual bank or the account balance.
                    Parameters.Lay_Maria_FirstBetOfDay = true;
                    if (Parameters.UseVirtualBank)
                    {
                        Parameters.Lay_Maria_BankHigh = Parameters.CurrentBank;
                    }
                    else
                    {
                        Parameters.Lay_Maria_BankHigh = GlobalModule.balance;
                    }
                    Parameters.AdjStake = Parameters.Stake;
                    Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
                    break;

                case "XYZ":
                    Parameters.Lay_XYZ_SeqIndex = 0;
                    // The sequence restarts at index 0, and the first multiplier scales the
                    // default stake: default 5 with multiplier 1.5 gives 7.5.
                    Parameters.Stake = Parameters.Lay_XYZ_DefaultStake * Convert.ToDouble(Parameters.Lay_XYZ_Multipliers[0]);
                    Parameters.AdjStake = Parameters.Stake;
                    Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
                    break;

                case "% Up Down":
                    Parameters.Lay_PctUpDown_CurrentStake = Parameters.Lay_PctUpDown_DefaultStake;
                    Parameters.Stake = Parameters.Lay_PctUpDown_DefaultStake;
                    Parameters.AdjStake = Parameters.Stake;
                    Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
                    break;

                case "Rolling":
                    Parameters.Lay_Rolling_RollCount = 0;
                    Parameters.Lay_Rolling_CurrentStake = 0;
                    Parameters.Stake = Parameters.Lay_Rolling_DefaultStake;
                    Parameters.AdjStake = Parameters.Stake;
                    Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
                    break;

                    // Clears the stored losses and cycle amount; this branch is the only one that
                    // leaves DisplayStake unchanged.
                    case "Lay Target":
                    Parameters.Lay_Target_Losses = null;
                    Parameters.Lay_Target_CycleAmt = 0;
                    Parameters.Stake = 0;
                    Parameters.AdjStake = 0;
                    break;
                case "Single Strike":
                    // Win and race tallies restart so that the strike count starts from this
                    // reset.
                    Parameters.SingleStrike_WinCount = 0;
                    Parameters.SingleStrike_TotalRaces = 0;
                    Parameters.Stake = Parameters.Lay_SingleStrike_Stake;
                    Parameters.AdjStake = Parameters.Stake;
                    Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
                    break;

                case "1 Point":
                    // The running stake returns to the default and the carried debt is cleared.
                    Parameters.Lay_OnePoint_CurrentStake = Parameters.Lay_OnePoint_DefaultStake;
                    Parameters.Lay_OnePoint_Debt = 0;
                    Parameters.Stake = Parameters.Lay_OnePoint_CurrentStake;
                    Parameters.AdjStake = Parameters.Stake;
                    Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
                    break;

                case "Recovery XYZ":
                    // Like XYZ, but the accumulated recovery loss is also cleared, so recovery
                    // starts from zero.
                    Parameters.Lay_RecoveryXYZ_SeqIndex = 0;
                    Parameters.RecoveryXYZTotalLoss = 0;
                    Parameters.Stake = Parameters.Lay_RecoveryXYZ_DefaultStake * Convert.ToDouble(Parameters.Lay_RecoveryXYZ_Multipliers[0]);
                    Parameters.AdjStake = Parameters.Stake;
                    Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
                    break;
            }
        }
    }
}
