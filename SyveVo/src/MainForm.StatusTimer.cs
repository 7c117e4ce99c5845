using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using HtmlAgilityPack;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using HtmlDocument = HtmlAgilityPack.HtmlDocument;

namespace SyveVo
{
    public partial class MainForm : XtraForm
	{
        #region TimerEventFunctions
        /// <summary>
        /// This routine is called once per second. Lots of things happen
        /// </summary>
        private void timOnePerSec_Tick(object sender, EventArgs e)
        {
            // The form may still receive ticks while it is closing, so nothing below touches
            // controls or starts work once Closing is set.
            if (Closing == true)
            {
                return;
            }

            // This only becomes true when no markets are active or unsettled and more than
            // MaxWaitForResults minutes have passed since that was first seen; the shutdown test
            // at the end relies on it.
            bool SettlementTimerExpired = false;

            // update display clock
            labLocalTime.Text = DateTime.Now.ToString("HH:mm:ss");
            // Both clocks come from one DateTime.Now read per label, so they can differ by a tick
            // at a second boundary.
            labUKTime.Text = Utils.ConvertToUKTime(DateTime.Now).ToString("HH:mm:ss");

            // update balance on ui every 10 secs
            TimeSpan updated = DateTime.Now.Subtract(LastAccountUpdate);
            // The tick runs every second, but the balance is only fetched once at least 10 seconds
            // have passed since the last fetch. LastAccountUpdate starts at its default value, so
            // the first tick always fetches.
            if (updated.TotalSeconds >= 10)
            {
                UpdateBalance();
                LastAccountUpdate = DateTime.Now;
            }
            // determine if Message To User is relevant
            if (GlobalModule.MsgToUser != string.Empty)
            {
                // The message banner shows one notice at a time. An unread message wins over a
                // licence notice, which wins over an update notice.
                labMsgToUser.Text = " YOU HAVE A MESSAGE. CLICK HERE TO READ. ";
                labMsgToUser.BackColor = Color.Red;
                labMsgToUser.ForeColor = Color.White;
                labMsgToUser.Visible = true;
            }
            else if (GlobalModule.LicenceViolation >= 2)
            {
                labMsgToUser.Text = " LICENCE VIOLATION DETECTED AND REPORTED. PLEASE PLAY FAIR AND BUY ADDITIONAL LICENCES. ";
                labMsgToUser.BackColor = Color.Red;
                labMsgToUser.ForeColor = Color.White;
                labMsgToUser.Visible = true;
            }
            else if (GlobalModule.UpdateAvailable)
            {
                labMsgToUser.Text = " A NEW VERSION IS AVAILABLE. RESTART TBE TO UPDATE. ";
                labMsgToUser.BackColor = Color.Gold;
                labMsgToUser.ForeColor = Color.Black;
                labMsgToUser.Visible = true;
            }
            // message to user may be from Subs count check. Leave it
            else if (!labMsgToUser.Text.Contains("RESTRICTIONS"))
            {
                // The banner is only hidden when none of the notices apply and its text is not a
                // "RESTRICTIONS" notice set elsewhere. That notice stays visible until other code
                // changes it.
                labMsgToUser.Visible = false;
            }

            if (GlobalModule.bypass == true || GlobalModule.ShowSubscriptionDate == false)
            {
                // With the bypass flag or with ShowSubscriptionDate off, the title leaves out the
                // renewal date.
                this.Text = string.Format("{0} v{1}", GlobalModule.programName, GlobalModule.programVersion);
            }
            else
            {
                // The date shown is one day before expiryDate, so an expiry of the 10th reads as a
                // renewal on the 9th.
                this.Text = string.Format("{0} v{1} - Subscription renews on {2:yyyy-MM-dd}", GlobalModule.programName, GlobalModule.programVersion, GlobalModule.expiryDate.AddDays(-1));
            }

            // This is a non-forced clear, so a message shown through DisplayError stays up for its
            // full ErrorVisibleFor seconds.
            ClearError(false);

            // The counters are shared with request code on other threads. They are read and reset
            // under the same lock so no requests are lost between the read and the reset.
            lock (GlobalModule.RequestCounters)
            {
                // totalSecs only counts seconds that had at least one request, so the average is
                // per busy second, not per elapsed second. Checking for zero also keeps the
                // divisor from being zero on the first idle ticks.
                if (GlobalModule.RequestCounters.requestsPerSec > 0)
                {
                    GlobalModule.RequestCounters.totalSecs++;
                    GlobalModule.RequestCounters.avgRequestsPerSec = GlobalModule.RequestCounters.totalRequests / GlobalModule.RequestCounters.totalSecs;
                }
                slRequests.Caption = string.Format("Req: {0} ({1}) / {2} ({3})", GlobalModule.RequestCounters.requestsPerSec, GlobalModule.RequestCounters.avgRequestsPerSec,
                    GlobalModule.RequestCounters.requestsPerMinute, GlobalModule.RequestCounters.avgRequestsPerMinute);
                // requestsPerSec is reset each tick, so the caption shows the count since the last
                // tick.
                GlobalModule.RequestCounters.requestsPerSec = 0;
                UpdateManualSelectionCounts();
                UpdateTabColours();
            }

            // Each total is the profit already banked in this session plus the current profit or
            // loss on open markets. It is worked out again every second.
            GlobalModule.totalProfit = GlobalModule.sessionProfit + GetCurrentPL();
            GlobalModule.totalLiveProfit = GlobalModule.sessionLiveProfit + GetCurrentLivePL();
            GlobalModule.totalTestProfit = GlobalModule.sessionTestProfit + GetCurrentTestPL();
            // update profit/loss cell
            // prevent test profit from clobbering live P/L
            if (GlobalModule.SeparatePL == true)
            {
                labOverallProfit.Text = GlobalModule.totalLiveProfit.ToString("F2");
                if (GlobalModule.totalLiveProfit < 0)
                {
                    labOverallProfit.ForeColor = Color.Red;
                }
                else
                {
                    labOverallProfit.ForeColor = Color.ForestGreen;
                }
                // now do test profit
                labTestProfit.Text = GlobalModule.totalTestProfit.ToString("F2");
                if (GlobalModule.totalTestProfit < 0)
                {
                    labTestProfit.ForeColor = Color.Red;
                }
                else
                {
                    labTestProfit.ForeColor = Color.ForestGreen;
                }
            }
            else
            {
                labOverallProfit.Text = GlobalModule.totalProfit.ToString("F2");
                if (GlobalModule.totalProfit < 0)
                {
                    labOverallProfit.ForeColor = Color.Red;
                }
                else
                {
                    labOverallProfit.ForeColor = Color.ForestGreen;
                }
            }

            // update performance cells
            labTotalRaces.Text = GlobalModule.totalRaces.ToString();
            labTotalBets.Text = GlobalModule.totalBets.ToString();
            labWinningBets.Text = GlobalModule.winningBets.ToString();
            labLosingBets.Text = GlobalModule.losingBets.ToString();
            // With no bets, the rate shows as 0% and no division is done. For example, 7 winners
            // from 20 bets gives 0.35, which is rounded to 3 places and shows as "35.0%".
            labStrikeRate.Text = GlobalModule.totalBets == 0 ? string.Format("{0:P1}", 0) : Math.Round((double)GlobalModule.winningBets / (double)GlobalModule.totalBets, 3).ToString("P1");

            #region Display Comms status
            // Once the count reaches the threshold, betting is suspended and the error caption is
            // set on every tick until the count falls back.
            if (GlobalModule.CommsProblemCount >= GlobalModule.CommsProblemThreshold)
            {
                // red if comms problems at least once
                slBetfairComms.Appearance.ForeColor = Color.Red;
                slBetfairComms.SuperTip.Items.Clear();
                slBetfairComms.SuperTip.Items.Add("Betfair comms failed");
                slError.Caption = "There are problems communicating with Betfair - betting suspended";
                slError.Visibility = BarItemVisibility.Always;
                // to prevent repeated pauses a flag is set once and then no longer suspend betting
                GlobalModule.BettingSuspended = true;
                Utils.LogDebug(GlobalModule.DebugLog, "===========>Comms errors execeeded threshold. BETTING SUSPENDED");
            }
            else if (GlobalModule.CommsProblemCount > 0)
            {
                // yellow if there have been comms problems
                slBetfairComms.Appearance.ForeColor = Color.Gold;
                slBetfairComms.SuperTip.Items.Clear();
                slBetfairComms.SuperTip.Items.Add("Betfair comms intermittent");
                // Intermittent problems below the threshold lift a suspension without logging it.
                // Only a fully clean count writes the "re-enabled" line.
                GlobalModule.BettingSuspended = false;
            }
            else
            {
                // green if ok
                slBetfairComms.Appearance.ForeColor = Color.ForestGreen;
                slBetfairComms.SuperTip.Items.Clear();
                slBetfairComms.SuperTip.Items.Add("Betfair comms ok");
                // The re-enable line is logged only when moving from suspended to clear, not on
                // every clean tick.
                if (GlobalModule.BettingSuspended == true)
                {
                    Utils.LogDebug(GlobalModule.DebugLog, "===========>Comms restored. BETTING RE-ENABLED");
                }
                GlobalModule.BettingSuspended = false;
                // error message is cleared unless a timed one from DisplayError is still showing
                if (GlobalModule.ErrorDisplayTime == nullDate)
                {
                    ClearError(true);
                }
            }
            #endregion

            // get price count and RSS control timer interval
            int pCount = GetNumberOfMonitoredMarkets();

            #region Just do Sporting Life stuff
            // Negative counts are markers rather than error counts: -2 means SL access is disabled
            // and -1 means a 403 was received. LoadLiveShowsInfoFromSL skips fetching while the
            // count is negative.
            if (GlobalModule.SLCommsProblemCount == -2)
            {
                slSLComms.Caption = "X";
                slSLComms.Appearance.ForeColor = Color.Red;
                slSLComms.ItemAppearance.Normal.Font = new Font("Tahoma", 8.25F);
                slSLComms.SuperTip.Items.Clear();
                slSLComms.SuperTip.Items.Add("Access to SL disabled");
            }
            else if (GlobalModule.SLCommsProblemCount == -1)
            {
                slSLComms.Caption = "X";
                slSLComms.Appearance.ForeColor = Color.Red;
                slSLComms.ItemAppearance.Normal.Font = new Font("Tahoma", 8.25F);
                slSLComms.SuperTip.Items.Clear();
                slSLComms.SuperTip.Items.Add("Access to SL forbidden");
            }
            else if (GlobalModule.useLiveOdds == false || pCount == 0)
            {
                // In the Wingdings font, this character is drawn as a filled dot. The "X" captions
                // switch back to Tahoma so they show as letters.
                slSLComms.Caption = "l";
                slSLComms.Appearance.ForeColor = Color.Gray;
                slSLComms.ItemAppearance.Normal.Font = new Font("Wingdings", 10);
                slSLComms.SuperTip.Items.Clear();
                slSLComms.SuperTip.Items.Add("SL odds comms inactive");
            }
            else
            {
                slSLComms.Caption = "l";
                // The re-initialising state is checked before the error counts, so it hides any
                // red or yellow state while it lasts.
                if (GlobalModule.SLOddsHiatus == true)
                {
                    slSLComms.Appearance.ForeColor = Color.HotPink;
                    slSLComms.ItemAppearance.Normal.Font = new Font("Wingdings", 10);
                    slSLComms.SuperTip.Items.Clear();
                    slSLComms.SuperTip.Items.Add("SL odds comms re-initialising");
                }
                else if (GlobalModule.SLCommsProblemCount >= GlobalModule.SLCommsProblemThreshold)
                {
                    // if there are comms problems display in red
                    slSLComms.Appearance.ForeColor = Color.Red;
                    slSLComms.ItemAppearance.Normal.Font = new Font("Wingdings", 10);
                    slSLComms.SuperTip.Items.Clear();
                    slSLComms.SuperTip.Items.Add("SL odds comms failed");
                }
                else if (GlobalModule.SLCommsProblemCount > 0)
                {
                    // if there have been some comms problems display in yellow
                    slSLComms.Appearance.ForeColor = Color.Gold;
                    slSLComms.ItemAppearance.Normal.Font = new Font("Wingdings", 10);
                    slSLComms.SuperTip.Items.Clear();
                    slSLComms.SuperTip.Items.Add("SL odds comms intermittent");
                }
                else
                {
                    slSLComms.Appearance.ForeColor = Color.ForestGreen;
                    slSLComms.ItemAppearance.Normal.Font = new Font("Wingdings", 10);
                    slSLComms.SuperTip.Items.Clear();
                    slSLComms.SuperTip.Items.Add("SL odds comms ok");
                }
            }
            // Results service status is grey whenever no markets are monitored, whatever its error
            // count is.
            if (pCount == 0)
            {
                slRSSComms.Appearance.ForeColor = Color.Gray;
                slRSSComms.SuperTip.Items.Clear();
                slRSSComms.SuperTip.Items.Add("Results Service comms inactive");
            }
            else if (GlobalModule.RSSCommsProblemCount >= GlobalModule.RSSCommsProblemThreshold)
            {
                // if there are comms problems display in red
                slRSSComms.Appearance.ForeColor = Color.Red;
                slRSSComms.SuperTip.Items.Clear();
                slRSSComms.SuperTip.Items.Add("Results Service comms failed");
            }
            else if (GlobalModule.RSSCommsProblemCount > 0)
            {
                // if there have been some comms problems display in yellow
                slRSSComms.Appearance.ForeColor = Color.Gold;
                slRSSComms.SuperTip.Items.Clear();
                slRSSComms.SuperTip.Items.Add("Results Service comms intermittent");
            }
            else
            {
                slRSSComms.Appearance.ForeColor = Color.ForestGreen;
                slRSSComms.SuperTip.Items.Clear();
                slRSSComms.SuperTip.Items.Add("Results Service comms ok");
            }
            #endregion

            // set current date depending on the UK time setting
            DateTime current;
            // The shutdown time is compared against this value, so ShutdownAppTime is read as UK
            // time when UseUKTime is on and as local time when it is off.
            if (GlobalModule.UseUKTime)
            {
                current = Utils.ConvertToUKTime(DateTime.Now);
            }
            else
            {
                current = DateTime.Now;
            }

            // once no markets are active, note when the last market was settled
            // V2.8.2.12 need to make sure there are no unsettled markets
            if (GetNumberOfActiveMarkets() == 0 && GetNumberOfUnsettledMarkets(true) == 0)
            {
                // nullDate marks that "all settled" has not yet been seen. Races and runners are
                // dumped once, on the first tick where every market is settled.
                if (GlobalModule.LastMarketSettled <= nullDate)
                {
                    GlobalModule.LastMarketSettled = DateTime.Now;
                    // V2.4
                    // As the last market has been settled we can now dump results for races
                    Utils.DumpRaces(true);
                    Utils.DumpRunners(true);
                }
                else
                {
                    // This measures the wait from the moment the last market was seen as settled,
                    // against MaxWaitForResults.
                    if (DateTime.Now.Subtract(GlobalModule.LastMarketSettled).Minutes > GlobalModule.MaxWaitForResults)
                    {
                        SettlementTimerExpired = true;
                    }
                }
            }

            // V2.5
            // HANDLE SHUTTING DOWN AT SPECIFIC TIMES
            // we are only really interested in shutting down if all markets are closed
            // don't want to kill ourselves while there are outstanding bets
            // V2.5.2.0
            if ((GlobalModule.ShutdownApp == 1) &&
                (SettlementTimerExpired == true) ||
                ((GlobalModule.ShutdownApp == 2) &&
                (current > GlobalModule.ShutdownAppTime) &&
                (GetNumberOfUnsettledMarkets(true) == 0)))
            {
                if (GlobalModule.LogErrors)
                {
                    Utils.LogDebug(GlobalModule.DebugLog, "Shutting down - specific time reached and outstanding bets settled");
                }
                // mark that the form is being closed automatically
                bAutoClose = true;

                // cease activities so we can close cleanly
                timBookieOddsReset.Enabled = false;
                timGetPrices.Enabled = false;
                timGetPricesInPlay.Enabled = false;
                timLiveOddsReset.Enabled = false;
                timLoadMarkets.Enabled = false;
                timLoadRaces.Enabled = false;
                timMarketStatus.Enabled = false;
                timOnePerMin.Enabled = false;
                timOnePerSec.Enabled = false;
                timSnapshot.Enabled = false;
                timTicker.Enabled = false;

                // now close nicely as if we were called
                Close();
            }
        }
        #endregion

        /// <summary>
        /// remove any error message but only after a specific time has expired
        /// </summary>
        private void ClearError(bool forcedClear)
        {
            // A forced clear removes the message now. Otherwise the message is only removed after
            // ErrorVisibleFor seconds have passed since DisplayError. Both paths put the duration
            // back to the 5-second default.
            if (forcedClear)
            {
                slError.Caption = string.Empty;
                GlobalModule.ErrorDisplayTime = nullDate;
                GlobalModule.ErrorVisibleFor = 5;
            }
            else if (GlobalModule.ErrorDisplayTime != nullDate)
            {
                TimeSpan span = DateTime.Now.Subtract(GlobalModule.ErrorDisplayTime);
                if (span.TotalSeconds > (double)GlobalModule.ErrorVisibleFor)
                {
                    slError.Caption = string.Empty;
                    GlobalModule.ErrorDisplayTime = nullDate;
                    GlobalModule.ErrorVisibleFor = 5;
                }
            }
        }
        /// <summary>
        /// save error message and start timed display
        /// </summary>
        private void DisplayError(string msg, int duration)
        {
            // The message stays up for "duration" seconds, which is checked by the once-per-second
            // ClearError(false). The actual time is therefore up to about one second longer.
            slError.Caption = msg;
            GlobalModule.ErrorDisplayTime = DateTime.Now;
            GlobalModule.ErrorVisibleFor = duration;
        }

        /// <summary>
        /// log into Betfair
        /// </summary>
        private void Login()
        {
            string error = string.Empty;
            try
            {
                string sessionToken = GlobalModule.TheAPI.Login(GlobalModule.userName, GlobalModule.userPassword, GlobalModule.betfairServer, out error);
                // A reported error leaves the session token empty and sets NoSession, which hands
                // retries over to CheckNoSession.
                if (!string.IsNullOrEmpty(error))
                {
                    DisplayError(string.Format("Unable to login ({0})", error), 10);
                    if (GlobalModule.LogErrors)
                    {
                        Utils.LogDebug(GlobalModule.DebugLog, string.Format("Unable to log in to Betfair"));
                    }
                    GlobalModule.sessionToken = string.Empty;
                    GlobalModule.NoSession = true;
                }
                else
                {
                    GlobalModule.sessionToken = sessionToken;
                }
            }
            catch (Exception exception)
            {
                // V2.5
                string msg = string.Format("{0}\n{1}", exception.Message, exception.InnerException == null ? "" : exception.InnerException.Message);
                Utils.LogDebug(GlobalModule.DebugLog, msg);

                if (GlobalModule.LogErrors)
                {
                    Utils.LogDebug(GlobalModule.DebugLog, "Unable to log in to Betfair");
                }
                // An exception, as opposed to a reported error, is treated as the service being
                // unreachable. The user is told and the form is closed.
                MessageBox.Show(string.Format("Unable to contact Betfair - Betfair may be down.\n\nTerminating program\n\n{0}", exception.Message), GlobalModule.programName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                this.Close();
            }
        }

        /// <summary>
        /// Re-login after a lost session. Each attempt waits at least NoSessionThreshold seconds
        /// after the previous failure. After two failed attempts, the next check ends the process.
        /// </summary>
        public void CheckNoSession()
        {
            // Fix - v2.5
            // trap a NoSession error
            if (GlobalModule.NoSession == true)
            {
                TimeSpan ts = DateTime.Now.Subtract(GlobalModule.NoSessionAttemptTime);
                if (ts.TotalSeconds >= GlobalModule.NoSessionThreshold)
                {
                    // try to log back in only twice
                    if (GlobalModule.NoSessionAttempt < 2)
                    {
                        // V2.5.2.1
                        // if there is a session problem all bets will have been suspended
                        // as we are now restoring comms we can enable betting again
                        if (GlobalModule.LogErrors)
                        {
                            Utils.LogDebug(GlobalModule.DebugLog, "No Session error detected. Attempting to log back in!");
                        }
                        // With no stored credentials, Login is skipped. The empty token then
                        // counts as a failed attempt.
                        if (GlobalModule.userName != string.Empty && GlobalModule.userPassword != string.Empty)
                        {
                            Login();
                        }
                        // Success is judged only by a non-empty token. The attempt count, the
                        // attempt time and the comms error count are all reset, so the status goes
                        // back to green on the next tick.
                        if (GlobalModule.sessionToken != string.Empty)
                        {
                            Utils.LogDebug(GlobalModule.DebugLog, "Attempt to log back in was successful.");
                            GlobalModule.NoSession = false;
                            // V2.6 reset this
                            GlobalModule.NoSessionAttempt = 0;
                            GlobalModule.NoSessionAttemptTime = nullDate;
                            GlobalModule.CommsProblemCount = 0;
                            // The new token has to be given to the API object before the account
                            // details are requested with it.
                            GlobalModule.TheAPI.SetSessionID(GlobalModule.sessionToken);
                            Utils.GetAccountDetails();
                            if (GlobalModule.AccountDetails == null)
                            {
                                MessageBox.Show("Unable to retrieve account details from Betfair.\n\nPlease contact Support", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                // Without account details there is no balance to work from, so the
                                // process ends at once rather than closing the form.
                                Environment.Exit(0);
                            }
                            else
                            {
                                UpdateBalance();
                            }
                        }
                        else
                        {
                            // A failed attempt is recorded with its time, so the next try waits
                            // another full threshold period.
                            GlobalModule.NoSessionAttempt++;
                            GlobalModule.NoSessionAttemptTime = DateTime.Now;
                        }
                    }
                    else
                    {
                        MessageBox.Show("Unable to log into Betfair.\n\nTwo attempts to log in to Betfair have failed.\nThe application will now terminate.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        // terminate app
                        Environment.Exit(0);
                    }
                }
            }
        }

        private void LoadLiveShowsInfoFromSL()
        {
            // Nothing is fetched while the SL count holds a negative marker, for example after a
            // 403.
            if (GlobalModule.SLCommsProblemCount >= 0)
            {
                string data = GetSLMeetings();
                GetSLMeetingDetails(data);
                // The loaded flag and the URL matching only happen when at least one SL race was
                // parsed.
                if (GlobalModule.TodaysSLRaces != null && GlobalModule.TodaysSLRaces.Count > 0)
                {
                    UpdateRacesWithSLUrls();
                    GlobalModule.LiveShowsSLDataLoaded = true;
                }
            }
        }

        // in TBE raceids DO NOT have leading zeros
        // in SL raceids DO have leading zeros
        private string GetSLMeetings()
        {
            // this should find a URL like (no leading zeros on the time)
            // https://www.sportinglife.com/racing/racecards/2021-01-07/3-10-catterick-bridge-14th/racecard/608734/heros-rock-handicap-chase
            string data = string.Empty;
            try
            {
                HttpWebRequest request = (HttpWebRequest)System.Net.WebRequest.Create(GlobalModule.SLTodaysRunners);
                request.Method = "GET";
                // The timeout is 20 seconds longer than the value used for Betfair calls.
                request.Timeout = GlobalModule.BFTimeout + 20000;
                request.Proxy = System.Net.WebRequest.DefaultWebProxy;
                //V2.3 - credentials for proxy required before you get proper results for request.GetResponse
                if (GlobalModule.NoProxyCredentials == false)
                {
                    request.Credentials = CredentialCache.DefaultCredentials;
                    request.Proxy.Credentials = CredentialCache.DefaultCredentials;
                }

                using (StreamReader reader = new StreamReader(request.GetResponse().GetResponseStream(), Encoding.UTF8))
                {
                    data = reader.ReadToEnd();
                    // The text is passed through UpdateHexEncodedChars here and again below for
                    // non-empty data.
                    data = UpdateHexEncodedChars(data);
                    reader.Close();
                }

                if (data.Trim() == string.Empty)
                {
                    Utils.LogDebug(GlobalModule.DebugLog, "GetSLMeetings returned no data!");
                    GlobalModule.SLStatus = "Unknown";
                }
                else
                {
                    data = UpdateHexEncodedChars(data);
                    GlobalModule.SLStatus = "OK";
                }
            }
            catch (WebException webEx)
            {
                // Only an HTTP 403 sets the -1 marker, which stops later fetches. Other failures
                // leave the count as it is and only change the status text.
                if (webEx.Response != null && ((HttpWebResponse)webEx.Response).StatusCode == HttpStatusCode.Forbidden)
                {
                    GlobalModule.SLCommsProblemCount = -1;
                    GlobalModule.SLStatus = "Forbidden";
                    Utils.LogDebug(GlobalModule.DebugLog, "Access to Sporting Life has been forbidden");
                    Utils.LogError(string.Format("GetSLMeetings returned an error - {0}", webEx.Message));
                }
                else
                {
                    Utils.LogError(string.Format("GetSLMeetings returned an error - {0}", webEx.Message));
                    GlobalModule.SLStatus = "Unknown";
                }
                webEx.Response?.Close();
            }
            catch (Exception ex)
            {
                Utils.LogError(string.Format("GetSLMeetings returned an error - {0}", ex.Message));
                GlobalModule.SLStatus = "Unknown";
            }

            // On any failure this returns an empty string, and GetSLMeetingDetails then finds no
            // nodes.
            return data;
        }

        private void GetSLMeetingDetails(string rawHTML)
        {
            string slurl = string.Empty;
            string slLiveShowUrl = string.Empty;
            string strCourse = string.Empty;
            string strSLDate = DateTime.Now.ToString("yyyy-MM-dd");
            string strSLTime = string.Empty;
            string strSLRaceId = string.Empty;
            string[] parts;

            if (GlobalModule.TodaysSLRaces == null)
            {
                GlobalModule.TodaysSLRaces = new List<SLRace>();
            }
            // The list is emptied before parsing, so if the page has no matching links, the result
            // is an empty list rather than the previous day's races.
            GlobalModule.TodaysSLRaces.Clear();

            HtmlDocument doc = new HtmlDocument();
            doc.LoadHtml(rawHTML);
            // Only anchors inside table cells whose href contains "/racing/racecard" are used.
            HtmlNodeCollection meetingNodes = doc.DocumentNode.SelectNodes("//td/a[contains(@href, '/racing/racecard')]");
            if (meetingNodes == null)
            {
                return;
            }
            List<string> urls = new List<string>();
            foreach (var meetingNode in meetingNodes)
            {
                // V2.5 SL has changed navigation links
                //https://www.sportinglife.com/racing/racecards/2020-10-07/core-meetings/15-15-huntingdon-7th/live-show
                // we need a straight navigate url like 
                //    https://www.sportinglife.com/racing/meetings/2020-10-07/core-meetings/15-15-huntingdon-7th/events
                //    <a href="/racing/meetings/2020-10-14/core-meetings/15-50-catterick-17th">11:50</a></td>
                //    <a href="/racing/meetings/2020-10-14/non-core-meetings/12-51-llanelli-14th">12:51</a></td>
                // we are matching on href="/racing/racecards/2020-10 i.e. logical URL /racing/racecards/2020-10-14/15-50-catterick-17th/racecard/607169/verman/form
                slurl = meetingNode.Attributes["href"].Value;
                // V2.5 replace this market type detail with (used to be)
                slurl = slurl.Replace("/results/", "/racecards/");
                // The href starts with "/", so parts[0] is empty, parts[3] is the date and
                // parts[4] is the course segment. For "/racing/racecards/2021-01-07/3-10-x/..."
                // the date is "2021-01-07".
                parts = slurl.Split('/');
                // V2.5 - now we have two segments after date 
                if (parts.Length > 3)
                {
                    strSLDate = parts[3];
                }
                if (parts.Length > 4)
                {
                    strCourse = Utils.GetShortName(MIVEFEN.Utils.Utils.NormaliseCourseName(parts[4]));
                }

                // the start of the href link is invariant. put it back together.                
                slurl = parts[0];
                for (int n = 1; n < parts.Length; n++)
                {
                    slurl = string.Format("{0}/{1}", slurl, parts[n]);
                }

                // V2.5 need to replace the URL with one for Live show
                slLiveShowUrl = (ConfigurationManager.AppSettings["SLSiteURL"] ?? "https://www.sportinglife.com") + slurl.Replace("/racecard/", "/live-show/");

                // only store raceid and specific detail pages from the events page
                if (!urls.Contains(slurl))
                {
                    // keep track of what we have to avoid processing duplicates
                    urls.Add(slurl);
                    // The race time is the link text up to the first space.
                    strSLTime = meetingNode.InnerText.Split(' ')[0];
                    // V2.3 - we need to remove any hyphens from the SL id (e.g. 'TUGAHILL-PK' on 2019-01-14 races  )
                    // that don't appear in the Betfair Id (e.g. TUGAHILLPK) !!
                    strSLRaceId = string.Format("{0}{1}", strSLTime, strCourse);
                    // Hyphens are removed so the ID is in the same form as the race IDs it is
                    // matched against.
                    strSLRaceId = strSLRaceId.Replace("-", "");
                    SLRace found = new SyveVo.SLRace();
                    found.SLRaceID = strSLRaceId;
                    found.SLRaceURL = (ConfigurationManager.AppSettings["SLSiteURL"] ?? "https://www.sportinglife.com") + slurl;
                    found.SLLiveShowsURL = slLiveShowUrl;
                    GlobalModule.TodaysSLRaces.Add(found);
                }
            }

            // sort what we have just loaded so that we can do a quick lookup later
            // e.g. when branding prices or inside RSS
            GlobalModule.TodaysSLRaces.Sort(delegate (SLRace r1, SLRace r2)
            {
                return r1.SLRaceID.CompareTo(r2.SLRaceID);
            });
            // write the loaded races to the console to help with debugging
            for (int n = 0; n < GlobalModule.TodaysSLRaces.Count; n++)
            {
                Console.WriteLine(string.Format("{0} - {1}", GlobalModule.TodaysSLRaces[n].SLRaceID, GlobalModule.TodaysSLRaces[n].SLRaceURL));
            }
        }

        /// <summary>
        /// V2.3.3.1
        /// Load race URLs from results page if weird things happen to live show page. Best to contain in this file.
        /// Leaving in the same format
        /// https://www.sportinglife.com/racing/meetings/2020-12-01/core-meetings/16-15-stratford-2nd/results  (see ul - races = class attribute
        /// Most confusing thing is - when live comms fails LS replaces date with time
        /// When it does html looks like as follows ul id = meeting-list / ul class = races - we are interested in the li / a node
        ///            <a href="/racing/meetings/2020-12-01/core-meetings/16-15-stratford-2nd">16:15</a>
        /// The html below is fine, just a different structure!
        /// </summary>
        /// <param name="rawHTML"></param>
        private void GetSLMeetingDetailsFromResultsPage(string rawHTML)
        {
            string slurl = string.Empty;
            string slLiveShowUrl = string.Empty;
            string strCourse = string.Empty;
            string strSLDate = DateTime.Now.ToString("yyyy-MM-dd");
            string strSLTime = string.Empty;
            string strSLRaceId = string.Empty;

            HtmlDocument doc = new HtmlDocument();
            doc.LoadHtml(rawHTML);
            // we want li/a/@href and li/a/span/.Innertext for each race
            HtmlNodeCollection meetingNodes = doc.DocumentNode.SelectNodes("//ul[@class='hr-meeting-races-container']");
            if (meetingNodes == null)
            {
                return;
            }
            foreach (var meetingNode in meetingNodes)
            {
                HtmlNodeCollection urlNodes = meetingNode.SelectNodes("li");
                if (urlNodes != null)
                {
                    foreach (var urlNode in urlNodes)
                    {
                        slurl = string.Empty;
                        slLiveShowUrl = string.Empty;
                        // extract URLs and time
                        HtmlNode link = urlNode.SelectSingleNode("a");
                        if (link != null)
                        {
                            // The href starts with "/", so parts[0] is empty and the loop starts
                            // at 1. Segment 2 is replaced with "racecards". After segment 4,
                            // "/racecard" or "/live-show" is added. Other segments are copied
                            // unchanged.
                            string[] parts = link.Attributes["href"].Value.Split('/');
                            for (int n = 1; n < parts.Length; n++)
                            {
                                // add /racecards like in the links for a live show page, 
                                // override /results placeholder for live shows page
                                switch (n)
                                {
                                    case 2:
                                        slurl = string.Format("{0}/racecards", slurl);
                                        slLiveShowUrl = string.Format("{0}/racecards", slLiveShowUrl);
                                        break;
                                    case 3:
                                        strSLDate = parts[3];
                                        slurl = string.Format("{0}/{1}", slurl, parts[n]);
                                        slLiveShowUrl = string.Format("{0}/{1}", slLiveShowUrl, parts[n]);
                                        break;
                                    case 4:
                                        strCourse = parts[4];
                                        slurl = string.Format("{0}/{1}/racecard", slurl, parts[n]);
                                        slLiveShowUrl = string.Format("{0}/{1}/live-show", slLiveShowUrl, parts[n]);
                                        break;
                                    default:
                                        slurl = string.Format("{0}/{1}", slurl, parts[n]);
                                        slLiveShowUrl = string.Format("{0}/{1}", slLiveShowUrl, parts[n]);
                                        break;
                                }
                            }
                        }
                        // If there is no time span, strSLTime keeps the value from the previous
                        // race.
                        HtmlNode timenode = urlNode.SelectSingleNode("a/span[@class='hr-meeting-race-time']");
                        if (timenode != null)
                        {
                            strSLTime = timenode.InnerText;
                        }

                        // know we have race, time, day but needed for raceid match
                        // urls for hurdle/chase and flat races != the stupid abbreviations that betfair uses (and conclusively fudges)
                        // so have to treat differently
                        // and apply the REQUIRED \LIMITED SET BETFAIR OVERRIDES
                        string BFCourse = Utils.GetShortName(strCourse);
                        BFCourse = MIVEFEN.Utils.Utils.NormaliseCourseName(BFCourse).ToUpper();
                        strSLRaceId = string.Format("{0}{1}", strSLTime, BFCourse);
                        strSLRaceId = strSLRaceId.Replace("-", "");

                        SLRace found = new SyveVo.SLRace();
                        found.SLRaceID = strSLRaceId;
                        found.SLRaceURL = (ConfigurationManager.AppSettings["SLSiteURL"] ?? "https://www.sportinglife.com") + slurl;
                        found.SLLiveShowsURL = (ConfigurationManager.AppSettings["SLSiteURL"] ?? "https://www.sportinglife.com") + slLiveShowUrl;
                        GlobalModule.TodaysSLRaces.Add(found);
                    }
                }
            }
        }

        private void UpdateRacesWithSLUrls()
        {
            if (GlobalModule.TodaysSLRaces != null && GlobalModule.TodaysSLRaces.Count > 0
                && GlobalModule.TodaysBetfairRaces != null && GlobalModule.TodaysBetfairRaces.Count > 0)
            {
                for (int n = 0; n < GlobalModule.TodaysBetfairRaces.Count; n++)
                {
                    // A Betfair race with no SL match keeps its existing URLs.
                    int SLIndex = GetSLRaceIndex(GlobalModule.TodaysBetfairRaces[n].SLRaceID);
                    if (SLIndex >= 0)
                    {
                        GlobalModule.TodaysBetfairRaces[n].SLRaceURL = GlobalModule.TodaysSLRaces[SLIndex].SLRaceURL;
                        GlobalModule.TodaysBetfairRaces[n].SLLiveShowsURL = GlobalModule.TodaysSLRaces[SLIndex].SLLiveShowsURL;
                    }
                }
            }
        }

        /// <summary>
        /// find index in array of SL races using SL race ID
        /// </summary>
        /// <param name="SLRaceID"></param>
        /// <returns></returns>
        private int GetSLRaceIndex(string SLRaceID)
        {
            // This returns the first index whose ID is equal, or -1 when there is no match or no
            // list.
            int found = -1;

            if (GlobalModule.TodaysSLRaces == null || GlobalModule.TodaysSLRaces.Count == 0)
            {
                return found;
            }

            for (int n = 0; found == -1 && n < GlobalModule.TodaysSLRaces.Count; n++)
            {
                if (GlobalModule.TodaysSLRaces[n].SLRaceID == SLRaceID)
                {
                    found = n;
                }
            }

            return found;
        }

        #region Utilities
        /// <summary>
        /// A race counts as in play only when it is suspended and also has an in-play delay above
        /// zero. A suspended race with no delay does not count.
        /// </summary>
        bool IsInPlay(int nRace)
        {
            // V7.0.4.77
            // is in play if suspended but in play delay won't be 
            return GlobalModule.TodaysBetfairRaces[nRace].MarketStatus == PelmeLin.TBEMarketStatus.Suspended && GlobalModule.TodaysBetfairRaces[nRace].InPlayDelay > 0;
        }
        #endregion
    }
}
