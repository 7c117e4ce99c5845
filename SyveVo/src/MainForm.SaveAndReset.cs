/*
 * Gathers MainForm's bookkeeping around the shared GlobalModule state. It reads trackside odds
 * from an HTML table into GlobalModule.TodaysBetfairRaces, converts fractional prices to decimal,
 * finishes a live bet placement, records non-runners, saves settings and writes daily CSV
 * snapshots. Races are addressed by their position in TodaysBetfairRaces. Per-system work is
 * fanned out by looping over GlobalModule.bettingSystems and calling the same-named method on each
 * entry. Every such loop except RecopyRunners returns at once when bettingSystems is null. The
 * bet-placement handler re-invokes itself on the UI thread before touching any state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Media;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Collections.Concurrent;

using BitFactory.Logging;

using Ionic.Zip;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;

using HtmlAgilityPack;

using TBE.Common;
using MIVEFEN.Data;
using MIVEFEN.Utils;
using SyveVo.Tasks;

using PelmeLin;
using TBEInterfaces;
using TheBetEngineConfig = SyveVo.SyveVoConfig;


namespace SyveVo
{
    public partial class MainForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Reads a trackside odds table from rawHTML and writes prices onto the runners of race
        /// nRace in GlobalModule.TodaysBetfairRaces. It appends one TracksideOdds entry per matched
        /// running horse to the caller's liveOdds list, which is not cleared first. Each row is
        /// read as: cell 1 is the runner name, cell 2 holds span elements with successive prices,
        /// and cell 3 is the bookmaker price. If the table or its tbody rows are absent, nothing is
        /// changed.
        /// </summary>
        private void GetOddsDataOld(int nRace, string rawHTML, ArrayList liveOdds)
        {
            int nIndex;
            HtmlAgilityPack.HtmlDocument doc;
            HtmlNode tableNode;
            HtmlNodeCollection rowNodes;

            doc = new HtmlAgilityPack.HtmlDocument();

            doc.LoadHtml(rawHTML);

            tableNode = doc.DocumentNode.SelectSingleNode("//table[@class='default-table']");
            if (tableNode != null)
            {
                rowNodes = tableNode.SelectNodes("tbody/tr");
                if (rowNodes != null)
                {
                    foreach (HtmlNode rowNode in rowNodes)
                    {
                        double dblMinStarterOdds = GlobalModule.NO_ODDS;
                        double dblMaxStarterOdds = GlobalModule.NO_ODDS;
                        string sCloth;
                        string sMinStarterOdds = String.Empty;
                        string sMaxStarterOdds = String.Empty;
                        string sBookieOdds = String.Empty;

                        // Rows with no td cells, such as a heading row built from th, give a null
                        // collection and are skipped.
                        HtmlNodeCollection cellNodes = rowNode.SelectNodes("td");
                        if (cellNodes != null)
                        {
                            sCloth = cellNodes[1].InnerText.Trim();
                            // The name is reduced with StripNumber and then GetShortName so it is
                            // in the form GetHorseIndex matches against below.
                            sCloth = Utils.GetShortName(Utils.StripNumber(sCloth));
                            sBookieOdds = cellNodes[3].InnerText.Trim();
                            
                            // SelectNodes returns null rather than an empty collection when
                            // nothing matches, so a non-null spanNodes has at least one entry and
                            // sTempOdds[0] exists.
                            HtmlNodeCollection spanNodes = cellNodes[2].SelectNodes("span");
                            if (spanNodes != null)
                            {
                                string[] sTempOdds = new string[spanNodes.Count];
                                int i = 0;
                                string sAllOdds = String.Empty;
                                foreach (HtmlNode spanNode in spanNodes)
                                {
                                    sTempOdds[i] = spanNode.InnerText.Trim();
                                    sAllOdds = sAllOdds == String.Empty ? sTempOdds[i] : String.Format("{0},{1}", sAllOdds, sTempOdds[i]);
                                    i ++;
                                }
                                // The first span becomes the "min" price and the last span the
                                // "max" price; with a single span both are the same. Example:
                                // spans 5/1, 9/2, 4/1 give 6.0 and 5.0.
                                sMinStarterOdds = sTempOdds[0];
                                sMaxStarterOdds = sTempOdds.Length > 1 ? sTempOdds[sTempOdds.Length - 1] : sMinStarterOdds;
                                dblMinStarterOdds = ConvertFractionalToDecimalOdds(sMinStarterOdds);
                                dblMaxStarterOdds = ConvertFractionalToDecimalOdds(sMaxStarterOdds);
                            }
                            else
                            {
                                // With no price history in cell 2, the bookmaker price is used as
                                // both the first and the latest price.
                                sMinStarterOdds = sBookieOdds;
                                sMaxStarterOdds = sBookieOdds;
                                dblMinStarterOdds = ConvertFractionalToDecimalOdds(sMinStarterOdds);
                                dblMaxStarterOdds = ConvertFractionalToDecimalOdds(sMaxStarterOdds);
                            }
                            // A negative index means no runner in the race matched the name; the
                            // row is then reported through DisplayError and skipped.
                            nIndex = GetHorseIndex(nRace, sCloth);

                            if (nIndex >= 0)
                            {
                                if (!GlobalModule.TodaysBetfairRaces[nRace].Runners[nIndex].NonRunner)
                                {
                                    // FirstShow is written only while it still holds NO_ODDS or
                                    // above, so the first price seen for a runner survives later
                                    // calls. TracksideOdds and SLBookieOdds are overwritten on
                                    // every call. Continuing the example, FirstShow becomes 6.0 on
                                    // the first call and TracksideOdds becomes 5.0.
                                    if (GlobalModule.TodaysBetfairRaces[nRace].Runners[nIndex].FirstShow >= GlobalModule.NO_ODDS)
                                        GlobalModule.TodaysBetfairRaces[nRace].Runners[nIndex].FirstShow = dblMinStarterOdds;

                                    GlobalModule.TodaysBetfairRaces[nRace].Runners[nIndex].TracksideOdds = dblMaxStarterOdds;
                                    GlobalModule.TodaysBetfairRaces[nRace].Runners[nIndex].SLBookieOdds = ConvertFractionalToDecimalOdds(sBookieOdds);
                                    // Only running horses reach liveOdds, each carrying its latest
                                    // (last span) price.
                                    liveOdds.Add(new TracksideOdds(sCloth, dblMaxStarterOdds));
                                }
                                else
                                {
                                    // Non-runners have all three prices set to NO_ODDS and are
                                    // left out of liveOdds.
                                    GlobalModule.TodaysBetfairRaces[nRace].Runners[nIndex].FirstShow = GlobalModule.NO_ODDS;
                                    GlobalModule.TodaysBetfairRaces[nRace].Runners[nIndex].TracksideOdds = GlobalModule.NO_ODDS;
                                    GlobalModule.TodaysBetfairRaces[nRace].Runners[nIndex].SLBookieOdds = GlobalModule.NO_ODDS;
                                }
                            }
                            else
                            {
                                DisplayError(String.Format("Can't match {0}", sCloth), GlobalModule.ERROR);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Turns a price string into decimal odds and returns NO_ODDS when it cannot. Evens
        /// spellings, bare or with an F, JF or CF suffix, give 2.0. A string of the form "a/b"
        /// gives a/b + 1, rounded to two places, and a single number is parsed as it stands. The
        /// input must be non-null, since ToUpper is called on it first.
        /// </summary>
        private double ConvertFractionalToDecimalOdds(string sFractional)
        {
            double dblDecimal = GlobalModule.NO_ODDS;

            if (sFractional.ToUpper() == "EVENS" || sFractional.ToUpper() == "EVS" || sFractional.ToUpper() == "EVENSF" || sFractional.ToUpper() == "EVSF" || 
                sFractional.ToUpper() == "EVENSJF" || sFractional.ToUpper() == "EVSJF" || sFractional.ToUpper() == "EVENSCF" || sFractional.ToUpper() == "EVSCF")
            {
                dblDecimal = 2.0;
            }
            else
            {
                // Example: "11/4JF" splits into "11" and "4JF". A second slash gives three or more
                // fields, matches neither branch and leaves NO_ODDS.
                string[] sFields = sFractional.Split(new char[] { '/' });
                if (sFields.Length == 2)
                {
                    try
                    {
                        // Suffixes are removed only from the denominator, and JF and CF go before
                        // the bare F, since removing F first would leave "4J" or "4C" rather than
                        // "4". With this order, "4JF" becomes "4", so 11/4JF gives 11/4 + 1 =
                        // 3.75.
                        sFields[1] = sFields[1].ToUpper().Replace("JF", "");
                        sFields[1] = sFields[1].ToUpper().Replace("CF", "");
                        sFields[1] = sFields[1].ToUpper().Replace("F", "");

                        double dblNumerator = Utils.ConvertStringToDouble(sFields[0], 0.0);
                        double dblDenominator = Utils.ConvertStringToDouble(sFields[1], 0.0);
                        // A denominator of 0.0, the fallback passed to the conversion, keeps
                        // NO_ODDS, so there is no division by zero.
                        if (dblDenominator > 0.0)
                        {
                            // Example: 1/3 gives 1.3333, rounded to 1.33, and 5/2 gives 3.5.
                            // AwayFromZero sends an exact midpoint up, so 1/8 gives 1.125, which
                            // becomes 1.13.
                            dblDecimal = Math.Round(dblNumerator / dblDenominator + 1.0, 2, MidpointRounding.AwayFromZero);
                        }
                    }
                    catch
                    {
                        dblDecimal = GlobalModule.NO_ODDS;
                    }
                }
                else if (sFields.Length == 1)
                {
                    // A bare number such as "3.5" is taken as already decimal, with NO_ODDS passed
                    // as the fallback for text that does not convert.
                    dblDecimal = Utils.ConvertStringToDouble(sFields[0], GlobalModule.NO_ODDS);
                }
            }
            // A NaN from either path is mapped to NO_ODDS, so callers only need to compare against
            // the one no-price value.
            if (Double.IsNaN(dblDecimal))
            {
                dblDecimal = GlobalModule.NO_ODDS;
            }

            return dblDecimal;
        }

        /// <summary>
        /// Splits table markup into one piece per cell by adding a "|" after every "&lt;/td&gt;"
        /// and splitting on it. Pipes already in the text are first changed to "$" so they cannot
        /// create extra pieces. Example: "&lt;td&gt;a|b&lt;/td&gt;&lt;td&gt;c&lt;/td&gt;" gives
        /// "&lt;td&gt;a$b&lt;/td&gt;", "&lt;td&gt;c&lt;/td&gt;" and a final empty string for the
        /// text after the last cell.
        /// </summary>
        string[] SplitRow(string sRow)
        {
            sRow = sRow.Replace("|", "$");
            sRow = sRow.Replace("</td>", "</td>|");
            return sRow.Split(new char[] { '|' });
        }

        /// <summary>
        /// Splits list markup into one piece per "&lt;/li&gt;" in the same way as SplitRow, with
        /// whatever follows the last "&lt;/li&gt;" as the final piece. Existing pipes are not
        /// replaced here, so any "|" in the input also splits it.
        /// </summary>
        string[] SplitList(string sList)
        {
            sList = sList.Replace("</li>", "</li>|");
            return sList.Split(new char[] { '|' });
        }

        /// <summary>
        /// Completes a live bet placement. It stores the attempted bets, clears processing IDs, and
        /// decides whether the race, and under a recovery staking plan the whole system, now awaits
        /// a result. Finally it clears the system's placing-bets marker for the market. The
        /// response's System and Index fields select the betting system and the race within it.
        /// </summary>
        private void PlaceLiveBetsTask_OnPlaceBets(TBEPlaceBetsResp myResponse)
        {
            int nResultType = TBEResultTypeConstant.RESULT_TYPE_NONE;

            // When raised off the UI thread, the call is marshalled through Invoke, which blocks
            // until the re-entered call has run; this outer call then does nothing more.
            if (this.InvokeRequired)
            {
                this.Invoke(new SyveVo.Tasks.PlaceLiveBetsTask.OnPlaceBetsDelegate(PlaceLiveBetsTask_OnPlaceBets), new object[] { myResponse });
            }
            else
            {
                int nSystem = myResponse.System;
                int nRace = myResponse.Index;
                int nOffset = myResponse.Offset;

                // An error code is only logged; the storing, clearing and flag updates below still
                // run for a failed placement.
                if (myResponse.ErrorCode != TBEConstants.TBE_NO_ERROR)
                    Utils.LogDebug(GlobalModule.DebugLog, $"PlaceLiveBets returned error code: {myResponse.ErrorCode} : { myResponse.ErrorMsg}");

                Utils.StoreAttemptedBets(GlobalModule.bettingSystems[nSystem].Races[nRace]);
                Utils.ClearProcessingIDs(GlobalModule.bettingSystems[nSystem].Races[nRace]);

                // Only horse and dog responses set nResultType. Any other sport keeps
                // RESULT_TYPE_NONE, which skips the first branch below.
                switch (myResponse.Sport)
                {
                    case TBEConstants.SPORT_HORSES:
                        nResultType = GlobalModule.bettingSystems[nSystem].Criteria.Horses.SelectionType;
                        break;
                    case TBEConstants.SPORT_DOGS:
                        nResultType = GlobalModule.bettingSystems[nSystem].Criteria.Dogs.SelectionType;
                        break;
                }

                // nAwaitingResult defaults to BLUE and is replaced by the system's result type for
                // the race when its market ID is found among today's races. Otherwise nIndex stays
                // negative, which also fails the all-runners count check below.
                int nAwaitingResult = TBEConstants.BLUE;
                int nIndex = GetRaceIndexFromMarketID(GlobalModule.bettingSystems[nSystem].Races[nRace].MarketID);

                if (nIndex >= 0)
                    nAwaitingResult = GlobalModule.bettingSystems[nSystem].GetResultType(nIndex);

                // Place All checked, but runner NOT selected due to a repeat
                if (nResultType == TBEResultTypeConstant.RESULT_TYPE_MULTIPLE)
                {
                    switch (GlobalModule.bettingSystems[nSystem].Races[nRace].Sport)
                    {
                        case TBEConstants.SPORT_HORSES:
                            //    // Only check recovery plan for non SBAR bets and if Recovery Staking is allowed
                            if ((GlobalModule.bettingSystems[nSystem].Parameters.BetType != 2 &&
                                !GlobalModule.bettingSystems[nSystem].Criteria.Horses.AllRunners) ||
                                GlobalModule.bettingSystems[nSystem].Criteria.Horses.Dutch ||
                                (GlobalModule.bettingSystems[nSystem].Criteria.Horses.AllRunners && nIndex >= 0 &&
                                GlobalModule.bettingSystems[nSystem].Races[nRace].AttemptedBets.Count >= GlobalModule.TodaysBetfairRaces[nIndex].NumberOfRunners))
                            {
                                // The per-race flag is set whenever this block runs. The
                                // system-wide AwaitingResult flag and ActiveBetMarket are set only
                                // when IsRecoveryStakingPlan is true for the system's parameters.
                                GlobalModule.bettingSystems[nSystem].Races[nRace].AwaitingResult = nAwaitingResult;
                                if (MIVEFEN.Utils.Utils.IsRecoveryStakingPlan(GlobalModule.bettingSystems[nSystem].Parameters.BetType, GlobalModule.bettingSystems[nSystem].Parameters.ActiveStakePlan, GlobalModule.bettingSystems[nSystem].Parameters))
                                {
                                    GlobalModule.bettingSystems[nSystem].Parameters.AwaitingResult = true;
                                    GlobalModule.bettingSystems[nSystem].Parameters.ActiveBetMarket = GlobalModule.bettingSystems[nSystem].Races[nRace].MarketID;
                                }
                            }
                            break;
                        // Dog races have no extra condition and are marked whenever the
                        // multiple-selection branch is reached.
                        case TBEConstants.SPORT_DOGS:
                            GlobalModule.bettingSystems[nSystem].Races[nRace].AwaitingResult = nAwaitingResult;
                            if (MIVEFEN.Utils.Utils.IsRecoveryStakingPlan(GlobalModule.bettingSystems[nSystem].Parameters.BetType, GlobalModule.bettingSystems[nSystem].Parameters.ActiveStakePlan, GlobalModule.bettingSystems[nSystem].Parameters))
                            {
                                GlobalModule.bettingSystems[nSystem].Parameters.AwaitingResult = true;
                                GlobalModule.bettingSystems[nSystem].Parameters.ActiveBetMarket = GlobalModule.bettingSystems[nSystem].Races[nRace].MarketID;
                            }
                            break;
                    }
                }

                // Place All checked and all Runners selected
                else if (GlobalModule.bettingSystems[nSystem].Races[nRace].SelectedRunners.Count == GlobalModule.bettingSystems[nSystem].Races[nRace].AttemptedBets.Count)
                {
                    switch (GlobalModule.bettingSystems[nSystem].Races[nRace].Sport)
                    {
                        case TBEConstants.SPORT_HORSES:
                            //    // Only check recovery plan for non SBAR bets and if Recovery Staking is allowed
                            if ((GlobalModule.bettingSystems[nSystem].Parameters.BetType != 2 &&
                                !GlobalModule.bettingSystems[nSystem].Criteria.Horses.AllRunners) ||
                                GlobalModule.bettingSystems[nSystem].Criteria.Horses.Dutch)
                            {
                                GlobalModule.bettingSystems[nSystem].Races[nRace].AwaitingResult = nAwaitingResult;
                                if (MIVEFEN.Utils.Utils.IsRecoveryStakingPlan(GlobalModule.bettingSystems[nSystem].Parameters.BetType, GlobalModule.bettingSystems[nSystem].Parameters.ActiveStakePlan, GlobalModule.bettingSystems[nSystem].Parameters))
                                {
                                    GlobalModule.bettingSystems[nSystem].Parameters.AwaitingResult = true;
                                    GlobalModule.bettingSystems[nSystem].Parameters.ActiveBetMarket = GlobalModule.bettingSystems[nSystem].Races[nRace].MarketID;
                                }
                            }
                            break;
                        case TBEConstants.SPORT_DOGS:
                            GlobalModule.bettingSystems[nSystem].Races[nRace].AwaitingResult = nAwaitingResult;
                            if (MIVEFEN.Utils.Utils.IsRecoveryStakingPlan(GlobalModule.bettingSystems[nSystem].Parameters.BetType, GlobalModule.bettingSystems[nSystem].Parameters.ActiveStakePlan, GlobalModule.bettingSystems[nSystem].Parameters))
                            {
                                GlobalModule.bettingSystems[nSystem].Parameters.AwaitingResult = true;
                                GlobalModule.bettingSystems[nSystem].Parameters.ActiveBetMarket = GlobalModule.bettingSystems[nSystem].Races[nRace].MarketID;
                            }
                            break;
                    }
                }

                // The markers are cleared only when the response's market equals one of the
                // system's placing markers. The response's bet type then decides which marker is
                // set to an empty string; other markets leave both unchanged.
                if (myResponse.MarketID == GlobalModule.bettingSystems[nSystem].Parameters.PlacingBackBets || myResponse.MarketID == GlobalModule.bettingSystems[nSystem].Parameters.PlacingLayBets)
                {
                    if (myResponse.BetType == TBEBetConstants.BET_TYPE_BACK)
                        GlobalModule.bettingSystems[nSystem].Parameters.PlacingBackBets = "";
                    if (myResponse.BetType == TBEBetConstants.BET_TYPE_LAY)
                        GlobalModule.bettingSystems[nSystem].Parameters.PlacingLayBets = "";
                }
            }
        }

        /// <summary>
        /// Counts the non-runners in the market data for race raceNo, marks each through
        /// MarkHorseAsNR by selection ID, and returns the count. It also rewrites the race's
        /// Information text and sets CurrentRF to the sum of the non-runners' reduction factors.
        /// When MarketInfo or its runner list is null, it returns 0 and leaves Information and
        /// CurrentRF as they were.
        /// </summary>
        private int ProcessNonRunners(int raceNo)
        {
            int nonRunnersFound = 0;
            double mrf = 0.0;
            // The text starts in its "None" form and is replaced by a bare heading when the first
            // non-runner is found, before that runner's name is appended.
            String desc = String.Format("{0}<br><br>Non-runners: None", GlobalModule.TodaysBetfairRaces[raceNo].Description);

            if (GlobalModule.TodaysBetfairRaces[raceNo].MarketInfo == null || GlobalModule.TodaysBetfairRaces[raceNo].MarketInfo.Runners == null)
                return 0;

            for (int n = 0; n < GlobalModule.TodaysBetfairRaces[raceNo].MarketInfo.Runners.Count(); n++)
            {
                // Null runner entries are skipped and add nothing to the count or the factor.
                if (GlobalModule.TodaysBetfairRaces[raceNo].MarketInfo.Runners[n] != null)
                {
                    if (GlobalModule.TodaysBetfairRaces[raceNo].MarketInfo.Runners[n].NonRunner)
                    {
                        nonRunnersFound++;
                        MarkHorseAsNR(raceNo, GlobalModule.TodaysBetfairRaces[raceNo].MarketInfo.Runners[n].SelectionID);
                        // Example: non-runners A (factor 5.0) and B (factor 3.5) give a return of
                        // 2, CurrentRF 8.5 and Information
                        // "Description<br><br>Non-runners:<br>A<br>B".
                        mrf += GlobalModule.TodaysBetfairRaces[raceNo].MarketInfo.Runners[n].ReductionFactor;
                        if (nonRunnersFound == 1) desc = String.Format("{0}<br><br>Non-runners:", GlobalModule.TodaysBetfairRaces[raceNo].Description);
                        desc += String.Format("<br>{0}", GlobalModule.TodaysBetfairRaces[raceNo].MarketInfo.Runners[n].Name);
                    }
                }
            }

            GlobalModule.TodaysBetfairRaces[raceNo].Information = desc;
            GlobalModule.TodaysBetfairRaces[raceNo].CurrentRF = mrf;

            return nonRunnersFound;
        }

        /// <summary>
        /// Passes the runner list of every race whose LoadMarket equals ACTION_STORE_RUNNERS to the
        /// single system at index GlobalModule.RequestedReload, with the race's position as its
        /// index. There is no null check here, so bettingSystems must exist and RequestedReload
        /// must be a valid index into it before this is called.
        /// </summary>
        private void RecopyRunners()
        {
            for (int n = 0; n < GlobalModule.TodaysBetfairRaces.Count; n++)
            {
                if (GlobalModule.TodaysBetfairRaces[n].LoadMarket == GlobalModule.ACTION_STORE_RUNNERS)
                {
                    GlobalModule.bettingSystems[GlobalModule.RequestedReload].StoreRunners(n, GlobalModule.TodaysBetfairRaces[n].Runners);
                }
            }
        }

        /// <summary>
        /// Has each betting system redraw its race grid; a null system array is a no-op.
        /// </summary>
        private void RefreshRaceGrids()
        {
            if (GlobalModule.bettingSystems == null)
                return;

            for (int n = 0; n < GlobalModule.bettingSystems.Length; n++)
                GlobalModule.bettingSystems[n].RefreshRaceGrid();
        }

        private void ResetAwaitingResult()
        {
            if (GlobalModule.bettingSystems == null)
                return;

            for (int n = 0; n < GlobalModule.bettingSystems.Length; n++)
                GlobalModule.bettingSystems[n].ResetAwaitingResult();
        }

        private void ResetMariaStakes()
        {
            if (GlobalModule.bettingSystems == null)
                return;

            for (int n = 0; n < GlobalModule.bettingSystems.Length; n++)
                GlobalModule.bettingSystems[n].ResetMariaStake();
        }

        /// <summary>
        /// Each system's ResetPL receives false as its first argument, together with the caller's
        /// bLoading flag.
        /// </summary>
        private void ResetPL(bool bLoading)
        {
            if (GlobalModule.bettingSystems == null)
                return;

            for (int n = 0; n < GlobalModule.bettingSystems.Length; n++)
                GlobalModule.bettingSystems[n].ResetPL(false, bLoading);
        }

        /// <summary>
        /// The market ID is handed unchanged to every system, which decides what to reset for it.
        /// </summary>
        private void ResetPlacingBets(string marketID)
        {
            if (GlobalModule.bettingSystems == null)
                return;

            for (int n = 0; n < GlobalModule.bettingSystems.Length; n++)
                GlobalModule.bettingSystems[n].ResetPlacingBets(marketID);
        }

        private void ResetSessionCounts()
        {
            if (GlobalModule.bettingSystems == null)
                return;

            // Each system's session counts are reset with false as the argument.
            for (int n = 0; n < GlobalModule.bettingSystems.Length; n++)
                GlobalModule.bettingSystems[n].ResetSessionCounts(false);
        }

        /// <summary>
        /// Resets the linked sequence index and then the stake of each system. Systems whose
        /// CarryForward parameter is set are skipped and keep both.
        /// </summary>
        private void ResetStakes()
        {
            if (GlobalModule.bettingSystems == null)
                return;

            for (int n = 0; n < GlobalModule.bettingSystems.Length; n++)
            {
                if (!GlobalModule.bettingSystems[n].Parameters.CarryForward)
                {
                    GlobalModule.bettingSystems[n].ResetLinkedSeqIndex();
                    GlobalModule.bettingSystems[n].ResetStake();
                }
            }
        }
        
        private void SavePluginConfigDetails()
        {
            if (GlobalModule.bettingSystems == null)
                return;

            for (int n = 0; n < GlobalModule.bettingSystems.Length; n++)
                GlobalModule.bettingSystems[n].SavePluginConfigDetails();
        }

        /// <summary>
        /// Copies the global settings, the window geometry, and every system's criteria and
        /// parameters into a new config object. It then serializes the object as XML to
        /// "&lt;StartupPath&gt;/&lt;programName&gt;.cfg". If bettingSystems is null, nothing is
        /// written. Any exception from serializing or writing is logged and not rethrown, so the
        /// caller does not learn that a save failed.
        /// </summary>
        private void SaveSettings()
        {
            if (GlobalModule.bettingSystems == null)
                return;

            int n;
            string sCfgFile = String.Format("{0}/{1}.cfg", Application.StartupPath, GlobalModule.programName);

            TheBetEngineConfig config = new TheBetEngineConfig();

            config.Version = GlobalModule.programVersion;

            config.ActivationCode = GlobalModule.ActivationCode;
            config.NoProxyCredentials = GlobalModule.NoProxyCredentials;

            config.AllowEWRecoveryStaking = GlobalModule.AllowEWRecoveryStaking;

            config.DisplayBalance = GlobalModule.ShowBalance;
            config.MinimiseToSystemTray = GlobalModule.Minimise;
            config.ShowLimitCounts = GlobalModule.ShowLimitCounts;
            config.LogErrors = GlobalModule.LogErrors;
            config.ForceRollover = GlobalModule.ForceRollover;
            config.DisableRollover = GlobalModule.DisableRollover;
            config.ResetSwitchToLive = GlobalModule.ResetSwitchToLive;
            config.NoAutoActivation = GlobalModule.NoAutoActivation;
            config.SeparatePL = GlobalModule.SeparatePL;
            config.CancelStrandedBets = GlobalModule.CancelStrandedBets;
            // These two deprecated fields are written with fixed values, whatever the rest of the
            // settings hold.
            config.UseLastMatchedOddsOnInPlay = true;    // deprecated
            config.UseLastMatchedOddsOnInPlayPlace = false;    // deprecated

            config.MaxWaitForResults = GlobalModule.MaxWaitForResults;
            config.AutoAdvanceWaitTime = GlobalModule.AutoAdvanceWaitTime;
            config.AutoCloseWaitTime = GlobalModule.AutoCloseWaitTime;
            config.AutoCloseInPlayWaitTime = GlobalModule.AutoCloseInPlayWaitTime;

            config.DogAutoAdvanceWaitTime = GlobalModule.DogAutoAdvanceWaitTime;
            config.DogAutoCloseWaitTime = GlobalModule.DogAutoCloseWaitTime;
            config.DogAutoCloseInPlayWaitTime = GlobalModule.DogAutoCloseInPlayWaitTime;

            config.SpeedOnFlat = GlobalModule.SpeedOnFlat;
            config.SpeedOnJumps = GlobalModule.SpeedOnJumps;

            config.RecoveryStakingEnabled = GlobalModule.RecoveryStakingEnabled;

            config.EnableOverrides = GlobalModule.EnableOverrides;
            config.EnableAdvOverrides = GlobalModule.EnableAdvOverrides;

            config.UseUKTime = GlobalModule.UseUKTime;
            config.UKTimeOnRaceGrid = GlobalModule.UKTimeOnRaceGrid;
            config.DisplayUKTime = GlobalModule.DisplayUKTime;
            config.DisplayLocalTime = GlobalModule.DisplayLocalTime;
            config.SyncClocks = GlobalModule.SyncClocks;
            config.ExtendedComms = GlobalModule.ExtendedComms;
            config.MarketPL = GlobalModule.MarketPL;
            config.DisableColours = GlobalModule.DisableColours;
            config.ShowManualSelCount = GlobalModule.ShowManualSelCount;
            config.ExtendedOddsChecks = GlobalModule.ExtendedOddsChecks;
            config.UseNewBackLayRatio = GlobalModule.UseNewBackLayRatio;
            config.RankWithLayOdds = GlobalModule.RankWithLayOdds;
            config.NetCommission = GlobalModule.NetCommission;

            config.IgnoreClass = GlobalModule.IgnoreClass;
            config.IgnoreCourseType = GlobalModule.IgnoreCourseType;
            config.Throttle = GlobalModule.Throttle;
            config.Separator = GlobalModule.Separator;
            config.AutoSaveSettings = GlobalModule.AutoSaveSettings;
            config.DisableScreenSizeWarning = GlobalModule.DisableScreenSizeWarning;
            config.DisableSportingLife = GlobalModule.DisableSL;
            config.SLStatus = GlobalModule.SLStatus;
            config.LiveOddsPeriod = GlobalModule.LiveOddsPeriod;
            config.FallbackToBetfairOdds = GlobalModule.FallbackToBetfairOdds;

            config.FlatLiveTrigger = GlobalModule.FlatLiveTrigger;
            config.NHLiveTrigger = GlobalModule.NHLiveTrigger;
            config.RaceDiagnosticsEnabled = GlobalModule.RaceDiagnoticsEnabled;
            config.BetDiagnosticsEnabled = GlobalModule.BetDiagnosticsEnabled;
            config.DebugDiagnosticsEnabled = GlobalModule.DebugDiagnosticsEnabled;
            config.DisplaySessionCounts = GlobalModule.DisplaySessionCounts;

            config.LogMissingSelections = GlobalModule.LogMissingSelections;
            config.LogAccounts = GlobalModule.LogAccounts;
            config.LogTimes = GlobalModule.LogTimes;
            config.LogCountries = GlobalModule.LogCountries;
            config.LogVenues = GlobalModule.LogVenues;
            config.LogCompetitions = GlobalModule.LogCompetitions;
            config.LogEvents = GlobalModule.LogEvents;
            config.LogMarkets = GlobalModule.LogMarkets;
            config.LogBetPlacement = GlobalModule.LogBetPlacement;
            config.LogOrders = GlobalModule.LogOrders;
            config.LogRaceDetails = GlobalModule.LogRaceDetails;
            config.LogPrices = GlobalModule.LogPrices;

            config.BFTimeout = GlobalModule.BFTimeout;
            config.RSSTimeout = GlobalModule.RSSTimeout;
            config.RSSAttemptLimit = GlobalModule.RSSAttemptLimit;
            config.RSSRefreshThreshold = GlobalModule.RSSRefreshThreshold;
            config.ClockWarning = GlobalModule.ClockWarning;
            config.MaxDelay = GlobalModule.MaxDelay;
            config.MaxInPlay = GlobalModule.MaxInPlay;

            config.PlayErrorSound = GlobalModule.PlayErrorSound;
            config.PlayMonitoringSound = GlobalModule.PlayMonitoringSound;
            config.PlayInPlaySound = GlobalModule.PlayInPlaySound;
            config.PlayMatchedBetSound = GlobalModule.PlayMatchedBetSound;
            config.PlaySettledBetSound = GlobalModule.PlaySettledBetSound;
            config.ErrorSound = GlobalModule.ErrorSound;
            config.MonitoringSound = GlobalModule.MonitoringSound;
            config.InPlaySound = GlobalModule.InPlaySound;
            config.MatchedBetSound = GlobalModule.MatchedBetSound;
            config.SettledBetSound = GlobalModule.SettledBetSound;

            // Saving also runs each system's LoadGlobals and recomputes the global useLiveOdds
            // flag; both happen after the global values above have been copied into config.
            for (n = 0; n < GlobalModule.bettingSystems.Length; n++)
                GlobalModule.bettingSystems[n].LoadGlobals();

            if (UseLiveOdds())
                GlobalModule.useLiveOdds = true;
            else
                GlobalModule.useLiveOdds = false;

            // While maximised, the form's Left, Top, Width and Height are the maximised bounds, so
            // the normal-size geometry kept in GlobalModule is written instead.
            config.Maximised = this.WindowState == FormWindowState.Maximized;
            if (!config.Maximised)
            {
                config.TopLeftX = this.Left;
                config.TopLeftY = this.Top;
                config.Width = this.Width;
                config.Height = this.Height;
            }
            else
            {
                config.TopLeftX = GlobalModule.TopLeftX;
                config.TopLeftY = GlobalModule.TopLeftY;
                config.Width = GlobalModule.Width;
                config.Height = GlobalModule.Height;
            }

            config.NumSystems = GlobalModule.bettingSystems.Length;

            // The arrays hold the systems' own Criteria and Parameters objects, so the XML
            // reflects their state at the moment Serialize runs; NumSystems records the same
            // length.
            config.SystemBetCriteria = new BetCriteria[GlobalModule.bettingSystems.Length];
            config.SystemBetParams = new BetParameters[GlobalModule.bettingSystems.Length];

            for (n = 0; n < GlobalModule.bettingSystems.Length; n++)
                config.SystemBetCriteria[n] = GlobalModule.bettingSystems[n].Criteria;

            for (n = 0; n < GlobalModule.bettingSystems.Length; n++)
                config.SystemBetParams[n] = GlobalModule.bettingSystems[n].Parameters;

            try
            {
                XmlSerializer mySerializer = new XmlSerializer(typeof(TheBetEngineConfig));

                // Opening with append set to false truncates any existing file, so each save
                // replaces the previous one completely.
                using (TextWriter TW = new StreamWriter(sCfgFile, false))
                {
                    mySerializer.Serialize(TW, config);
                    TW.Close();
                }
            }
            catch (Exception ex)
            {
                Utils.LogException("SaveSettings reported:", ex);
            }
        }

        /// <summary>
        /// Logs the config as a single-line JSON string with the ActivationCode property removed,
        /// compressed with StringCompressor before it is written to the debug log. Any failure in
        /// conversion, compression or logging is swallowed, so the caller is never interrupted by
        /// it.
        /// </summary>
        private void DumpConfig(TheBetEngineConfig config)
        {
            try
            {
                JObject jsonConfig = JObject.FromObject(config);
                jsonConfig.Remove("ActivationCode");
                string strConfig = jsonConfig.ToString(Formatting.None);
                strConfig = StringCompressor.CompressString(strConfig);
                Utils.LogDebug(GlobalModule.DebugLog, $"GlobalSettings:\n{strConfig}");
            }
            catch {}
        }

        /// <summary>
        /// Forwards the race index to each system's SetAwaitingResult.
        /// </summary>
        private void SetAwaitingResultsFlags(int nRace)
        {
            if (GlobalModule.bettingSystems == null)
                return;

            for (int n = 0; n < GlobalModule.bettingSystems.Length; n++)
                GlobalModule.bettingSystems[n].SetAwaitingResult(nRace);
        }

        /// <summary>
        /// Horse flag editing is enabled only when both horseStatus and raceStatus are true; any
        /// other combination sends false. The same value goes to every system.
        /// </summary>
        private void SetHorseFlagStatus(bool horseStatus, bool raceStatus)
        {
            bool bEditEnabled = false;

            if (GlobalModule.bettingSystems == null)
                return;

            if (horseStatus)
            {
                if (raceStatus)
                {
                    bEditEnabled = true;
                }
            }

            for (int n = 0; n < GlobalModule.bettingSystems.Length; n++)
                GlobalModule.bettingSystems[n].SetHorseFlagStatus(bEditEnabled);
        }

        /// <summary>
        /// Calls SwitchToLive on each system; a null system array is a no-op.
        /// </summary>
        private void ResetSwitchToLive()
        {
            if (GlobalModule.bettingSystems == null)
                return;

            for (int n = 0; n < GlobalModule.bettingSystems.Length; n++)
                GlobalModule.bettingSystems[n].SwitchToLive();
        }

        /// <summary>
        /// Writes one line per entry of slistCourseInfo, in index order, to
        /// Info\Courses_yyyyMMdd.csv under the startup folder, dated from loadDate converted to UK
        /// time. A null or empty list writes nothing and leaves any existing file alone; otherwise
        /// the file is replaced. The Info folder must already exist, because StreamWriter does not
        /// create directories.
        /// </summary>
        private void StoreCourseInfoToCSV(DateTime loadDate)
        {
            if (slistCourseInfo == null || slistCourseInfo.Count == 0)
                return;

            string sLine;
            using (StreamWriter tw = new StreamWriter(string.Format("{0}\\Info\\Courses_{1:yyyyMMdd}.csv", Application.StartupPath, Utils.ConvertToUKTime(loadDate))))
            {
                for (int n = 0; n < slistCourseInfo.Count; n++)
                {
                    sLine = String.Format("{0},{1},{2},{3},{4},{5},{6}",
                                                ((CourseData)slistCourseInfo.GetByIndex(n)).CourseName,
                                                ((CourseData)slistCourseInfo.GetByIndex(n)).Sport,
                                                ((CourseData)slistCourseInfo.GetByIndex(n)).Country,
                                                ((CourseData)slistCourseInfo.GetByIndex(n)).Flat,
                                                ((CourseData)slistCourseInfo.GetByIndex(n)).NH,
                                                ((CourseData)slistCourseInfo.GetByIndex(n)).AW,
                                                ((CourseData)slistCourseInfo.GetByIndex(n)).MeetingTimeType);

                    // With the pipe separator, each comma in the already formatted line becomes
                    // "|", so the field order and count stay the same.
                    if (GlobalModule.Separator == TBEConstants.SEPARATOR_PIPE)
                        sLine = sLine.Replace(",", "|");

                    tw.WriteLine(sLine);
                }
            }
        }

        /// <summary>
        /// Writes GlobalModule.slistHorseData to Info\Horses_yyyyMMdd.csv in the same way as the
        /// course file, with one line of fourteen fields per horse. It is static and reads only
        /// GlobalModule state.
        /// </summary>
        private static void StoreHorseInfoToCSV(DateTime loadDate)
        {
            if (GlobalModule.slistHorseData == null || GlobalModule.slistHorseData.Count == 0)
                return;

            string sLine;
            using (StreamWriter tw = new StreamWriter(String.Format("{0}\\Info\\Horses_{1:yyyyMMdd}.csv", Application.StartupPath, Utils.ConvertToUKTime(loadDate))))
            {
                for (int n = 0; n < GlobalModule.slistHorseData.Count; n++)
                {
                    // The three tissue prices use F2, so 4.5 is written as 4.50 and 11 as 11.00;
                    // every other field uses its default string form.
                    sLine = String.Format("{0},{1},{2},{3},{4},{5},{6},{7:F2},{8},{9:F2},{10:F2},{11},{12},{13}",
                                                    ((HorseData)GlobalModule.slistHorseData.GetByIndex(n)).ShortName,
                                                    ((HorseData)GlobalModule.slistHorseData.GetByIndex(n)).OldGender,
                                                    ((HorseData)GlobalModule.slistHorseData.GetByIndex(n)).CourseWinner,
                                                    ((HorseData)GlobalModule.slistHorseData.GetByIndex(n)).DistanceWinner,
                                                    ((HorseData)GlobalModule.slistHorseData.GetByIndex(n)).CDWinner,
                                                    ((HorseData)GlobalModule.slistHorseData.GetByIndex(n)).BeatenFav,
                                                    ((HorseData)GlobalModule.slistHorseData.GetByIndex(n)).Gender,
                                                    ((HorseData)GlobalModule.slistHorseData.GetByIndex(n)).SLTissuePrice,
                                                    ((HorseData)GlobalModule.slistHorseData.GetByIndex(n)).LifetimeRuns,
                                                    ((HorseData)GlobalModule.slistHorseData.GetByIndex(n)).RPTissuePrice,
                                                    ((HorseData)GlobalModule.slistHorseData.GetByIndex(n)).ATRTissuePrice,
                                                    ((HorseData)GlobalModule.slistHorseData.GetByIndex(n)).RPFCIndex,
                                                    ((HorseData)GlobalModule.slistHorseData.GetByIndex(n)).SLFCIndex,
                                                    ((HorseData)GlobalModule.slistHorseData.GetByIndex(n)).ORRating);

                    if (GlobalModule.Separator == TBEConstants.SEPARATOR_PIPE)
                        sLine = sLine.Replace(",", "|");

                    tw.WriteLine(sLine);
                }
            }
        }
        /// <summary>
        /// Writes GlobalModule.slistRaceData to Info\Races_yyyyMMdd.csv, with seven fields per
        /// race, and writes no file when the list is null or empty.
        /// </summary>
        private static void StoreRaceInfoToCSV(DateTime loadDate)
        {
            String sLine;

            if (GlobalModule.slistRaceData == null || GlobalModule.slistRaceData.Count == 0)
                return;

            using (StreamWriter tw = new StreamWriter(String.Format("{0}\\Info\\Races_{1:yyyyMMdd}.csv", Application.StartupPath, 
                                                                    Utils.ConvertToUKTime(loadDate))))
            {
                for (int n = 0; n < GlobalModule.slistRaceData.Count; n++)
                {
                    sLine = String.Format("{0},{1},{2},{3},{4},{5},{6}",
                                        ((RaceData)GlobalModule.slistRaceData.GetByIndex(n)).ID,
                                        ((RaceData)GlobalModule.slistRaceData.GetByIndex(n)).Class,
                                        ((RaceData)GlobalModule.slistRaceData.GetByIndex(n)).CourseType,
                                        ((RaceData)GlobalModule.slistRaceData.GetByIndex(n)).Handicap,
                                        ((RaceData)GlobalModule.slistRaceData.GetByIndex(n)).Declared,
                                        ((RaceData)GlobalModule.slistRaceData.GetByIndex(n)).Going,
                                        ((RaceData)GlobalModule.slistRaceData.GetByIndex(n)).MeetingTimeType);

                    if (GlobalModule.Separator == TBEConstants.SEPARATOR_PIPE)
                        sLine = sLine.Replace(",", "|");

                    tw.WriteLine(sLine);
                }
            }
        }

        /// <summary>
        /// Writes one line per race in TodaysBetfairRaces to Info\RaceDescriptors_yyyyMMdd.csv.
        /// Each line holds the UK start date as yyyy-MM-dd, the UK start time as 24-hour HH:mm, the
        /// venue and the race name. Example: a race starting at half past two in the afternoon
        /// writes "&lt;date&gt;,14:30,&lt;venue&gt;,&lt;name&gt;".
        /// </summary>
        private static void StoreRaceDescriptorsToCSV(DateTime loadDate)
        {
            String sLine;

            if (GlobalModule.TodaysBetfairRaces == null || GlobalModule.TodaysBetfairRaces.Count == 0)
                return;

            using (StreamWriter tw = new StreamWriter(String.Format("{0}\\Info\\RaceDescriptors_{1:yyyyMMdd}.csv", Application.StartupPath, 
                                                                    Utils.ConvertToUKTime(loadDate))))
            {
                for (int n = 0; n < GlobalModule.TodaysBetfairRaces.Count; n++)
                {
                    sLine = String.Format("{0},{1},{2},{3}",
                                            GlobalModule.TodaysBetfairRaces[n].UKStartTime.ToString("yyyy-MM-dd"),
                                            GlobalModule.TodaysBetfairRaces[n].UKStartTime.ToString("HH:mm"),
                                            GlobalModule.TodaysBetfairRaces[n].Venue,
                                            GlobalModule.TodaysBetfairRaces[n].Name);


                    if (GlobalModule.Separator == TBEConstants.SEPARATOR_PIPE)
                        sLine = sLine.Replace(",", "|");

                    tw.WriteLine(sLine);
                }
            }
        }

        /// <summary>
        /// Forwards the race index and in-play status to each system's SetInPlay.
        /// </summary>
        private void SetInPlayFlags(int nRace, bool status)
        {
            if (GlobalModule.bettingSystems == null)
                return;

            for (int n = 0; n < GlobalModule.bettingSystems.Length; n++)
                GlobalModule.bettingSystems[n].SetInPlay(nRace, status);
        }

        /// <summary>
        /// Forwards the race index and market status to each system's SetMarketStatus.
        /// </summary>
        private void SetMarketStatus(int nRace, TBEMarketStatus status)
        {
            if (GlobalModule.bettingSystems == null)
                return;

            for (int n = 0; n < GlobalModule.bettingSystems.Length; n++)
                GlobalModule.bettingSystems[n].SetMarketStatus(nRace, status);
        }

    }
}
