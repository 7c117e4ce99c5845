namespace SyveVo
{
    #region Using

    using System;
    using System.IO;
    using System.Net;
    using System.Xml;
    using System.Configuration;
    using System.Xml.Serialization;
    using System.Data;
    using System.Text;
    using System.Web;
    using System.Linq;
    using System.Drawing;
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.Text.RegularExpressions;
    using System.Collections.Generic;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System.Security.Cryptography.X509Certificates;

    using BetfairNGHorses;
    using SyveVo.Betfair.VendorService;
    using PelmeLin;
    using MIVEFEN.Data;
    using TBE.PluginsInterface;
    using BitFactory.Logging;
    using System.Runtime.InteropServices;
    using MarketSportTypes = SyveVo.Sports;
    using TradeType = SyveVo.BettingSystem.BetTypes;
    #endregion

    /// <summary>
    /// All members are static; apart from the pending-log buffer and its lock below, the in-memory
    /// state these methods touch is held in GlobalModule or passed in, so two callers working on
    /// the same race index or bet reference see each other's changes immediately.
    /// </summary>
    public class Utils
    {
        #region Structures

        /// <summary>
        /// Managed copy of the Windows SYSTEMTIME layout that is passed by reference to
        /// SetLocalTime; the eight 16-bit fields are marshalled by position, so their order and
        /// short type must not change or the clock would be set from the wrong fields.
        /// </summary>
        private struct SYSTEMTIME
        {
            public short year;
            public short month;
            public short dayOfWeek;
            public short day;
            public short hour;
            public short minute;
            public short second;
            public short milliseconds;
        }

        #endregion

        #region Extern

        /// <summary>
        /// Windows API that sets the machine clock from a local-time SYSTEMTIME; it returns false
        /// when the call fails, for example when the process lacks the right to change the system
        /// time.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern bool SetLocalTime(ref SYSTEMTIME time);

        #endregion

        #region Globals

        // Hold the log messages before being output to disk
        private static List<string> GlobalLog = new List<string>();
        /// <summary>
        /// Lock taken in FlushGlobalLog around removal of the head entry and the re-read of the
        /// count; the head entry itself is read and written out before the lock is taken.
        /// </summary>
        static object logObject = new object();

        #endregion

        #region Methods

        /// <summary>
        /// Returns the race's commission as a fraction with the account discount applied. For a
        /// market whose Commission is 5 and a discount of 10, the rate is 5 * ((100 - 10) / 100) /
        /// 100 = 0.045. nRace must be a valid index into TodaysBetfairRaces, and
        /// GlobalModule.discount should already hold the value GetAccountDetails copied from the
        /// account.
        /// </summary>
        public static double GetCommissionRate(int nRace)
        {
            double comrate;
            double disrate;

            disrate = GlobalModule.discount;

            // A Commission of exactly 2 takes the branch that ignores the discount, the same case
            // in which GetDiscount reports a discount of 0.
            if (GlobalModule.TodaysBetfairRaces[nRace].Commission == 2)
            {
                comrate = GlobalModule.TodaysBetfairRaces[nRace].Commission / 100;
            }
            else
            {
                comrate = GlobalModule.TodaysBetfairRaces[nRace].Commission * ((100 - disrate) / 100) / 100;
            }

            return comrate;
        }

        /// <summary>
        /// Returns the discount that applies to this race: the account discount from GlobalModule,
        /// or 0 for markets whose Commission is 2, matching the branch GetCommissionRate takes so
        /// the two values can be stored side by side consistently.
        /// </summary>
        public static double GetDiscount(int nRace)
        {
            double disrate = GlobalModule.discount;

            if (GlobalModule.TodaysBetfairRaces[nRace].Commission == 2)
            {
                disrate = 0;
            }

            return disrate;
        }

        /// <summary>
        /// Grosses up a stake so that the intended amount remains after commission. A stake below
        /// 0.01 is treated as unset and replaced by dAdjStake first. With bAdjust true and a rate
        /// of 0.05, a stake of 10 becomes 10 / 0.95 = 10.526..., rounded half away from zero to
        /// 10.53; with bAdjust false the stake, possibly replaced, is returned without rounding.
        /// </summary>
        public static double AdjustForCommission(int nRace, double dStake, double dAdjStake, bool bAdjust)
        {
            if (dStake < 0.01)
            {
                dStake = dAdjStake;
            }

            if (bAdjust)
            {
                double comrate = GetCommissionRate(nRace);
                dStake = Math.Round((dStake / (1 - comrate)), 2, MidpointRounding.AwayFromZero);
            }

            return dStake;
        }

        /// <summary>
        /// Runs the subscription lookup through CheckAuthentication and turns the status it leaves
        /// in GlobalModule.AuthenticatedUserStatus into user feedback. The return value is true
        /// when login must stop, so callers treat true as failure. On each failing branch the
        /// stored user name and password are blanked so a later step cannot log in with them.
        /// </summary>
        public static bool AuthenticateUser(string TBEAccount, string email)
        {
            bool error = false;

            // The account name is trimmed so stray spaces from the login form do not produce a
            // not-found status; the email is passed on unchanged.
            CheckAuthentication(TBEAccount.Trim(), email);

            switch (GlobalModule.AuthenticatedUserStatus)
            {
                case 1:
                    #region Subscription OK

                    // Account found and valid subscription so good to go!
                    break;

                    #endregion

                // Statuses -2, 0 and 99 fall through with no message and no error flag, so the
                // caller carries on exactly as for status 1.
                case -2:
                case 0:
                case 99:
                    break;

                // -1 is also the value CheckAuthentication leaves when no account record could be
                // obtained from either server or a lookup threw, so such a failure lands here and
                // shows the subscription message rather than the communications one.
                case -1:
                    #region No Valid Subscription

                    // Account was found but no valid subscription
                    MessageBox.Show(String.Format("Login attempted with TBE account - {0}\n\nYou do not appear to have a valid subscription to {1}.\n\nPlease contact Support.", TBEAccount, GlobalModule.programName), String.Format("{0} Subscription", GlobalModule.programName), MessageBoxButtons.OK, MessageBoxIcon.Error);

                    GlobalModule.userName = String.Empty;
                    GlobalModule.userPassword = String.Empty;

                    error = true;

                    break;

                    #endregion

                // Only exactly -100 reaches this branch; other values of -100 or lower, apart from
                // -500, go to the default branch and show the database message instead.
                case -100:
                    #region Account Not Found

                    GlobalModule.userName = String.Empty;
                    GlobalModule.userPassword = String.Empty;

                    error = true;

                    MessageBox.Show(String.Format("Login attempted with TBE account - {0}\n\nAccount not recognised.\nPlease check your account name.\n\nIf you do not already have an account name, please take out a subscription from the website. Trial subscriptions are available for new users.", TBEAccount), "Login Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;

                    #endregion

                // -500 is what CheckAuthentication sets when the user declines a reduced tab
                // count, and that prompt has already been shown, so only the credentials are
                // cleared here with no second dialog.
                case -500:
                    #region Terminated

                    GlobalModule.userName = String.Empty;
                    GlobalModule.userPassword = String.Empty;
                    error = true;

                    break;

                    #endregion

                // Any other status, including -99 written by OldCheckAuthentication when its
                // service call fails, is reported as the authentication database being
                // unreachable.
                default:
                    #region Communications error

                    GlobalModule.userName = String.Empty;
                    GlobalModule.userPassword = String.Empty;

                    error = true;

                    MessageBox.Show("Unable to login.\r\nCannot access authentication database.\n\nPlease try again later.", "Login Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    break;

                    #endregion
            }

            return error;
        }

        /// <summary>
        /// Same true-means-failure contract as AuthenticateUser, but no lookup is made: it only
        /// interprets whatever AuthenticatedUserStatus already holds, so it depends on an earlier
        /// CheckAuthentication or other writer having set a current value. Unlike AuthenticateUser,
        /// status 0 is a failure here with its own message, and -2 is shown as a communications
        /// error instead of being let through.
        /// </summary>
        public static bool AuthenticateUserDirect(string TBEAccount, string email)
        {
            bool error = false;

            switch (GlobalModule.AuthenticatedUserStatus)
            {
                case 0:
                    #region Suspended

                    // User suspended
                    MessageBox.Show(String.Format("Login attempted with TBE account - {0}\n\nThere appears to be a problem with your subscription to {1}.\n\nPlease contact Support.", TBEAccount, GlobalModule.programName), String.Format("{0} Subscription", GlobalModule.programName), MessageBoxButtons.OK, MessageBoxIcon.Error);

                    GlobalModule.userName = String.Empty;
                    GlobalModule.userPassword = String.Empty;

                    error = true;

                    break;

                    #endregion

                case -1:
                    #region No Valid Subscription

                    // Account was found but no valid subscription
                    MessageBox.Show(String.Format("Login attempted with TBE account - {0}\n\nYou do not appear to have a valid subscription to {1}.\n\nPlease contact Support.", TBEAccount, GlobalModule.programName), String.Format("{0} Subscription", GlobalModule.programName), MessageBoxButtons.OK, MessageBoxIcon.Error);

                    GlobalModule.userName = String.Empty;
                    GlobalModule.userPassword = String.Empty;

                    error = true;

                    break;

                    #endregion

                case -2:
                    #region Communications Error

                    GlobalModule.userName = String.Empty;
                    GlobalModule.userPassword = String.Empty;

                    error = true;

                    MessageBox.Show("Unable to login.\r\nCannot access authentication database.\n\nPlease try again later.", "Login Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;

                    #endregion

                case 1:
                    #region OK

                    // Good to go
                    break;

                    #endregion

                // Codes not listed above, such as -100 or -500, are all reported here as a
                // database access problem, whereas AuthenticateUser treats those two separately.
                default:
                    #region Unknown Status Error

                    GlobalModule.userName = String.Empty;
                    GlobalModule.userPassword = String.Empty;

                    error = true;

                    MessageBox.Show("Unable to login.\r\nCannot access authentication database.\n\nPlease try again later.", "Login Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;

                    #endregion
            }

            return error;
        }

        /// <summary>
        /// Alternative lookup through the TBEAdministrationNG web service. It writes the returned
        /// status straight into AuthenticatedUserStatus and fills the user, expiry date, tab count,
        /// pulse flag, activation code and public IP only when the status is 1. Unlike
        /// CheckAuthentication it does not reset those globals first, so on any other status they
        /// keep their earlier values. Any exception, including a timeout, sets status -99.
        /// </summary>
        private static void OldCheckAuthentication(string userName, string email)
        {
            try
            {
                // See if we can find the login
                using (TBEAdministrationNG.TBEAdmin tbeAdmin = new SyveVo.TBEAdministrationNG.TBEAdmin())
                {
                    // The timeout is in milliseconds, so the service call is abandoned after 30
                    // seconds and ends up in the catch below.
                    tbeAdmin.Timeout = 30000;
                    SyveVo.TBEAdministrationNG.UserDetails userDetails = tbeAdmin.AuthenticateUser4(userName, email);

                    GlobalModule.AuthenticatedUserStatus = userDetails.authenticationStatus;
                    Utils.LogDebug(GlobalModule.DebugLog, String.Format("CheckAuthentication returned status: {0}\r\nSupplied username: {1}", userDetails.authenticationStatus, userDetails.userName));

                    if (userDetails.authenticationStatus == 1)
                    {
                        GlobalModule.AuthenticatedUser = userDetails.userName;
                        GlobalModule.expiryDate = userDetails.expiryDate;
                        GlobalModule.NumSystems = userDetails.numTabs;

                        // The public IP comes from an external lookup; when GetIPAddress returns
                        // null, IPAddress keeps whatever value it had before because this path
                        // never clears it.
                        IPInfo ipInfo = Utils.GetIPAddress();
                        if (ipInfo != null)
                        {
                            GlobalModule.IPAddress = ipInfo.ip;
                        }
                        GlobalModule.DisablePulse = userDetails.disablePulse;
                        GlobalModule.ActivationCode = userDetails.activationCode;
                    }
                }
            }
            catch (Exception exc)
            {
                Utils.LogDebug(GlobalModule.DebugLog, String.Format("TBEAdministrationNG returned an error:\r\n{0}", exc.Message));
                GlobalModule.AuthenticatedUserStatus = -99;
            }
        }

        /// <summary>
        /// Queries the primary subscription server and, when it returns nothing or a status of -100
        /// or lower, the backup server; both names come from app settings with built-in defaults.
        /// The globals are reset first so a failure leaves status -1, an empty user, a 1900 expiry,
        /// an empty IP and activation code and pulse 1 instead of values from an earlier check. A
        /// record with status above -100 fills the account globals and the tab count.
        /// </summary>
        public static void CheckAuthentication(string userName, string email)
        {
            TBEDBAccountDetails accountDetails = null;
            // -1 is the outcome when no account record is obtained at all, which AuthenticateUser
            // reports as having no valid subscription.
            GlobalModule.AuthenticatedUserStatus = -1;
            GlobalModule.AuthenticatedUser = String.Empty;
            GlobalModule.expiryDate = Convert.ToDateTime("1900-01-01 00:00:00");
            GlobalModule.IPAddress = String.Empty;
            GlobalModule.ActivationCode = String.Empty;
            GlobalModule.DisablePulse = 1;   // active

            try
            {
                // Check main website first
                accountDetails = TBEDBAccountDetails.GetAccountDetails(ConfigurationManager.AppSettings["SubscriptionServer"] ?? "www.accounts-primary.example", userName, false);

                // Should we check again?
                if (accountDetails == null || accountDetails.Status <= -100)
                {
                    // The backup is only consulted when the primary returned null or a status of
                    // -100 or lower; an exception from the primary jumps straight to the catch, so
                    // the backup is never tried in that case.
                    accountDetails = TBEDBAccountDetails.GetAccountDetails(ConfigurationManager.AppSettings["SubscriptionBackupServer"] ?? "accounts-backup.example", userName, false);
                }
            }
            catch (Exception exc)
            {
                // The inner exception's message is appended on a second line so both levels of the
                // failure reach the error file.
                string errMsg = exc.Message;
                if (exc.InnerException != null)
                {
                    errMsg = String.Format("{0}\n{1}", errMsg, exc.InnerException.Message);
                }
                WriteAuthenticationError(errMsg);
                accountDetails = null;
            }

            if (accountDetails != null)
            {
                // The status is copied even when it is -100 or lower so that AuthenticateUser can
                // show its not-found or terminated handling, but account details are only taken
                // from records above -100.
                GlobalModule.AuthenticatedUserStatus = accountDetails.Status;

                if (accountDetails.Status > -100)
                {
                    GlobalModule.AuthenticatedUser = userName;
                    GlobalModule.expiryDate = accountDetails.Expiry;
                    GlobalModule.DisablePulse = accountDetails.Pulse;
                    GlobalModule.ActivationCode = accountDetails.Code;

                    IPInfo ipInfo = Utils.GetIPAddress();
                    if (ipInfo != null)
                    {
                        GlobalModule.IPAddress = ipInfo.ip;
                    }

                    // A tab count below the current NumSystems means the allowance shrank while
                    // the program was running. The user either accepts the lower count or the
                    // status becomes -500, which AuthenticateUser treats as a silent failure;
                    // equal or higher counts are taken without asking, so an increase applies
                    // immediately.
                    if (accountDetails.Tabs < GlobalModule.NumSystems)
                    {
                        // Number of allowed tabs dropped whilst bot is running.
                        DialogResult result = MessageBox.Show("WARNING!" +
                                                                "\n\nThe number of allowed betting tabs has decreased." +
                                                                "\n\n\nIf you are expecting this, click on Yes to continue." +
                                                                "\n\nIf you are NOT expecting this, click on No to exit, then contact Support." +
                                                                "\n\n\nContinue?", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Error);
                        if (result == DialogResult.Yes)
                        {
                            GlobalModule.NumSystems = accountDetails.Tabs;
                        }
                        else
                        {
                            GlobalModule.AuthenticatedUserStatus = -500;
                        }
                    }
                    else
                    {
                        GlobalModule.NumSystems = accountDetails.Tabs;
                    }
                }
            }
        }

        /// <summary>
        /// Fetches only the pulse flag for the account, defaulting to 1 when no usable record is
        /// found or a lookup throws. It makes up to three calls: the primary server with the last
        /// argument false, the primary again with it true, then the mirror server with it true;
        /// each later call runs only when the one before returned null or a status of -100 or
        /// lower. Unlike CheckAuthentication it writes no globals.
        /// </summary>
        public static int GeAccountPulseValue(string userName, string email)
        {
            int pulse = 1;   // Active
            TBEDBAccountDetails accountDetails = null;

            try
            {
                // Check main website first
                accountDetails = TBEDBAccountDetails.GetAccountDetails(ConfigurationManager.AppSettings["SubscriptionServer"] ?? "www.accounts-primary.example", userName, false);

                // Should we check again?
                if (accountDetails == null || accountDetails.Status <= -100)
                {
                    accountDetails = TBEDBAccountDetails.GetAccountDetails(ConfigurationManager.AppSettings["SubscriptionServer"] ?? "www.accounts-primary.example", userName, true);
                }
                // Should we try our backup site?
                if (accountDetails == null || accountDetails.Status <= -100)
                {
                    accountDetails = TBEDBAccountDetails.GetAccountDetails(ConfigurationManager.AppSettings["SubscriptionMirrorServer"] ?? "www.accounts-mirror.example", userName, true);
                }
            }
            catch (Exception exc)
            {
                string errMsg = exc.Message;
                if (exc.InnerException != null)
                {
                    errMsg = String.Format("{0}\n{1}", errMsg, exc.InnerException.Message);
                }
                WriteAuthenticationError(errMsg);
                accountDetails = null;
            }

            if (accountDetails != null)
            {
                if (accountDetails.Status > -100)
                {
                    pulse = accountDetails.Pulse;
                }
            }

            return pulse;
        }

        /// <summary>
        /// Appends a time-stamped entry, a yyyyMMdd HH:mm:ss line followed by the message, to
        /// auth_error.txt. The path is relative, so the file lands in the process's current
        /// directory, which is not necessarily the startup folder. Any I/O failure is swallowed so
        /// a logging problem cannot turn an authentication failure into an unhandled exception.
        /// </summary>
        private static void WriteAuthenticationError(string errorMsg)
        {
            try
            {
                string theError = string.Format("{0:yyyyMMdd HH:mm:ss}\n{1}\n", DateTime.Now, errorMsg);
                if (!string.IsNullOrEmpty(theError))
                { 
                    System.IO.File.AppendAllText("auth_error.txt", theError );
                }
            }
            catch
            {
                // Ignore
            }
        }

        /// <summary>
        /// Reads NumSystems from the XML config named after the program in the startup folder. It
        /// returns -1 when the file does not exist, 2 when the file exists but cannot be
        /// deserialised, and otherwise the stored value. The stream is closed in finally so a parse
        /// failure does not leave the file held open.
        /// </summary>
        public static int GetNumberOfSystemsFromConfigFile()
        {
            int numSystems = -1;

            string filePath = String.Format("{0}/{1}.cfg", Application.StartupPath, GlobalModule.programName);

            SyveVoConfig betEngine = new SyveVoConfig();
            System.Xml.Serialization.XmlSerializer deserializer = new System.Xml.Serialization.XmlSerializer(typeof(SyveVoConfig));

            if (File.Exists(filePath))
            {
                FileStream fileStream = new FileStream(filePath, FileMode.Open);
                try
                {
                    betEngine = (SyveVoConfig) deserializer.Deserialize(fileStream);
                    numSystems = betEngine.NumSystems;
                }
                catch (Exception exc)
                {
                    LogDebug(GlobalModule.DebugLog, exc.Message);
                    numSystems = 2;
                }
                finally
                {
                    if (fileStream != null)
                    {
                        fileStream.Close();
                    }
                }
            }

            return numSystems;
        }

        /// <summary>
        /// True for null, empty or whitespace-only text, so "  " counts as blank; the two checks
        /// together behave like string.IsNullOrWhiteSpace.
        /// </summary>
        public static bool IsBlank(string input)
        {
            if (String.IsNullOrEmpty(input))
            {
                return true;
            }

            if (input.Trim() == String.Empty)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Treats either of the two GlobalModule sentinel dates as no value; any other date,
        /// including DateTime.MinValue unless it equals one of the sentinels, counts as set.
        /// </summary>
        public static bool IsBlank(DateTime input)
        {
            if (input == GlobalModule.nullDate)
            {
                return true;
            }

            if (input == GlobalModule.nullDate2)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Turns a possibly null global into text for the OleDb parameters below, so a missing
        /// account, user, version, MAC or IP is written as an empty string rather than passed as
        /// null.
        /// </summary>
        private static string ParamText(object value)
        {
            return value == null ? String.Empty : value.ToString();
        }

        /// <summary>
        /// Inserts a session row for this login into the remote activity table unless bypass is
        /// set, and stores the UTC login time in GlobalModule.sessionLoginTime. That time,
        /// formatted to whole seconds, together with account, user and MAC address, is the key
        /// RecordPulse and RecordLogout use to find the row later, so this must run first and those
        /// globals must not change in between. Database failures are logged, not thrown.
        /// </summary>
        public static void RecordLogin()
        {
            if (!GlobalModule.bypass)
            {
                string connection = "Provider=SQLOLEDB;Data Source=203.0.113.10;Initial Catalog=BetEngine";
                // The database user name and password are decrypted from stored global values at
                // call time with programPublisher as the pass phrase; this happens before the try
                // block, so an exception from Decrypt reaches the caller instead of being logged.
                connection = String.Format("{0};User ID={1}", connection, Utils.Decrypt(GlobalModule.secureTag1, GlobalModule.programPublisher));

                connection = String.Format("{0};Password={1}", connection, Utils.Decrypt(GlobalModule.secureTag2, GlobalModule.programPublisher));
                System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection(connection);

                using (System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand())
                {
                    try
                    {
                        conn.Open();

                        // Only the formatted string goes to the database, so the sub-second part
                        // is dropped; the later UPDATE statements format the same stored value
                        // with the same pattern so their WHERE clause compares equal text.
                        GlobalModule.sessionLoginTime = System.DateTime.Now.ToUniversalTime();

                        string loginTime = GlobalModule.sessionLoginTime.ToString("yyyy-MM-dd HH:mm:ss");

                        // OleDb binds ? placeholders strictly by position and ignores the @names
                        // given to AddWithValue, so the parameter calls below must stay in the
                        // same order as the placeholders.
                        cmd.CommandText = "INSERT INTO be_session_activity VALUES (?, ?, ?, NULL, NULL, ?, ?, ?, ?)";
                        cmd.Parameters.Clear();
                        cmd.Parameters.AddWithValue("@acctName", ParamText(GlobalModule.TBEAccount));
                        cmd.Parameters.AddWithValue("@userName", ParamText(GlobalModule.userName));
                        cmd.Parameters.AddWithValue("@loginTime", loginTime);
                        cmd.Parameters.AddWithValue("@version", ParamText(GlobalModule.programVersion));
                        cmd.Parameters.AddWithValue("@tabs", GlobalModule.NumSystems);
                        cmd.Parameters.AddWithValue("@macAddress", ParamText(GlobalModule.MACAddress));
                        cmd.Parameters.AddWithValue("@ipAddress", ParamText(GlobalModule.IPAddress));
                        cmd.CommandType = CommandType.Text;
                        cmd.Connection = conn;

                        cmd.ExecuteNonQuery();
                    }
                    catch (Exception exc)
                    {
                        LogError(String.Format("Unable to record login. Error: {0}", exc.Message));
                    }
                    finally
                    {
                        // The connection is closed even after a failed Open or insert; the command
                        // is disposed separately by the using block.
                        conn.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Stamps the logout time on the row RecordLogin created, matching it by account, user,
        /// login time and MAC address. If any of those globals changed since login, or the login
        /// insert failed, no row matches and the update silently affects nothing. Skipped when
        /// bypass is set; errors are logged.
        /// </summary>
        public static void RecordLogout()
        {
            if (!GlobalModule.bypass)
            {
                string connection = "Provider=SQLOLEDB;Data Source=203.0.113.10;Initial Catalog=BetEngine";
                connection = String.Format("{0};User ID={1}", connection, Utils.Decrypt(GlobalModule.secureTag1, GlobalModule.programPublisher));

                connection = String.Format("{0};Password={1}", connection, Utils.Decrypt(GlobalModule.secureTag2, GlobalModule.programPublisher));
                System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection(connection);

                using (System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand())
                {
                    try
                    {
                        conn.Open();

                        GlobalModule.sessionLogoutTime = System.DateTime.Now.ToUniversalTime();

                        // Re-formatting sessionLoginTime with the exact pattern RecordLogin used
                        // is what lets the WHERE clause find the row; a different pattern would
                        // match nothing.
                        string loginTime = GlobalModule.sessionLoginTime.ToString("yyyy-MM-dd HH:mm:ss");
                        string logoutTime = GlobalModule.sessionLogoutTime.ToString("yyyy-MM-dd HH:mm:ss");

                        cmd.CommandText = "UPDATE be_session_activity SET be_logout_time_utc=? WHERE be_acct_name=? AND be_user_name=? AND be_login_time_utc=? AND be_mac_address=?";
                        cmd.Parameters.Clear();
                        // Parameter order follows the ? order in the statement: the logout time
                        // first, then the four key values.
                        cmd.Parameters.AddWithValue("@logoutTime", logoutTime);
                        cmd.Parameters.AddWithValue("@acctName", ParamText(GlobalModule.TBEAccount));
                        cmd.Parameters.AddWithValue("@userName", ParamText(GlobalModule.userName));
                        cmd.Parameters.AddWithValue("@loginTime", loginTime);
                        cmd.Parameters.AddWithValue("@macAddress", ParamText(GlobalModule.MACAddress));
                        cmd.CommandType = CommandType.Text;
                        cmd.Connection = conn;

                        cmd.ExecuteNonQuery();
                    }
                    catch (Exception exc)
                    {
                        LogError(String.Format("Unable to record logout. Error: {0}", exc.Message));
                    }
                    finally
                    {
                        conn.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Refreshes the pulse time on this session's row, then sums the tab counts of all sessions
        /// on the same account that pulsed within the last 90 seconds and have not logged out. If
        /// that total exceeds NumSystems, LicenceViolation is incremented; otherwise it is reset to
        /// 0, so the counter measures consecutive over-limit pulses. Any failure, including an
        /// unreachable database, is only logged and leaves the counter as it was.
        /// </summary>
        public static void RecordPulse()
        {
            if (!GlobalModule.bypass)
            {
                string connection = "Provider=SQLOLEDB;Data Source=203.0.113.10;Initial Catalog=BetEngine";
                connection = String.Format("{0};User ID={1}", connection, Utils.Decrypt(GlobalModule.secureTag1, GlobalModule.programPublisher));

                connection = String.Format("{0};Password={1}", connection, Utils.Decrypt(GlobalModule.secureTag2, GlobalModule.programPublisher));
                System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection(connection);

                using (System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand())
                {
                    try
                    {
                        conn.Open();

                        DateTime pulseTime = System.DateTime.Now.ToUniversalTime();

                        string timestamp = pulseTime.ToString("yyyy-MM-dd HH:mm:ss");
                        string loginTime = GlobalModule.sessionLoginTime.ToString("yyyy-MM-dd HH:mm:ss");

                        cmd.CommandText = "UPDATE be_session_activity SET be_pulse_time_utc=? WHERE be_acct_name=? AND be_user_name=? AND be_login_time_utc=? AND be_mac_address=?";
                        cmd.Parameters.Clear();
                        cmd.Parameters.AddWithValue("@pulseTime", timestamp);
                        cmd.Parameters.AddWithValue("@acctName", ParamText(GlobalModule.TBEAccount));
                        cmd.Parameters.AddWithValue("@userName", ParamText(GlobalModule.userName));
                        cmd.Parameters.AddWithValue("@loginTime", loginTime);
                        cmd.Parameters.AddWithValue("@macAddress", ParamText(GlobalModule.MACAddress));
                        cmd.CommandType = CommandType.Text;
                        cmd.Connection = conn;

                        cmd.ExecuteNonQuery();

                        // Now calculate how many concurrent logins are active
                        pulseTime = System.DateTime.Now.ToUniversalTime();
                        // AddMinutes(-1.5) puts the cutoff 90 seconds back; a session whose last
                        // pulse is older than that is treated as gone. A check at 12:00:00 UTC
                        // uses the cutoff 11:58:30.
                        DateTime fortyFiveSecsAgo = pulseTime.AddMinutes(-1.5);
                        string fortyFiveSecsAgoStr = fortyFiveSecsAgo.ToString("yyyy-MM-dd HH:mm:ss");
                        cmd.CommandText = "SELECT SUM(be_tabs) FROM be_session_activity WHERE be_acct_name = ? AND be_pulse_time_utc >= ? AND be_logout_time_utc IS NULL";
                        cmd.Parameters.Clear();
                        cmd.Parameters.AddWithValue("@acctName", ParamText(GlobalModule.TBEAccount));
                        cmd.Parameters.AddWithValue("@pulseTime", fortyFiveSecsAgoStr);

                        // The sum includes this session's own tabs, since its pulse was just
                        // written. For example, NumSystems 2 plus another live session of 2 tabs
                        // on the same account gives 4, which exceeds 2 and raises the counter.
                        int concurrent = (int)cmd.ExecuteScalar();
                        if (concurrent > GlobalModule.NumSystems)
                        {
                            GlobalModule.LicenceViolation = GlobalModule.LicenceViolation + 1;
                        }
                        else
                        {
                            GlobalModule.LicenceViolation = 0;
                        }
                    }
                    catch (Exception exc)
                    {
                        LogError(String.Format("Unable to record pulse. Error: {0}", exc.Message));
                    }
                    finally
                    {
                        conn.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Converts to UK civil time through the Windows zone id for Great Britain, which follows
        /// summer time. TimeZoneInfo.ConvertTime treats a Local or Unspecified input as machine
        /// local time and a Utc input as UTC. If the zone cannot be found, or the conversion
        /// throws, the input is returned unchanged.
        /// </summary>
        public static DateTime ConvertToUKTime(DateTime theTime)
        {
            DateTime UKTime;

            try
            {
                TimeZoneInfo timeZoneInfo = TimeZoneInfo.FindSystemTimeZoneById("GMT Standard Time");
                UKTime = TimeZoneInfo.ConvertTime(theTime, timeZoneInfo);
            }
            catch
            {
                UKTime = theTime;
            }

            return UKTime;
        }

        /// <summary>
        /// Parses the text with the current culture and converts it; unparseable or null text
        /// returns the current local time, which is not converted to UK time.
        /// </summary>
        public static DateTime ConvertToUKTime(string sTime)
        {
            try
            {
                DateTime dateTime = Convert.ToDateTime(sTime);
                return ConvertToUKTime(dateTime);
            }
            catch
            {
                return DateTime.Now;
            }
        }

        /// <summary>
        /// True when at least one entry is a usable exchange price between 1.01 and 1000 inclusive;
        /// the loop stops at the first such entry. Null or empty arrays, and arrays holding only
        /// zeros or out-of-range values, give false.
        /// </summary>
        public static bool CheckOddsExist(double[] oddsArray)
        {
            bool oddsExist = false;

            if (oddsArray == null)
            {
                return oddsExist;
            }

            for (int loop = 0; (!oddsExist && loop < oddsArray.Length); loop++)
            {
                if (oddsArray[loop] >= 1.01 && oddsArray[loop] <= 1000.0)
                {
                    oddsExist = true;
                }
            }

            return oddsExist;
        }

        /// <summary>
        /// Joins the values with a pipe, so [1, 2.5, 3] gives "1|2.5|3"; numbers use the current
        /// culture's default format, and a null or empty list gives an empty string.
        /// </summary>
        public static string DumpQualifyingSequence(List<double> qualifyingRaces)
        {
            string tempString = string.Empty;

            if (qualifyingRaces == null || qualifyingRaces.Count == 0)
            {
                return tempString;
            }

            for (int loop = 0; loop < qualifyingRaces.Count; loop++)
            {
                if (loop == 0)
                {
                    tempString = string.Format("{0}", qualifyingRaces[loop]);
                }
                else
                {
                    tempString += String.Format("|{0}", qualifyingRaces[loop]);
                }
            }

            return tempString;
        }

        /// <summary>
        /// Writes a race file for each of the first NumSystems betting systems whose criteria
        /// include horses with Horses.SelectionType 0 or greyhounds with Dogs.SelectionType 0.
        /// Sport is a bit mask, so a system with both sport bits set qualifies when either sport's
        /// selection type is 0. bettingSystems must hold at least NumSystems entries.
        /// </summary>
        public static void DumpAllSystems()
        {
            for (int idx = 0; idx < GlobalModule.NumSystems; idx++)
            {
                if (((GlobalModule.bettingSystems[idx].Criteria.Sport & (int)MarketSportTypes.Horses) == (int)MarketSportTypes.Horses && GlobalModule.bettingSystems[idx].Criteria.Horses.SelectionType == 0) ||
                        (((GlobalModule.bettingSystems[idx].Criteria.Sport & (int)MarketSportTypes.Greyhounds) == (int)MarketSportTypes.Greyhounds && GlobalModule.bettingSystems[idx].Criteria.Dogs.SelectionType == 0)))
                {
                    Utils.DumpSystemRaces(GlobalModule.bettingSystems[idx].Criteria.Title, GlobalModule.bettingSystems[idx].Races);
                }
            }
        }
        /// <summary>
        /// Renders entries as "key =&gt; value" lines joined by newlines, in the dictionary's
        /// enumeration order; a null or empty dictionary gives an empty string.
        /// </summary>
        public static string DumpDictionary(Dictionary<string, string> dict)
        {
            string tempString = string.Empty;

            if (dict == null || dict.Count == 0)
            {
                return tempString;
            }

            foreach (KeyValuePair<string, string> entry in dict)
            {
                tempString += tempString == String.Empty ? String.Format("{0} => {1}", entry.Key, entry.Value) :
                                                               String.Format("\n{0} => {1}", entry.Key, entry.Value);
            }

            return tempString;
        }

        /// <summary>
        /// Overwrites the day's race dump in the Logs folder under the startup path. With sorted
        /// true it walks slistTodaysRaces in key order and dumps the race index held as each value,
        /// skipping negative indexes; otherwise it dumps TodaysBetfairRaces in list order. Any
        /// exception, including a missing Logs folder, is logged and whatever was written so far
        /// stays in the file.
        /// </summary>
        public static void DumpRaces(bool sorted)
        {
            if (GlobalModule.TodaysBetfairRaces != null)
            {
                try
                {
                    // StreamWriter without the append flag truncates the file, so each call
                    // replaces the previous dump for the same program name and date.
                    using (StreamWriter sw = new StreamWriter(string.Format("{0}/Logs/{1}_Races_{2}.txt", Application.StartupPath, GlobalModule.programName, GlobalModule.todaysDate)))
                    {
                        if (sorted)
                        {
                            for (int loop = 0; loop < GlobalModule.slistTodaysRaces.Count; loop++)
                            {
                                int nRace = (int)GlobalModule.slistTodaysRaces.GetByIndex(loop);

                                if (nRace >= 0)
                                {
                                    sw.WriteLine(String.Format("Index: {0}", loop));
                                    DumpRaceDetails(sw, nRace);
                                }
                            }
                        }
                        else
                        {
                            for (int loop = 0; loop < GlobalModule.TodaysBetfairRaces.Count; loop++)
                            {
                                DumpRaceDetails(sw, loop);
                            }
                        }
                    }
                }
                catch (Exception exc)
                {
                    LogException("Failed to dump races into race file", exc);
                }
            }
        }

        /// <summary>
        /// Overwrites the day's runner dump with every runner of every race, in the same sorted or
        /// unsorted order as DumpRaces. The sorted form writes a race heading and "No runners
        /// loaded" for races without runners; the unsorted form writes no heading and only a blank
        /// line for them. Errors are logged and not rethrown.
        /// </summary>
        public static void DumpRunners(bool sorted)
        {
            if (GlobalModule.TodaysBetfairRaces != null)
            {
                try
                {
                    using (StreamWriter sw = new StreamWriter(string.Format("{0}/Logs/{1}_Runners_{2}.txt", Application.StartupPath, GlobalModule.programName, GlobalModule.todaysDate)))
                    {
                        if (sorted)
                        {
                            for (int loop = 0; loop < GlobalModule.slistTodaysRaces.Count; loop++)
                            {
                                int nRace = (int)GlobalModule.slistTodaysRaces.GetByIndex(loop);

                                if (nRace >= 0)
                                {
                                    sw.WriteLine(string.Format("Race: {0}", GlobalModule.TodaysBetfairRaces[nRace].Description));

                                    if (GlobalModule.TodaysBetfairRaces[nRace].Runners == null || GlobalModule.TodaysBetfairRaces[nRace].Runners.Length == 0)
                                    {
                                        sw.WriteLine("No runners loaded");
                                    }
                                    else
                                    {
                                        for (int idx = 0; idx < GlobalModule.TodaysBetfairRaces[nRace].Runners.Length; idx++)
                                        {
                                            DumpRaceRunnerDetails(sw, nRace, idx);
                                        }
                                    }
                                }
                                // The divider is written for negative indexes too, so skipped
                                // entries in the sorted list still leave a separator line in the
                                // file.
                                sw.WriteLine(string.Format("----------------------------------"));
                            }
                        }
                        else
                        {
                            for (int loop = 0; loop < GlobalModule.TodaysBetfairRaces.Count; loop++)
                            {
                                if (GlobalModule.TodaysBetfairRaces[loop].Runners == null || GlobalModule.TodaysBetfairRaces[loop].Runners.Length == 0)
                                {
                                    sw.WriteLine();
                                }
                                else
                                {
                                    for (int idx = 0; idx < GlobalModule.TodaysBetfairRaces[loop].Runners.Length; idx++)
                                    {
                                        DumpRaceRunnerDetails(sw, loop, idx);
                                    }
                                }
                                sw.WriteLine(string.Format("----------------------------------"));
                            }
                        }
                    }
                }
                catch (Exception exc)
                {
                    LogException("Failed to dump runners to runners file", exc);
                }
            }
        }

        /// <summary>
        /// Writes one race's state as labelled lines, ending with the snapshot prices and the
        /// results feed text. Bet list counts show 0 when a list is null. nRace must be a valid
        /// index with a non-null entry; otherwise the exception ends the whole dump in the caller's
        /// catch.
        /// </summary>
        private static void DumpRaceDetails(StreamWriter sw, int nRace)
        {
            sw.WriteLine(String.Format("Race No.: {0}", nRace));
            sw.WriteLine(GlobalModule.TodaysBetfairRaces[nRace].Description);
            sw.WriteLine(string.Format("-->Venue: {0}", GlobalModule.TodaysBetfairRaces[nRace].VenueCode));
            sw.WriteLine(string.Format("-->Sport: {0}", GlobalModule.TodaysBetfairRaces[nRace].Sport));
            sw.WriteLine(string.Format("-->Country: {0}", GlobalModule.TodaysBetfairRaces[nRace].Country));
            sw.WriteLine(string.Format("-->Original SortName: {0}", GlobalModule.TodaysBetfairRaces[nRace].OrigSortName));
            sw.WriteLine(string.Format("-->Original UTCStart Time: {0:yyyy-MM-dd HH:mm}", GlobalModule.TodaysBetfairRaces[nRace].OrigUTCStartTime));
            sw.WriteLine(string.Format("-->SortName: {0}", GlobalModule.TodaysBetfairRaces[nRace].SortName));
            sw.WriteLine(string.Format("-->Start Time: {0:yyyy-MM-dd HH:mm}", GlobalModule.TodaysBetfairRaces[nRace].StartTime));
            sw.WriteLine(string.Format("-->UK Start Time: {0:yyyy-MM-dd HH:mm}", GlobalModule.TodaysBetfairRaces[nRace].UKStartTime));
            sw.WriteLine(string.Format("-->UTC Start Time: {0:yyyy-MM-dd HH:mm}", GlobalModule.TodaysBetfairRaces[nRace].UTCStartTime));
            sw.WriteLine(string.Format("-->Betfair Menu Path: {0}", GlobalModule.TodaysBetfairRaces[nRace].MenuPath));
            sw.WriteLine(string.Format("-->Race Type: {0}", GlobalModule.TodaysBetfairRaces[nRace].RaceType));
            sw.WriteLine(string.Format("-->Race Distance: {0}", GlobalModule.TodaysBetfairRaces[nRace].RaceDistance));
            sw.WriteLine(string.Format("-->Race Number: {0}", GlobalModule.TodaysBetfairRaces[nRace].RaceNumber));
            sw.WriteLine(string.Format("-->Course1: {0}", GlobalModule.TodaysBetfairRaces[nRace].Course1));
            sw.WriteLine(string.Format("-->Course2: {0}", GlobalModule.TodaysBetfairRaces[nRace].Course2));
            sw.WriteLine(string.Format("-->Course3: {0}", GlobalModule.TodaysBetfairRaces[nRace].Course3));
            sw.WriteLine(string.Format("-->Course4: {0}", GlobalModule.TodaysBetfairRaces[nRace].Course4));
            sw.WriteLine(string.Format("-->Market ID: {0}", GlobalModule.TodaysBetfairRaces[nRace].MarketID));
            sw.WriteLine(string.Format("-->Market Type: {0}", GlobalModule.TodaysBetfairRaces[nRace].MarketType));
            sw.WriteLine(string.Format("-->Market Base Rate: {0:F2}", GlobalModule.TodaysBetfairRaces[nRace].Commission));
            sw.WriteLine(string.Format("-->Associated Race No.: {0}", GlobalModule.TodaysBetfairRaces[nRace].AssocRaceNo));
            sw.WriteLine(string.Format("-->Associated Market ID: {0}", GlobalModule.TodaysBetfairRaces[nRace].AssocMarketID));
            sw.WriteLine(string.Format("-->SL Race ID: {0}", GlobalModule.TodaysBetfairRaces[nRace].SLRaceID));
            sw.WriteLine(string.Format("-->Live Odds URL: {0}", GlobalModule.TodaysBetfairRaces[nRace].SLLiveShowsURL));
            sw.WriteLine(string.Format("-->Oddschecker Race ID: {0}", GlobalModule.TodaysBetfairRaces[nRace].OCRaceID));
            sw.WriteLine(string.Format("-->Oddschecker URL: {0}", GlobalModule.TodaysBetfairRaces[nRace].OCURL));
            sw.WriteLine(string.Format("-->RSS URL: {0}", GlobalModule.TodaysBetfairRaces[nRace].ResultsURL));
            sw.WriteLine(string.Format("-->Load Runners Attempts: {0}", GlobalModule.TodaysBetfairRaces[nRace].LoadRunnersAttempts));
            sw.WriteLine(string.Format("-->Market Status: {0}", GlobalModule.TodaysBetfairRaces[nRace].MarketStatus));
            sw.WriteLine(string.Format("-->Load Status: {0}", GlobalModule.TodaysBetfairRaces[nRace].LoadMarket));
            sw.WriteLine(string.Format("-->Bet Update Status: {0}", GlobalModule.TodaysBetfairRaces[nRace].BetUpdateStatus));
            sw.WriteLine(string.Format("-->Checked Results Status: {0}", GlobalModule.TodaysBetfairRaces[nRace].CheckedResults));
            sw.WriteLine(string.Format("-->Corrected Winner Status: {0}", GlobalModule.TodaysBetfairRaces[nRace].CorrectedWinnerDetected));
            sw.WriteLine(string.Format("-->Got Settled Market: {0}", GlobalModule.TodaysBetfairRaces[nRace].GotSettledMarket));
            sw.WriteLine(string.Format("-->Got Settled Market Time: {0}", GlobalModule.TodaysBetfairRaces[nRace].GotSettledMarketTime));
            sw.WriteLine(string.Format("-->Got RSS Result: {0}", GlobalModule.TodaysBetfairRaces[nRace].GotRSSResult));
            sw.WriteLine(string.Format("-->Got RSS Result Time: {0}", GlobalModule.TodaysBetfairRaces[nRace].GotRSSResultTime));
            sw.WriteLine(string.Format("-->Forced Close: {0}", GlobalModule.TodaysBetfairRaces[nRace].ForcedClose));
            sw.WriteLine(string.Format("-->Forced Close Time: {0}", GlobalModule.TodaysBetfairRaces[nRace].ForcedCloseTime));
            sw.WriteLine(string.Format("-->BSP Market: {0}", GlobalModule.TodaysBetfairRaces[nRace].BSPMarket));
            sw.WriteLine(string.Format("-->Goes In Play: {0}", GlobalModule.TodaysBetfairRaces[nRace].GoesInPlay));
            sw.WriteLine(string.Format("-->Has Been In Play: {0}", GlobalModule.TodaysBetfairRaces[nRace].HasBeenInPlay));
            sw.WriteLine(string.Format("-->No. of Winners: {0}", GlobalModule.TodaysBetfairRaces[nRace].NumberOfWinners));
            sw.WriteLine(string.Format("-->No. of Matched Bets: {0}", GlobalModule.TodaysBetfairRaces[nRace].MatchedBets == null ? 0 : GlobalModule.TodaysBetfairRaces[nRace].MatchedBets.Count));
            sw.WriteLine(string.Format("-->No. of Unmatched Bets: {0}", GlobalModule.TodaysBetfairRaces[nRace].UnmatchedBets == null ? 0 : GlobalModule.TodaysBetfairRaces[nRace].UnmatchedBets.Count));
            sw.WriteLine(string.Format("-->No. of Lapsed Bets: {0}", GlobalModule.TodaysBetfairRaces[nRace].LapsedBets == null ? 0 : GlobalModule.TodaysBetfairRaces[nRace].LapsedBets.Count));
            sw.WriteLine(string.Format("-->No. of Void Bets: {0}", GlobalModule.TodaysBetfairRaces[nRace].VoidBets == null ? 0 : GlobalModule.TodaysBetfairRaces[nRace].VoidBets.Count));
            sw.WriteLine(string.Format("-->No. of Runners: {0}", GlobalModule.TodaysBetfairRaces[nRace].NumberOfRunners));
            sw.WriteLine(string.Format("-->No. of Non-Runners: {0}", GlobalModule.TodaysBetfairRaces[nRace].NumberOfNonRunners));
            sw.WriteLine(string.Format("-->Reduction Factor: {0:F2}", GlobalModule.TodaysBetfairRaces[nRace].CurrentRF));
            sw.WriteLine(string.Format("-->Time market went InPlay: {0}", GlobalModule.TodaysBetfairRaces[nRace].TimeWentInPlay));
            sw.WriteLine(string.Format("-->Time market suspended: {0}", GlobalModule.TodaysBetfairRaces[nRace].TimeSuspended));
            sw.WriteLine(string.Format("-->Time market closed: {0}", GlobalModule.TodaysBetfairRaces[nRace].TimeClosed));
            sw.WriteLine(string.Format("-->Time initial result recorded: {0}", GlobalModule.TodaysBetfairRaces[nRace].TimeInferredWinnerRecorded));
            sw.WriteLine(string.Format("-->Time final result recorded: {0}", GlobalModule.TodaysBetfairRaces[nRace].TimeFinalWinnerRecorded));
            sw.WriteLine(string.Format("-->All Done: {0}", GlobalModule.TodaysBetfairRaces[nRace].AllDone));
            sw.WriteLine(string.Format("-->All Done time: {0}", GlobalModule.TodaysBetfairRaces[nRace].AllDoneTime));
            // Winner lists go through OutputStringList, which puts each entry on a new line, so
            // winners appear on the lines after their label; a null list would throw here.
            sw.WriteLine(String.Format("-->Inferred Winner: {0}", OutputStringList(GlobalModule.TodaysBetfairRaces[nRace].InferredWinner)));
            sw.WriteLine(String.Format("-->RSS Winner: {0}", OutputStringList(GlobalModule.TodaysBetfairRaces[nRace].RSSWinner)));
            sw.WriteLine(String.Format("-->Winner: {0}", GlobalModule.TodaysBetfairRaces[nRace].Winner));
            sw.WriteLine(String.Format("-->NoBetReason: {0}", GlobalModule.TodaysBetfairRaces[nRace].NoBetReason));
            sw.WriteLine(string.Format("---------"));
            // GetSnapshotData returns at least a newline, so this block keeps its layout even when
            // no snapshot was taken.
            sw.WriteLine(string.Format("-->Snapshot1 Data:\n{0}", GetSnapshotData(GlobalModule.TodaysBetfairRaces[nRace])));
            sw.WriteLine(string.Format("---------"));
            sw.WriteLine(string.Format("-->RSS Data:\n{0}", GlobalModule.TodaysBetfairRaces[nRace].RSSData));
            sw.WriteLine(string.Format("---------"));
            sw.WriteLine();
        }

        /// <summary>
        /// Builds a text block from Snapshot1, a sorted list keyed by tab whose values are market
        /// snapshots. Each snapshot with runners gets a "Tab:" header, then one line per runner
        /// with back and lay prices to two decimals and, when set, its removal time. Names are
        /// looked up by selection ID in the race's own runner list, so a runner missing there
        /// prints an empty name.
        /// </summary>
        private static string GetSnapshotData( BetfairRaces race)
        {
            if (race == null || race.Snapshot1 == null || race.Snapshot1.Count == 0)
            {
                return string.Empty + Environment.NewLine;
            }

            string myString = string.Empty;
            for (int idx = 0; idx < race.Snapshot1.Count; idx++)
            {
                BetfairMarketInfo tempMarket = (BetfairMarketInfo)race.Snapshot1.GetByIndex(idx);
                if (tempMarket != null)
                {
                    if (tempMarket.Runners != null && tempMarket.Runners.Length != 0)
                    {
                        myString = string.Format("{0}Tab:{1}{2}", myString, race.Snapshot1.GetKey(idx), Environment.NewLine);
                        foreach(BetfairRunnerInfo runner in tempMarket.Runners)
                        {
                            // Removal time is printed only when one is recorded; runners still
                            // running show prices only.
                            if (runner.TimeRemoved != null)
                            {
                                myString = String.Format("{0}{1} : Back:{2:F2} Lay:{3:F2} Removed At:{4:yyyy-MM-dd HH:mm:ss}{5}", myString, GetRunnerNameFromID(race, runner.SelectionID), runner.Back1Price, runner.Lay1Price, runner.TimeRemoved, Environment.NewLine);
                            }
                            else
                            {
                                myString = String.Format("{0}{1} : Back:{2:F2} Lay:{3:F2}{4}", myString, GetRunnerNameFromID(race, runner.SelectionID), runner.Back1Price, runner.Lay1Price, Environment.NewLine);
                            }
                        }
                    }
                }
            }

            return myString;
        }

        /// <summary>
        /// Writes one runner's details, matching it to MarketInfo by selection ID to get the
        /// reduction factor and BSP; when no MarketInfo entry matches, fixed placeholders are
        /// written instead. The form, rating and forecast price fields are written only for horse
        /// races whose Country value is below 3.
        /// </summary>
        private static void DumpRaceRunnerDetails(StreamWriter sw, int nRace, int nIndex)
        {
            sw.WriteLine(String.Format("Runner: {0}", GlobalModule.TodaysBetfairRaces[nRace].Runners[nIndex].DisplayName));
            sw.WriteLine(String.Format("-->SelectionID: {0}", GlobalModule.TodaysBetfairRaces[nRace].Runners[nIndex].SelectionID));
            sw.WriteLine(String.Format("-->Non-Runner: {0}", GlobalModule.TodaysBetfairRaces[nRace].Runners[nIndex].NonRunner));
            if (GlobalModule.TodaysBetfairRaces[nRace].Runners[nIndex].NonRunner)
            {
                // A non-runner may have no removal time recorded; that case gets an explicit note
                // rather than an empty value after the label.
                if (GlobalModule.TodaysBetfairRaces[nRace].Runners[nIndex].TimeRemoved == null)
                {
                    sw.WriteLine("-->Removed At: No Time Specified");
                }
                else
                {
                    sw.WriteLine(String.Format("-->Removed At: {0:yyyy-MM-dd HH:mm:ss}", GlobalModule.TodaysBetfairRaces[nRace].Runners[nIndex].TimeRemoved));
                }
            }
            // -1 covers both a missing MarketInfo and no matching selection, as
            // GetMarketInfoRunnerIndexByID returns -1 for each.
            int marketIndex = GetMarketInfoRunnerIndexByID(nRace, GlobalModule.TodaysBetfairRaces[nRace].Runners[nIndex].SelectionID);

            if (marketIndex == -1)
            {
                sw.WriteLine(string.Format("-->Reduction Factor: 0.00"));
                sw.WriteLine("-->BSP: N/A");
            }
            else
            {
                sw.WriteLine(string.Format("-->Reduction Factor: {0:F2}", GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[marketIndex].ReductionFactor));
                // GetOddsStr prints N/A for BSP values outside 1.01 to 1000, such as an unset 0.
                sw.WriteLine("-->BSP: " + GetOddsStr(GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[marketIndex].ActualSPPrice));
            }

            sw.WriteLine(String.Format("-->Status: {0}", GlobalModule.TodaysBetfairRaces[nRace].Runners[nIndex].Status));

            if (GlobalModule.TodaysBetfairRaces[nRace].Sport == (int)MarketSportTypes.Horses &&
                GlobalModule.TodaysBetfairRaces[nRace].Country < 3)
            {
                sw.WriteLine(String.Format("-->Saddlecloth: {0}", GlobalModule.TodaysBetfairRaces[nRace].Runners[nIndex].Saddlecloth));
                sw.WriteLine(String.Format("-->Age: {0}", GlobalModule.TodaysBetfairRaces[nRace].Runners[nIndex].Age));
                sw.WriteLine(String.Format("-->Sex: {0}", GlobalModule.TodaysBetfairRaces[nRace].Runners[nIndex].BFSex));
                sw.WriteLine(String.Format("-->Weight: {0}", GlobalModule.TodaysBetfairRaces[nRace].Runners[nIndex].Weight));
                sw.WriteLine(String.Format("-->Weight Rank: {0}", GlobalModule.TodaysBetfairRaces[nRace].Runners[nIndex].WeightRank));
                sw.WriteLine(String.Format("-->Weight Rank (with gaps): {0}", GlobalModule.TodaysBetfairRaces[nRace].Runners[nIndex].WeightRankWithGaps));
                sw.WriteLine(String.Format("-->Official Rating: {0}", GlobalModule.TodaysBetfairRaces[nRace].Runners[nIndex].OfficialRating));
                sw.WriteLine(String.Format("-->DSLR: {0}", GlobalModule.TodaysBetfairRaces[nRace].Runners[nIndex].DSLR));
                sw.WriteLine(String.Format("-->DSLR Rank: {0}", GlobalModule.TodaysBetfairRaces[nRace].Runners[nIndex].DSLRRank));
                sw.WriteLine(String.Format("-->DSLR Rank (with gaps): {0}", GlobalModule.TodaysBetfairRaces[nRace].Runners[nIndex].DSLRRankWithGaps));
                sw.WriteLine(String.Format("-->Form: {0}", GlobalModule.TodaysBetfairRaces[nRace].Runners[nIndex].Form));
                sw.WriteLine(String.Format("-->Handicap: {0}", GlobalModule.TodaysBetfairRaces[nRace].Runners[nIndex].Handicap));
                sw.WriteLine(String.Format("-->SL Orig FC Odds: {0}", GlobalModule.TodaysBetfairRaces[nRace].Runners[nIndex].OrigSLTissue));
                sw.WriteLine(String.Format("-->SL FC Odds: {0}", GlobalModule.TodaysBetfairRaces[nRace].Runners[nIndex].SLTissue));
                sw.WriteLine(String.Format("-->RP Orig FC Odds: {0}", GlobalModule.TodaysBetfairRaces[nRace].Runners[nIndex].OrigRPTissue));
                sw.WriteLine(String.Format("-->RP FC Odds: {0}", GlobalModule.TodaysBetfairRaces[nRace].Runners[nIndex].RPTissue));
                sw.WriteLine(String.Format("-->ATR FC Odds: {0}", GlobalModule.TodaysBetfairRaces[nRace].Runners[nIndex].ATRTissue));
            }
        }

        /// <summary>
        /// Formats odds to two decimals, or returns "N/A" outside the exchange range 1.01 to 1000.
        /// For example 3.456 gives "3.46", while 0 or 1001 gives "N/A".
        /// </summary>
        public static string GetOddsStr(double odds)
        {
            if (odds < 1.01 || odds > 1000)
            {
                return "N/A";
            }

            return odds.ToString("F2");
        }

        /// <summary>
        /// Writes a monitored runner's selection, staking and odds settings on a single line, each
        /// as "label: value; ", and ends with the units-by-rank value and a newline; money and odds
        /// fields use two decimals. theRunner must not be null.
        /// </summary>
        public static void DumpRunnerDetails(StreamWriter sw, MonitoredRunners theRunner)
        {
            sw.Write(String.Format("Selection ID: {0}; ", theRunner.SelectionID));
            sw.Write(String.Format("Name: {0}; ", theRunner.Name));
            sw.Write(String.Format("Saddlecloth: {0}; ", theRunner.Saddlecloth));
            sw.Write(String.Format("BF Index: {0}; ", theRunner.BFIndex));
            sw.Write(String.Format("Official Rating: {0}; ", theRunner.OfficialRating));
            sw.Write(String.Format("Selected: {0}; ", theRunner.Selected));
            sw.Write(String.Format("Must Run: {0}; ", theRunner.MustRun));
            sw.Write(String.Format("Reserve: {0}; ", theRunner.Reserve));
            sw.Write(String.Format("Stake: {0:F2}; ", theRunner.Stake));
            sw.Write(String.Format("Liability: {0:F2}; ", theRunner.Liability));
            sw.Write(String.Format("Units: {0:F2}; ", theRunner.Units));
            sw.Write(String.Format("BSP Liability: {0:F2}; ", theRunner.BSPLiability));
            sw.Write(String.Format("MinRunners: {0}; ", theRunner.MinRunners));
            sw.Write(String.Format("MaxRunners: {0}; ", theRunner.MaxRunners));
            sw.Write(String.Format("Min Odds: {0:F2}; ", theRunner.MinOdds));
            sw.Write(String.Format("Max Odds: {0:F2}; ", theRunner.MaxOdds));
            sw.Write(String.Format("Rating: {0}; ", theRunner.Rating));
            sw.Write(String.Format("Rating Rank: {0}; ", theRunner.RatingRank));
            sw.Write(String.Format("Rank: {0} ;", theRunner.Rank));
            sw.Write(String.Format("MinWinOdds: {0:F2}; ", theRunner.MinWinOdds));
            sw.Write(String.Format("MaxWinOdds: {0:F2}; ", theRunner.MaxWinOdds));
            sw.Write(String.Format("MinPlaceOdds: {0:F2}; ", theRunner.MinPlaceOdds));
            sw.Write(String.Format("MaxPlaceOdds: {0:F2}; ", theRunner.MaxPlaceOdds));
            sw.Write(String.Format("Conditional Selection: {0}; ", theRunner.ConditionalSelection));
            sw.Write(String.Format("Sub: {0}; ", theRunner.Sub));
            sw.Write(String.Format("Live Odds: {0}; ", theRunner.LiveOdds));
            sw.Write(String.Format("Use Odds: {0}; ", theRunner.UseOdds));
            sw.Write(String.Format("BSP Odds Limit: {0:F2}; ", theRunner.BSPOddsLimit));
            sw.Write(String.Format("Reverse Prices: {0}; ", theRunner.ReversePrices));
            sw.Write(String.Format("SD Indicator: {0}; ", theRunner.SDIndicator));
            sw.Write(String.Format("Checked Odds: {0:F2}; ", theRunner.CheckedOdds));
            sw.Write(String.Format("Bet Placement Odds Win: {0}; ", theRunner.BetPlacementOddsWin));
            sw.Write(String.Format("Bet Placement Odds Place: {0}; ", theRunner.BetPlacementOddsPlace));
            sw.Write(String.Format("Bet Placement Exact Odds Win: {0}; ", theRunner.BetPlacementExactOddsWin));
            sw.Write(String.Format("Bet Placement Exact Odds Place: {0}; ", theRunner.BetPlacementExactOddsPlace));
            sw.Write(String.Format("Snapshot1 Odds: {0}; ", theRunner.Snap1Odds));
            sw.Write(String.Format("Snapshot2 Odds: {0}; ", theRunner.Snap2Odds));
            sw.WriteLine(String.Format("Units By Rank: {0:F2}", theRunner.UnitsByRank));
        }

        /// <summary>
        /// Overwrites a per-system race file named after the system title and today's date. For
        /// each race it writes start time, venue, description and status flags; included races also
        /// get the selected runners, commentary and, when runners are loaded, a one-line verdict
        /// per runner followed by full runner dumps between ======== markers. A null or empty race
        /// list writes nothing and creates no file.
        /// </summary>
        public static void DumpSystemRaces(string systemName, List<MonitoredRaces> Races)
        {
            if ( Races == null || Races.Count == 0)
            {
                return;
            }

            // No try block here, unlike DumpRaces: a write failure, such as a missing Logs folder,
            // propagates to the caller.
            using (StreamWriter sw = new StreamWriter(string.Format("{0}/Logs/{1}_Races_{2}.txt", Application.StartupPath, systemName, GlobalModule.todaysDate)))
            {
                for (int idx = 0; idx < Races.Count; idx++)
                {
                    sw.WriteLine(String.Format("{0} {1} {2}", Races[idx].StartTime.ToString("HH:mm"), Races[idx].Venue, Races[idx].Description));
                    sw.WriteLine(String.Format("--> Race Index: {0}", Races[idx].RaceNo));
                    sw.WriteLine(String.Format("--> Selected: {0}", Races[idx].Included));
                    sw.WriteLine(String.Format("--> Awaiting Result: {0}", Races[idx].AwaitingResult));
                    sw.WriteLine(String.Format("--> Awaiting Result Flag: {0}", Races[idx].AwaitingResultFlag));
                    sw.WriteLine(String.Format("--> Qualified Race No.: {0}", Races[idx].QualifiedRaceNo));
                    // The snapshot time is only written once SnapshotStatus is above 3.
                    if (Races[idx].SnapshotStatus > 3)
                    {
                        sw.WriteLine(String.Format("--> Snapshot 1 Taken: {0}", Races[idx].TimeSnapshot1Taken));
                    }

                    if (Races[idx].Included)
                    {
                        sw.WriteLine(String.Format("--> Selected Runners: {0}", OutputLongList(Races[idx].SelectedRunners)));
                        sw.WriteLine(String.Format("--> Commentary: {0}", Races[idx].Commentary));
                        sw.WriteLine(String.Format("--> Sub-Commentary: {0}", Races[idx].SubReason));

						if (Races[idx].Runners != null)
						{
							for (int loop = 0; loop < Races[idx].Runners.Count; loop++)
							{
								// Non-runners are marked as such instead of showing their
								// commentary.
								if (Races[idx].Runners[loop].NonRunner)
								{
									sw.WriteLine(string.Format("\t{0} : Non-Runner", Races[idx].Runners[loop].Name));
								}
								else
								{
									sw.WriteLine(string.Format("\t{0} : {1}", Races[idx].Runners[loop].Name, Races[idx].Runners[loop].Commentary));
								}
							}

							sw.WriteLine("=========");

							for (int loop = 0; loop < Races[idx].Runners.Count; loop++)
							{
								DumpRunnerDetails(sw, Races[idx].Runners[loop]);
							}

							sw.WriteLine("=========");
						}
					}
                }
            }
        }

        /// <summary>
        /// Returns each MarketInfo runner's actual SP in market order, two decimals joined by " |
        /// ", for example "3.50 | 7.20"; it returns an empty string when the race list, the market
        /// info or its runner array is null. nRace must be a valid index.
        /// </summary>
        private static string DumpBSPDetails(int nRace)
        {
            string tempString = string.Empty;

            if (GlobalModule.TodaysBetfairRaces == null ||
                GlobalModule.TodaysBetfairRaces[nRace].MarketInfo == null ||
                GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners == null)
            {
                return tempString;
            }

            for (int loop = 0; loop < GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length; loop++)
            {
                if (loop == 0)
                {
                    tempString = GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[loop].ActualSPPrice.ToString("F2");
                }
                else
                {
                    tempString += " | " + GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[loop].ActualSPPrice.ToString("F2");
                }
            }
            return tempString;
        }

        /// <summary>
        /// Same layout and null handling as DumpBSPDetails, using each runner's NearSPPrice.
        /// </summary>
        private static string DumpNearBSPOdds(int nRace)
        {
            string tempString = string.Empty;

            if (GlobalModule.TodaysBetfairRaces == null ||
                GlobalModule.TodaysBetfairRaces[nRace].MarketInfo == null ||
                GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners == null)
            {
                return tempString;
            }

            for (int loop = 0; loop < GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length; loop++)
            {
                if (loop == 0)
                {
                    tempString = GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[loop].NearSPPrice.ToString("F2");
                }
                else
                {
                    tempString += " | " + GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[loop].NearSPPrice.ToString("F2");
                }
            }
            return tempString;
        }

        /// <summary>
        /// Same layout and null handling as DumpBSPDetails, using each runner's Back1Price.
        /// </summary>
        private static string DumpBestOdds(int nRace)
        {
            string tempString = string.Empty;

            if (GlobalModule.TodaysBetfairRaces == null ||
                GlobalModule.TodaysBetfairRaces[nRace].MarketInfo == null ||
                GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners == null)
            {
                return tempString;
            }

            for (int loop = 0; loop < GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length; loop++)
            {
                if (loop == 0)
                {
                    tempString = GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[loop].Back1Price.ToString("F2");
                }
                else
                {
                    tempString += " | " + GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[loop].Back1Price.ToString("F2");
                }
            }
            return tempString;
        }

        /// <summary>
        /// When LogErrors is on, appends three lines to the program's daily debug file: actual SP,
        /// near SP and best back price for the race, each prefixed with the time and race index.
        /// Failures are ignored and the writer is closed in finally so the file is not left open
        /// for the next append.
        /// </summary>
        public static void LogBSPPrices(int nRace)
        {
            if (GlobalModule.LogErrors)
            {
                StreamWriter sw = null;

                try
                {
                    sw = new StreamWriter(string.Format("{0}/Logs/{1}_Debug_{2}.txt", Application.StartupPath, GlobalModule.programName, GlobalModule.todaysDate), true);
                    sw.Write(string.Format("{0:T}: {1} - Actual BSP:", DateTime.Now, nRace));
                    sw.WriteLine(DumpBSPDetails(nRace));
                    sw.Write(string.Format("{0:T}: {1} - Near BSP:", DateTime.Now, nRace));
                    sw.WriteLine(DumpNearBSPOdds(nRace));
                    sw.Write(string.Format("{0:T}: {1} - Best:", DateTime.Now, nRace));
                    sw.WriteLine(DumpBestOdds(nRace));
                }
                catch
                {
                    // Ignore
                }
                finally
                {
                    if (sw != null)
                    {
                        sw.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Gated by the separate LogPrices flag rather than LogErrors; appends a time-stamped line
        /// with the race index and the caller's price text to the daily price file, ignoring write
        /// failures.
        /// </summary>
        public static void LogPrices(int nRace, string marketPrices)
        {
            if (GlobalModule.LogPrices)
            {
                StreamWriter sw = null;

                try
                {
                    sw = new StreamWriter(string.Format("{0}/Logs/BFPrices_Debug_{1}.txt", Application.StartupPath, GlobalModule.todaysDate), true);
                    sw.WriteLine(string.Format("{0:T}: {1} - {2}", DateTime.Now, nRace, marketPrices));
                }
                catch
                {
                    // Ignore
                }
                finally
                {
                    if (sw != null)
                    {
                        sw.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Formats a day and short month such as "22nd Mar". The suffix is picked from the day
        /// number alone: 1, 21 and 31 take st; 2 and 22 take nd; 3 and 23 take rd; all other days,
        /// including 11, 12 and 13, keep th.
        /// </summary>
        public static string GetUKDateStr(DateTime theDate)
        {

            string sEnding = "th";
            string sMonth = GetMonthString(theDate);
            int day = theDate.Day;

            if (day == 1 || day == 21 || day == 31)
            {
                sEnding = "st";
            }

            if (day == 2 || day == 22)
            {
                sEnding = "nd";
            }

            if (day == 3 || day == 23)
            {
                sEnding = "rd";
            }

            return String.Format("{0}{1} {2}", day, sEnding, sMonth);
        }

        /// <summary>
        /// Day with its suffix only, by the same rules as GetUKDateStr, so 3 gives "3rd" and 12
        /// gives "12th".
        /// </summary>
        public static string GetUKDateStrShort(DateTime theDate)
        {

            string sEnding = "th";
            int day = theDate.Day;

            if (day == 1 || day == 21 || day == 31)
            {
                sEnding = "st";
            }

            if (day == 2 || day == 22)
            {
                sEnding = "nd";
            }

            if (day == 3 || day == 23)
            {
                sEnding = "rd";
            }

            return String.Format("{0}{1}", day, sEnding);
        }

        /// <summary>
        /// Maps 0 to Sunday through 6 to Saturday, the same numbering as DayOfWeek, so
        /// (int)date.DayOfWeek can be passed in; any other value returns an empty string.
        /// </summary>
        public static string GetDayString(int day)
        {
            string dayString = string.Empty;

            switch (day)
            {
                case 0:
                    dayString = "Sunday";
                    break;
                case 1:
                    dayString = "Monday";
                    break;
                case 2:
                    dayString = "Tuesday";
                    break;
                case 3:
                    dayString = "Wednesday";
                    break;
                case 4:
                    dayString = "Thursday";
                    break;
                case 5:
                    dayString = "Friday";
                    break;
                case 6:
                    dayString = "Saturday";
                    break;
            }

            return dayString;
        }

        /// <summary>
        /// Returns the three-letter English month abbreviation, independent of the current culture,
        /// so file names and log text stay the same on any machine.
        /// </summary>
        public static string GetMonthString(DateTime theTime)
        {
            string month = string.Empty;

            switch (theTime.Month)
            {
                case 1:
                    month = "Jan";
                    break;
                case 2:
                    month = "Feb";
                    break;
                case 3:
                    month = "Mar";
                    break;
                case 4:
                    month = "Apr";
                    break;
                case 5:
                    month = "May";
                    break;
                case 6:
                    month = "Jun";
                    break;
                case 7:
                    month = "Jul";
                    break;
                case 8:
                    month = "Aug";
                    break;
                case 9:
                    month = "Sep";
                    break;
                case 10:
                    month = "Oct";
                    break;
                case 11:
                    month = "Nov";
                    break;
                case 12:
                    month = "Dec";
                    break;
            }

            return month;
        }

        /// <summary>
        /// Fetches the exchange account for TBEExchangeType.UK and, on success, copies discount and
        /// points into GlobalModule, resets CommsProblemCount and resolves the currency. An
        /// APINGException clears AccountDetails and increments CommsProblemCount, so repeated
        /// failures accumulate until the next success; other exception types propagate. An unknown
        /// currency also leaves AccountDetails null, which SetMinimumStake later replaces with a
        /// GBP default.
        /// </summary>
        public static void GetAccountDetails()
        {
            try
            {
                GlobalModule.AccountDetails = GlobalModule.TheAPI.GetAccountDetails(TBEExchangeType.UK);
            }
            catch (APINGException)
            {
                GlobalModule.AccountDetails = null;
                GlobalModule.CommsProblemCount = GlobalModule.CommsProblemCount + 1;
            }

            if (GlobalModule.AccountDetails != null)
            {
                GlobalModule.discount = GlobalModule.AccountDetails.DiscountRate;
                GlobalModule.points = GlobalModule.AccountDetails.PointsBalance;
                GlobalModule.CommsProblemCount = 0;
                // GetCurrency needs InitialiseCurrencies to have filled GlobalModule.Currencies;
                // the API only receives the account details once their currency is known.
                if (GetCurrency(GlobalModule.AccountDetails))
                {
                    GlobalModule.TheAPI.SetAccountDetails(GlobalModule.AccountDetails);
                }
                else
                {
                    GlobalModule.AccountDetails = null;
                }
            }
        }

        /// <summary>
        /// Looks up the account's currency code in GlobalModule.Currencies after upper-casing it,
        /// so "gbp" matches the "GBP" entry, and attaches the found settings to the account.
        /// Returns false and logs the code when it is not in the table; a null table or null code
        /// would throw instead.
        /// </summary>
        private static bool GetCurrency(TBEAccountDetails accountDetails)
        {
            TBECurrency currency = null;

            if (!GlobalModule.Currencies.TryGetValue(accountDetails.CurrencyCode.ToUpper(), out currency))
            {
                LogDebug(GlobalModule.DebugLog, String.Format("Unknown Currency:[{0}]", accountDetails.CurrencyCode));
                return false;
            }
            else
            {
                accountDetails.Currency = currency;
                LogDebug(GlobalModule.DebugLog, String.Format("Currency:{0}, MinStake:{1}, MinLiab:{2}, MinRange:{3}", accountDetails.CurrencyCode, currency.MinimumStake, currency.MinimumBSPLayLiability, currency.MinimumRangeStake));
            }

            return true;
        }

        /// <summary>
        /// Rounds odds down to a valid price from GlobalModule.Ticks, which the scan expects in
        /// ascending order. The loop stops at the first tick greater than the odds and the tick
        /// before it is used. With ticks 1.01, 1.02, 1.03, odds of 1.025 stop at index 2 and give
        /// 1.02. Odds below the first tick give 1001, and odds at or above the last tick give 1000.
        /// </summary>
        public static double GetValidOdds(double odds)
        {
            double tempOdds;
            int idx = 0;

            // Loop up to correct tick
            for (; idx < GlobalModule.Ticks.Length && odds >= GlobalModule.Ticks[idx]; idx++) ; // Do nowt

            if (idx == 0)
            {
                tempOdds = 1001;
            }
            else if (idx >= GlobalModule.Ticks.Length)
            {
                tempOdds = 1000;
            }
            else
            {
                tempOdds = GlobalModule.Ticks[idx - 1];
            }

            // Rounding to two places removes floating-point noise from the chosen value before it
            // is compared or sent on.
            return Math.Round(tempOdds, 2);
        }

        /// <summary>
        /// Returns the money at risk for a bet. A back bet (nBetType 0) risks its stake, rounded to
        /// pennies. A lay with nUseOdds 0 returns dLiability unchanged; any other lay risks stake
        /// times (odds - 1), so a 10.00 lay at 4.5 risks 35.00. Rounding is half away from zero.
        /// </summary>
        public static double GetExposure(double dStake, double dLiability, double dOdds, int nBetType, int nUseOdds)
        {
            double exposure = 0;

            if (nBetType == 0)   // Back bet has a fixed exposure
            {
                exposure = Math.Round(dStake, 2, MidpointRounding.AwayFromZero);
            }
            else if (nUseOdds == 0)   // Lay using odds so exposure is kept constant - Exposure = Stake
            {
                exposure = dLiability;
            }
            else // Lay using liability so stake changes to keep profit constant
            {
                exposure = Math.Round(dStake * (dOdds - 1), 2, MidpointRounding.AwayFromZero);
            }

            return exposure;
        }

        /// <summary>
        /// Safely call LogDebug in a thread
        /// </summary>
        /// <param name="message"></param>
        public static void SafeLog(string message)
        {
            // Does nothing unless LogErrors is on; any exception escaping LogDebug is sent to the
            // error log instead of unwinding the caller's thread.
            if (GlobalModule.LogErrors)
            {
                try
                {
                    LogDebug(GlobalModule.DebugLog, message);
                }
                catch (Exception exc)
                {
                    LogError(string.Format("SafeLog reported error: {0}\n{1}", exc.Message, exc.InnerException == null ? "[]" : exc.InnerException.Message));
                    // We can't do anything else!
                }
            }
        }

        /// <summary>
        /// Logs the bet map as "reference:status" pairs joined by commas, with [null_key] or []
        /// standing in for a null key or null bet; a null map logs nothing.
        /// </summary>
        public static void DumpBetData(Dictionary<string, TBEBet> betList)
        {
            if (betList == null)
            {
                return;
            }

            string tempString = String.Empty;

            foreach (KeyValuePair<string, TBEBet> thePair in betList)
            {
                tempString += (tempString == String.Empty) ? "" : ",";
                tempString += String.Format("{0}:{1}", thePair.Key == null ? "[null_key]" : thePair.Key,
                                                       thePair.Value == null ? "[]" : thePair.Value.BetMatchedStatus.ToString());
            }

            LogDebug(GlobalModule.DebugLog, tempString);
        }

        /// <summary>
        /// Records the outcome of exchange order requests in the shared bet indexes and on the
        /// local selection. Each non-null order with a reference and details first signals its
        /// market ID on the two market status lists, then is handled by request type: place and
        /// replace results are stored under their reference and bet ID, cancels reduce the stored
        /// bet's remaining size, and updates copy persistence. Orders missing a reference or
        /// details are skipped with a log line.
        /// </summary>
        public static void StoreBetDetails(RaceSelections theBet, List<TBEBetResponse> theOrders)
        {
            if (theOrders == null || theOrders.Count == 0)
            {
                if (GlobalModule.LogErrors)
                {
                    SafeLog("StoreBetDetails called with null orders");
                }
                return;
            }

            if (theBet == null)
            {
                if (GlobalModule.LogErrors)
                {
                    SafeLog("StoreBetDetails called with null bet");
                }
                return;
            }

            if (GlobalModule.LogErrors)
            {
                SafeLog(string.Format("StoreBetDetails received {0} order(s)", theOrders.Count));
            }

            for (int idx = 0; idx < theOrders.Count; idx++)
            {
                if (theOrders[idx] == null)
                {
                    if (GlobalModule.LogErrors)
                    {
                        SafeLog("StoreBetDetails received a null order");
                    }
                    continue;
                }

                // A reference is required because BetsByReference is keyed on it; IsBlank also
                // rejects whitespace-only values.
                if (Utils.IsBlank(theOrders[idx].TBEReference))
                {
                    if (GlobalModule.LogErrors)
                    {
                        SafeLog("StoreBetDetails received a bet with a null reference");
                    }
                    continue;
                }

                if (theOrders[idx].BetDetails == null)
                {
                    if (GlobalModule.LogErrors)
                    {
                        SafeLog(string.Format("StoreBetDetails received a bet with reference {0} but with null details", theOrders[idx].TBEReference));
                    }
                    continue;
                }

                if (GlobalModule.LogErrors)
                {
                    SafeLog(string.Format("StoreBetDetails received a bet with reference {0} and bet id {1}", theOrders[idx].TBEReference, theOrders[idx].BetDetails.BetId == null ? "None!" : theOrders[idx].BetDetails.BetId));
                }

                // Used to signal any threads waiting for bet status updates
                GlobalModule.BetStatusList.AddItem(theOrders[idx].BetDetails.MarketId);
                // The market ID goes onto both status lists before any dictionary work, so the
                // signal is sent even for orders whose storage later fails or is skipped as
                // already present.
                GlobalModule.ClearedBetStatusList.AddItem(theOrders[idx].BetDetails.MarketId);

                // Request types are compared through a cast from TBEOrderUpdateType, so the two
                // enums must keep matching underlying values for each kind of request.
                if (theOrders[idx].BetRequestType == (TBEBetRequestType)TBEOrderUpdateType.Place)
                {
                    #region Bet Place

                    if (GlobalModule.LogErrors)
                    {
                        SafeLog(string.Format("StoreBetDetails - {0} - Bet request type is PLACE", theOrders[idx].TBEReference));
                    }
                    // A bet already stored under this reference is left untouched, so a repeated
                    // response for the same placement neither overwrites its status nor calls
                    // UpdateBet again.
                    if (GetBet(theOrders[idx].TBEReference) == null)
                    {
                        if (GlobalModule.LogErrors)
                        {
                            SafeLog(string.Format("StoreBetDetails - {0} - Bet details do not exist", theOrders[idx].TBEReference));
                        }
                        if (theOrders[idx].BetDetails.PlaceInstructionReport != null)
                        {
                            if (GlobalModule.LogErrors)
                            {
                                SafeLog(string.Format("StoreBetDetails - {0} - PlaceInstructionReport is NOT null", theOrders[idx].TBEReference));
                            }
                            // A successful placement is marked processed and its matched status is
                            // computed from size and size matched by GetBetMatchedStatus.
                            if (theOrders[idx].BetDetails.PlaceInstructionReport.Status == TBEInstructionReportStatus.Success)
                            {
                                theOrders[idx].BetDetails.ProcessingStatus = TBEBetProcessingStatus.Processed;
                                theOrders[idx].BetDetails.BetMatchedStatus = Utils.GetBetMatchedStatus(theOrders[idx].BetDetails);
                            }
                            else
                            {
                                if (GlobalModule.LogErrors)
                                {
                                    SafeLog(string.Format("StoreBetDetails - {0} - PlaceInstructionReport.ErrorCode is {1}", theOrders[idx].TBEReference, theOrders[idx].BetDetails.PlaceInstructionReport.ErrorCode));
                                }
                                // A duplicate-transaction error gets the Duplicate status; every
                                // other failed placement is marked Failed. Either way the bet is
                                // still stored below.
                                if (theOrders[idx].BetDetails.ErrorCode == TBEExecutionReportErrorCode.DuplicateTransaction)
                                {
                                    theOrders[idx].BetDetails.ProcessingStatus = TBEBetProcessingStatus.Duplicate;
                                }
                                else
                                {
                                    theOrders[idx].BetDetails.ProcessingStatus = TBEBetProcessingStatus.Failed;
                                }
                            }

                            // The indexes are created on demand so a bet arriving after they were
                            // cleared to null still has somewhere to go.
                            if (GlobalModule.BetsByReference == null)
                            {
                                if (GlobalModule.LogErrors)
                                {
                                    SafeLog("GlobalModule.BetsByReference is null");
                                }
                                GlobalModule.BetsByReference = new Dictionary<string, TBEBet>();
                            }

                            if (GlobalModule.BetsByID == null)
                            {
                                if (GlobalModule.LogErrors)
                                {
                                    SafeLog("GlobalModule.BetsByID is null");
                                }

                                GlobalModule.BetsByID = new Dictionary<string, TBEBet>();
                            }

                            // Store bet details in memory to support concurrent requests
                            bool stored = false;
                            // Up to three Add attempts, 50 ms apart. Add throws when the key is
                            // already present, which no retry can change, so such a bet ends up
                            // absent from BetsByReference after three logged failures; the
                            // status-list signals below are then not sent for it.
                            int attempts = 0;
                            while (!stored && attempts < 3)
                            {
                                try
                                {
                                    if (GlobalModule.LogErrors)
                                    {
                                        SafeLog(string.Format("StoreBetDetails - {0} - attempt {1} to store bet details to BetsByReference", theOrders[idx].TBEReference, attempts + 1));
                                    }
                                    GlobalModule.BetsByReference.Add(theOrders[idx].TBEReference, theOrders[idx].BetDetails);
                                    stored = true;

                                    if (GlobalModule.LogErrors)
                                    {
                                        SafeLog(string.Format("StoreBetDetails - [PLACE]Bet Reference:{0} Bet ID:{1} Size:{2} Price:{3}", theOrders[idx].TBEReference, theOrders[idx].BetDetails.PlaceInstructionReport.BetId, theOrders[idx].BetDetails.PlaceInstructionReport.Instruction.Size, theOrders[idx].BetDetails.PlaceInstructionReport.Instruction.Price));
                                    }

                                    if (GlobalModule.LogErrors)
                                    {
                                        SafeLog(string.Format("StoreBetDetails - [PLACE]GlobalModule.BetsByReference contains {0} entries", GlobalModule.BetsByReference.Count));
                                    }

                                    // The reference is placed on both status lists only after the
                                    // Add succeeds, so a reader acting on those lists can already
                                    // find the bet through GetBet.
                                    GlobalModule.BetRefStatusList.AddItem(theOrders[idx].TBEReference);
                                    GlobalModule.ClearedBetRefStatusList.AddItem(theOrders[idx].TBEReference);
                                }
                                catch (Exception exc)
                                {
                                    attempts += 1;
                                    if (GlobalModule.LogErrors)
                                    {
                                        LogException("Unable to store bet details to memory [PLACE][GlobalModule.BetsByReference.1]", exc);
                                    }
                                    System.Threading.Thread.Sleep(50);
                                }
                            }

                            // A bet with a blank ID is kept by reference only and the gap is
                            // logged; GetBetByID cannot find it.
                            if (!IsBlank(theOrders[idx].BetDetails.BetId))
                            {
                                // Bet placed so store reference using bet id details
                                stored = false;
                                attempts = 0;

                                while (!stored && attempts < 3)
                                {
                                    try
                                    {
                                        if (GlobalModule.LogErrors)
                                        {
                                            SafeLog(string.Format("StoreBetDetails - {0} - attempt {1} to store bet details to BetsByID. Id:{2}", theOrders[idx].TBEReference, attempts + 1, theOrders[idx].BetDetails.BetId));
                                        }
                                        GlobalModule.BetsByID.Add(theOrders[idx].BetDetails.BetId, theOrders[idx].BetDetails);
                                        stored = true;

                                        if (GlobalModule.LogErrors)
                                        {
                                            SafeLog(string.Format("StoreBetDetails - [PLACE]GlobalModule.BetsByID contains {0} entries", GlobalModule.BetsByID.Count));
                                        }
                                    }
                                    catch (Exception exc)
                                    {
                                        attempts += 1;
                                        if (GlobalModule.LogErrors)
                                        {
                                            LogException("Unable to store bet details to memory [PLACE][GlobalModule.BetsByID.1]", exc);
                                        }
                                        System.Threading.Thread.Sleep(50);
                                    }
                                }
                            }
                            else if (GlobalModule.LogErrors)
                            {
                                SafeLog(string.Format("StoreBetDetails - {0} - BetID is blank", theOrders[idx].TBEReference));
                            }
                        }
                        else if (theOrders[idx].BetDetails.ReplaceInstructionReport != null)
                        {
                            if (GlobalModule.LogErrors)
                            {
                                SafeLog(string.Format("StoreBetDetails - {0} - [PLACE]ReplaceInstructionReport is NOT null", theOrders[idx].TBEReference));
                            }
                            if (GlobalModule.LogErrors)
                            {
                                SafeLog(string.Format("StoredBetDetails - {0} - [PLACE]ReplaceInstructionReport.Status is {1}", theOrders[idx].TBEReference, theOrders[idx].BetDetails.ReplaceInstructionReport.Status));
                            }
                            if (theOrders[idx].BetDetails.ReplaceInstructionReport.Status == TBEInstructionReportStatus.Success)
                            {
                                theOrders[idx].BetDetails.ProcessingStatus = TBEBetProcessingStatus.Processed;
                                theOrders[idx].BetDetails.BetMatchedStatus = Utils.GetBetMatchedStatus(theOrders[idx].BetDetails);
                            }
                            else
                            {
                                if (GlobalModule.LogErrors)
                                {
                                    SafeLog(string.Format("StoreBetDetails - {0} - [PLACE]ReplaceInstructionReport.ErrorCode is {1}", theOrders[idx].TBEReference, theOrders[idx].BetDetails.ReplaceInstructionReport.ErrorCode));
                                }
                                theOrders[idx].BetDetails.ProcessingStatus = TBEBetProcessingStatus.Failed;
                            }

                            if (GlobalModule.BetsByReference == null)
                            {
                                if (GlobalModule.LogErrors)
                                {
                                    SafeLog("GlobalModule.BetsByReference is null");
                                }
                                GlobalModule.BetsByReference = new Dictionary<string, TBEBet>();
                            }

                            if (GlobalModule.BetsByID == null)
                            {
                                if (GlobalModule.LogErrors)
                                {
                                    SafeLog("GlobalModule.BetsByID is null");
                                }
                                GlobalModule.BetsByID = new Dictionary<string, TBEBet>();
                            }

                            // Store bet details in memory to support concurrent requests
                            bool stored = false;
                            int attempts = 0;
                            while (!stored && attempts < 3)
                            {
                                try
                                {
                                    if (GlobalModule.LogErrors)
                                    {
                                        SafeLog(string.Format("StoreBetDetails - {0} - attempt {1} to store bet details to BetsByReference", theOrders[idx].TBEReference, attempts + 1));
                                    }
                                    GlobalModule.BetsByReference.Add(theOrders[idx].TBEReference, theOrders[idx].BetDetails);
                                    stored = true;

                                    if (GlobalModule.LogErrors)
                                    {
                                        SafeLog(string.Format("StoreBetDetails - [PLACE - REPLACE]GlobalModule.BetsByReference contains {0} entries", GlobalModule.BetsByReference.Count));
                                    }

                                    GlobalModule.BetRefStatusList.AddItem(theOrders[idx].TBEReference);
                                    GlobalModule.ClearedBetRefStatusList.AddItem(theOrders[idx].TBEReference);
                                }
                                catch (Exception exc)
                                {
                                    attempts += 1;
                                    if (GlobalModule.LogErrors)
                                    {
                                        LogException("Unable to store bet details to memory [PLACE - REPLACE][GlobalModule.BetsByReference.2]", exc);
                                    }
                                    System.Threading.Thread.Sleep(50);
                                }
                            }

                            if (!IsBlank(theOrders[idx].BetDetails.BetId))
                            {
                                // Bet placed so store reference using bet id details
                                stored = false;
                                attempts = 0;

                                while (!stored && attempts < 3)
                                {
                                    try
                                    {
                                        if (GlobalModule.LogErrors)
                                        {
                                            SafeLog(string.Format("StoreBetDetails - {0} - attempt {1} to store bet details to BetsByID. Id:{2}", theOrders[idx].TBEReference, attempts + 1, theOrders[idx].BetDetails.BetId));
                                        }
                                        GlobalModule.BetsByID.Add(theOrders[idx].BetDetails.BetId, theOrders[idx].BetDetails);
                                        stored = true;

                                        if (GlobalModule.LogErrors)
                                        {
                                            SafeLog(string.Format("StoreBetDetails - [PLACE - REPLACE]GlobalModule.BetsByID contains {0} entries", GlobalModule.BetsByID.Count));
                                        }
                                    }
                                    catch (Exception exc)
                                    {
                                        attempts += 1;
                                        if (GlobalModule.LogErrors)
                                        {
                                            LogException("Unable to store bet details to memory [PLACE - REPLACE][GlobalModule.BetsByID.2]", exc);
                                        }
                                        System.Threading.Thread.Sleep(50);
                                    }
                                }
                            }
                            else if (GlobalModule.LogErrors)
                            {
                                SafeLog(string.Format("StoreBetDetails - {0} - BetID is blank", theOrders[idx].TBEReference));
                            }
                        }
                        else if (GlobalModule.LogErrors)
                        {
                            SafeLog(string.Format("StoreBetDetails - {0} - PlaceInstructionReport and ReplaceInstructionReport are both null", theOrders[idx].TBEReference));
                        }

                        // The local selection is updated even when neither report was present,
                        // using whatever status and error code the response carried.
                        Utils.UpdateBet(theBet, theOrders[idx].BetDetails);
                    }
                    else
                    {
                        if (GlobalModule.LogErrors)
                        {
                            SafeLog(string.Format("Bet {0} already exists", theOrders[idx].TBEReference));
                        }
                    }

                    #endregion
                }
                else if (theOrders[idx].BetRequestType == (TBEBetRequestType)TBEOrderUpdateType.Cancel)
                {
                    #region Bet Cancel

                    // A cancel without a report is ignored; nothing is stored and UpdateBet is not
                    // called.
                    if (theOrders[idx].BetDetails != null &&
                        theOrders[idx].BetDetails.CancelInstructionReport != null)
                    {
                        if (GlobalModule.LogErrors)
                        {
                            SafeLog(string.Format("Bet {0} has CancelInstructionReport.Status of {1}", theOrders[idx].TBEReference, theOrders[idx].BetDetails.CancelInstructionReport.Status));
                        }

                        if (theOrders[idx].BetDetails.CancelInstructionReport.Status == TBEInstructionReportStatus.Success)
                        {
                            // Sizes are applied to the bet found by ID in BetsByID, not to the
                            // response object, so a cancel for a bet this process never stored
                            // changes nothing locally.
                            TBEBet betDetails = Utils.GetBetByID(theOrders[idx].BetDetails.BetId);
                            if (betDetails != null)
                            {
                                betDetails.SizeCancelled = theOrders[idx].BetDetails.SizeCancelled;
                                // Remaining size drops by the cancelled amount and is clamped at
                                // 0: 10 remaining with 4 cancelled leaves 6, while 12 cancelled
                                // leaves 0. With under 0.01 both remaining and matched, the bet is
                                // marked lapsed.
                                betDetails.SizeRemaining -= betDetails.SizeCancelled;
                                if (betDetails.SizeRemaining < 0)
                                {
                                    betDetails.SizeRemaining = 0;
                                }
                                if (betDetails.SizeRemaining < 0.01 && betDetails.SizeMatched < 0.01)
                                {
                                    betDetails.BetStatus = TBEBetStatus.Lapsed;
                                    betDetails.BetMatchedStatus = TBEBetMatchedStatus.Lapsed;
                                }

                                Utils.UpdateBet(theBet, betDetails);
                            }
                        }
                        else
                        {
                            // These two error codes get the Duplicate status; any other cancel
                            // error is marked Failed, and the response itself is passed to
                            // UpdateBet.
                            if (theOrders[idx].BetDetails.CancelInstructionReport.ErrorCode == TBEInstructionReportErrorCode.BetTakenOrLapsed ||
                                    theOrders[idx].BetDetails.CancelInstructionReport.ErrorCode == TBEInstructionReportErrorCode.CouldNotCancel)
                            {
                                theOrders[idx].BetDetails.ProcessingStatus = TBEBetProcessingStatus.Duplicate;
                            }
                            else
                            {
                                theOrders[idx].BetDetails.ProcessingStatus = TBEBetProcessingStatus.Failed;
                            }

                            Utils.UpdateBet(theBet, theOrders[idx].BetDetails);
                        }
                    }

                    #endregion
                }
                else if (theOrders[idx].BetRequestType == (TBEBetRequestType)TBEOrderUpdateType.Update)
                {
                    #region Bet Update

                    // Updates act on the bet already stored under the returned bet ID; if none is
                    // stored or no update report came back, nothing changes and UpdateBet is not
                    // called.
                    TBEBet updateBet = GetBetByID(theOrders[idx].BetDetails.BetId);

                    if (updateBet != null &&
                        theOrders[idx].BetDetails.UpdateInstructionReport != null)
                    {
                        if (GlobalModule.LogErrors)
                        {
                            SafeLog(string.Format("Bet {0} has UpdateInstructionReport.Status of {1}", theOrders[idx].TBEReference, theOrders[idx].BetDetails.UpdateInstructionReport.Status));
                        }

                        if (theOrders[idx].BetDetails.UpdateInstructionReport.Status == TBEInstructionReportStatus.Success)
                        {
                            // Only persistence is copied from the response; the stored bet's other
                            // fields stay as they were.
                            updateBet.Persistence = theOrders[idx].BetDetails.Persistence;

                            if (!string.IsNullOrEmpty(theOrders[idx].BetDetails.BetId))
                            {
                                // Bet placed so store reference using bet id details
                                bool stored = false;
                                int attempts = 0;

                                while (!stored && attempts < 3)
                                {
                                    try
                                    {
                                        GlobalModule.BetsByID.Add(theOrders[idx].BetDetails.BetId, updateBet);
                                        stored = true;

                                        if (GlobalModule.LogErrors)
                                        {
                                            SafeLog(string.Format("StoreBetDetails - [UPDATE]GlobalModule.BetsByID contains {0} entries", GlobalModule.BetsByID.Count));
                                        }
                                    }
                                    catch (Exception exc)
                                    {
                                        attempts += 1;
                                        if (GlobalModule.LogErrors)
                                        {
                                            LogException("Unable to store bet details to memory [UPDATE][GlobalModule.BetsByID.3]", exc);
                                        }
                                        System.Threading.Thread.Sleep(50);
                                    }
                                }
                            }
                        }

                        // Update local bet details
                        Utils.UpdateBet(theBet, updateBet);
                    }

                    #endregion
                }
                else if (theOrders[idx].BetRequestType == (TBEBetRequestType)TBEOrderUpdateType.Replace)
                {
                    #region Bet Replace

                    // A replace is stored only when nothing is yet held under this reference and a
                    // replace report is present; otherwise the order is ignored.
                    TBEBet replaceBet = GetBet(theOrders[idx].TBEReference);
                    if (replaceBet == null &&
                        theOrders[idx].BetDetails.ReplaceInstructionReport != null)
                    {
                        if (GlobalModule.LogErrors)
                        {
                            SafeLog(string.Format("Bet {0} has [REPLACE]ReplaceInstructionReport.Status of {1}", theOrders[idx].TBEReference, theOrders[idx].BetDetails.ReplaceInstructionReport.Status));
                        }

                        if (theOrders[idx].BetDetails.ReplaceInstructionReport.Status == TBEInstructionReportStatus.Success)
                        {
                            // On success the response object itself becomes the stored bet and is
                            // indexed by its new bet ID only; BetsByReference is not touched on
                            // this path.
                            replaceBet = theOrders[idx].BetDetails;
                            replaceBet.ProcessingStatus = TBEBetProcessingStatus.Processed;

                            if (!string.IsNullOrEmpty(theOrders[idx].BetDetails.BetId))
                            {
                                // Bet placed so store reference using bet id details
                                bool stored = false;
                                int attempts = 0;

                                while (!stored && attempts < 3)
                                {
                                    try
                                    {
                                        GlobalModule.BetsByID.Add(theOrders[idx].BetDetails.BetId, replaceBet);
                                        stored = true;

                                        if (GlobalModule.LogErrors)
                                        {
                                            SafeLog(string.Format("StoreBetDetails - [REPLACE]GlobalModule.BetsByID contains {0} entries", GlobalModule.BetsByID.Count));
                                        }
                                    }
                                    catch (Exception exc)
                                    {
                                        attempts += 1;
                                        if (GlobalModule.LogErrors)
                                        {
                                            LogException("Unable to store bet details to memory [REPLACE][GlobalModule.BetsByID.3]", exc);
                                        }
                                        System.Threading.Thread.Sleep(50);
                                    }
                                }
                            }
                            else if (GlobalModule.LogErrors)
                            {
                                SafeLog(string.Format("StoreBetDetails - [REPLACE]Empty BetID received"));
                            }

                            // Update local bet details
                            Utils.UpdateBet(theBet, replaceBet);
                        }
                    }

                    #endregion
                }
            }
        }

        /// <summary>
        /// Copies exchange results onto the local selection. The selection's reference is set from
        /// the bet ID only while it is still blank, so the first ID seen sticks. BSP is true
        /// whenever BetType differs from the enum's default value. Null arguments make the call a
        /// no-op.
        /// </summary>
        public static void UpdateBet(RaceSelections theBet, TBEBet betDetails)
        {
            if (theBet == null || betDetails == null)
            {
                return;
            }

            if (Utils.IsBlank(theBet.BetReference))
            {
                if (!Utils.IsBlank(betDetails.BetId))
                {
                    theBet.BetReference = betDetails.BetId;
                }
                else
                {
                    SafeLog("UpdateBet was called with blank BetID");
                }
            }

            theBet.BSP = (betDetails.BetType != default(TBEBetType)) ? true : false;
            theBet.BetResult = betDetails.Status;
            theBet.BetErrorCode = betDetails.ErrorCode;
        }

        /// <summary>
        /// Classifies a bet with a 0.01 tolerance: Size 10 with 10 matched is Matched, 0 matched is
        /// Unmatched and 4 matched is PartMatched. A null bet is reported as Unmatched, and a bet
        /// with Size 0 counts as Matched because nothing remains.
        /// </summary>
        public static TBEBetMatchedStatus GetBetMatchedStatus(TBEBet theBet)
        {
            if (theBet == null)
            {
                return TBEBetMatchedStatus.Unmatched;
            }

            if ((theBet.Size - theBet.SizeMatched) < 0.01)
            {
                return TBEBetMatchedStatus.Matched;
            }
            else if (theBet.SizeMatched < 0.01)
            {
                return TBEBetMatchedStatus.Unmatched;
            }
            else
            {
                return TBEBetMatchedStatus.PartMatched;
            }
        }

        /// <summary>
        /// Looks up a stored bet by reference; returns null for a blank reference, a null or empty
        /// index, a missing key or a lookup exception, so callers only need one null check.
        /// </summary>
        public static TBEBet GetBet(string betReference)
        {
            TBEBet theBet = null;

            if (Utils.IsBlank(betReference))
            {
                return null;
            }

            if (GlobalModule.LogErrors)
            {
                LogDebug(GlobalModule.DebugLog, String.Format("GetBet received betReference {0}", betReference));
            }

            if (GlobalModule.BetsByReference == null || GlobalModule.BetsByReference.Count == 0)
            {
                return null;
            }

            try
            {
                if (!GlobalModule.BetsByReference.TryGetValue(betReference, out theBet))
                {
                    return null;
                }
            }
            catch (Exception exc)
            {
                if (GlobalModule.LogErrors)
                {
                    LogException("GetBet error:", exc);
                }
                return null;
            }

            return theBet;
        }

        /// <summary>
        /// Same contract as GetBet, but against the bet-ID index that StoreBetDetails fills when
        /// the exchange returned an ID.
        /// </summary>
        public static TBEBet GetBetByID(string betID)
        {
            TBEBet theBet = null;

            if (Utils.IsBlank(betID))
            {
                return null;
            }

            if (GlobalModule.LogErrors)
            {
                LogDebug(GlobalModule.DebugLog, String.Format("GetBetByID received betReference {0}", betID));
            }

            if (GlobalModule.BetsByID == null || GlobalModule.BetsByID.Count == 0)
            {
                return null;
            }

            try
            {
                if (!GlobalModule.BetsByID.TryGetValue(betID, out theBet))
                {
                    return null;
                }
            }
            catch (Exception exc)
            {
                if (GlobalModule.LogErrors)
                {
                    LogException("GetBetByID error:", exc);
                }
                return null;
            }

            return theBet;
        }
        
        /// <summary>
        /// Tries four NTP servers in fixed order and stops at the first that gives a date after 1
        /// January 1900. theCurrentTime starts as the local clock so callers always get a value;
        /// the return is true only when a server answered. Failures of the first three servers are
        /// swallowed, while a failure of the last throws ArgumentException instead of returning
        /// false.
        /// </summary>
        public static bool GetNetworkTime( out DateTime theCurrentTime)
        {
            bool notRead = true;
            DateTime valueDate = new DateTime(1900, 1, 1);

            // Set a default - if we have to get time from PC - can't have a null value
            theCurrentTime = DateTime.Now;
            // Pipex
            try
            {
                theCurrentTime = GetNetworkTime("ntp1.pipex.net");
                // An all-zero transmit timestamp converts to exactly 1900-01-01, so this date
                // check rejects an empty reply and moves on to the next server.
                if (theCurrentTime.Date > valueDate)
                {
                    Utils.LogDebug(GlobalModule.DebugLog, "Time server: ntp1.pipex.net");
                    notRead = false;
                }
            }
            catch
            {
            }

            // Cam Uni
            if (notRead)
            {
                try
                {
                    theCurrentTime = GetNetworkTime("chimera.csx.cam.ac.uk");
                    if (theCurrentTime.Date > valueDate)
                    {
                        Utils.LogDebug(GlobalModule.DebugLog, "Time server: chimera.csx.cam.ac.uk");
                        notRead = false;
                    }
                }
                catch
                {
                }
            }

            // Bristol Uni
            if(notRead)
            {
                try
                {
                    theCurrentTime = GetNetworkTime("dire.bris.ac.uk");
                    if (theCurrentTime.Date > valueDate)
                    {
                        Utils.LogDebug(GlobalModule.DebugLog, "Time server: dire.bris.ac.uk");
                        notRead = false;
                    }
                }
                catch
                {
                }
            }



            // Trinity College Dublin
            if (notRead)
            {
                try
                {
                    theCurrentTime = GetNetworkTime("ntp.maths.tcd.ie");
                    if (theCurrentTime.Date > valueDate)
                    {
                        Utils.LogDebug(GlobalModule.DebugLog, "Time server: ntp.maths.tcd.ie");
                        notRead = false;
                    }
                }
                catch
                {
                    throw new ArgumentException("Could not retrieve current time");
                }
            }

            return !notRead;
        }

        /// <summary>
        /// Resolves the host and queries the first address returned on UDP port 123; a host with no
        /// addresses raises ArgumentException, and DNS or socket errors propagate to the caller.
        /// </summary>
        public static DateTime GetNetworkTime(string ntpServer)
        {
            var addresses = System.Net.Dns.GetHostEntry(ntpServer).AddressList;

            if (addresses == null || addresses.Length == 0)
                throw new ArgumentException("Could not resolve ip address from '" + ntpServer + "'.", "ntpServer");

            return GetNetworkTime(new IPEndPoint(addresses[0], 123));
        }

        /// <summary>
        /// Sends a 48-byte client request and reads the server's transmit timestamp from bytes 40
        /// to 47: four big-endian bytes of whole seconds since 1900, then four of binary fraction.
        /// Network delay is not compensated. The UTC result is shifted by the machine's current UTC
        /// offset, so the returned value is local time.
        /// </summary>
        public static DateTime GetNetworkTime(IPEndPoint ep)
        {
            DateTime requestTime = DateTime.Now;

            // NTP message size (RFC 2030)
            var ntpData = new byte[48];

            //Setting the Leap Indicator, Version Number and Mode values
            ntpData[0] = 0x1B; //LI = 0 (no warning), VN = 3 (IPv4 only), Mode = 3 (Client Mode)

            var socket = new System.Net.Sockets.Socket(System.Net.Sockets.AddressFamily.InterNetwork, System.Net.Sockets.SocketType.Dgram, System.Net.Sockets.ProtocolType.Udp);
            // Receive waits up to 10 seconds and then throws a SocketException, which the caller
            // treats as a failed server.
            socket.ReceiveTimeout = 10000;

            socket.Connect(ep);
            socket.Send(ntpData);
            socket.Receive(ntpData);
            socket.Close();

            byte offsetTransmitTime = 40;
            ulong intPart = 0;
            ulong fractPart = 0;

            // Bytes are assembled big-endian, so 00 00 01 00 gives 256 seconds.
            for (int i = 0; i <= 3; i++)
                intPart = 256 * intPart + ntpData[offsetTransmitTime + i];

            for (int i = 4; i <= 7; i++)
                fractPart = 256 * fractPart + ntpData[offsetTransmitTime + i];

            // The fraction is in units of 2^-32 seconds: a fraction of 0x80000000 adds 500 ms.
            // Multiplying by 1000 before dividing keeps the millisecond part from truncating to
            // zero.
            ulong milliseconds = (intPart * 1000 + (fractPart * 1000) / 0x100000000L);
            var utc = new DateTime(1900, 1, 1).AddMilliseconds((long)milliseconds);

            var localTime = DateTime.Now;
            // The offset is the one in effect now, not at the returned instant; the two only
            // differ when a summer-time change falls in between.
            var utcOffset = TimeZone.CurrentTimeZone.GetUtcOffset(localTime);
            var networkTime = utc + utcOffset;
            return networkTime;
        }

        /// <summary>
        /// Builds the comparison key used for runner names: apostrophes, backticks and spaces
        /// removed, then upper-cased, so "O'Neill Star" becomes "ONEILLSTAR". Null input throws.
        /// </summary>
        public static string GetShortName(string longName)
        {
            return longName.Replace("'", "").Replace("`", "").Replace(" ", "").Trim().ToUpper();
        }

        /// <summary>
        /// Removes each parenthesised part and trims, so "Red Rum (IRE)" gives "Red Rum"; an
        /// unclosed "(" removes everything after it. Null or empty input is returned as is.
        /// Brackets are not nested: "a (b (c) d) e" gives "a  d) e".
        /// </summary>
        public static string RemoveBrackets(string sInput)
        {
            if (String.IsNullOrEmpty(sInput))
            {
                return sInput;
            }

            string sWork = sInput;
            int idx1 = sWork.IndexOf("(");

            while (idx1 >= 0)
            {
                int idx2 = sWork.IndexOf(")", idx1);

                if (idx2 >= 0)
                {
                    sWork = sWork.Remove(idx1, (idx2 - idx1 + 1));
                }
                else
                {
                    sWork = sWork.Remove(idx1, (sWork.Length - idx1));
                }

                idx1 = sWork.IndexOf("(");
            }

            sWork = sWork.Trim();

            return sWork;
        }

        /// <summary>
        /// Removes the literal text "(Res)", case-sensitively; null input throws.
        /// </summary>
        public static string RemoveRes(string sInput)
        {
            return sInput.Replace("(Res)", "");
        }

        public static double ConvertStringToDouble(string sDouble, double defaultValue)
        {
            double number = defaultValue;

            try
            {
                number = Convert.ToDouble(sDouble);
            }
            catch
            {
                number = defaultValue;
            }

            return number;
        }

        /// <summary>
        /// Drops % signs before parsing, so "12.5%" gives 12.5, not 0.125; unparseable text gives
        /// the default. The input must not be null.
        /// </summary>
        public static double ConvertStringOrPctToDouble(string sDouble, double defaultValue)
        {
            // Strip off any percentage
            if (sDouble.Contains("%"))
            {
                sDouble = sDouble.Replace("%", "");
            }

            double number;
            if (!double.TryParse(sDouble, out number))
            {
                return defaultValue;
            }
            return number;
        }

        /// <summary>
        /// Integer counterpart of ConvertStringToDouble: "42" gives 42, "4.2" or "abc" gives the
        /// default, and null gives 0.
        /// </summary>
        public static int CheckInt(string sInt, int defaultValue)
        {
            int number = defaultValue;

            try
            {
                number = Convert.ToInt32(sInt);
            }
            catch
            {
                number = defaultValue;
            }

            return number;
        }

        /// <summary>
        /// True only for non-blank text that parses as a 32-bit integer; the blank check stops null
        /// from counting as numeric through Convert.ToInt32 returning 0.
        /// </summary>
        private static bool IsNumeric(string sInput)
        {
            bool isNumeric = true;

            if (IsBlank(sInput))
            {
                return false;
            }

            try
            {
                Convert.ToInt32(sInput);
            }
            catch
            {
                isNumeric = false;
            }

            return isNumeric;
        }

        /// <summary>
        /// Maps a free-text runner name to the race's display name: a leading number prefix is
        /// removed, the rest normalised with GetShortName and matched against the runners' short
        /// names. If nothing matches, the input is returned unchanged.
        /// </summary>
        public static string AddRunnerNumber(int nRace, string sEntry)
        {
            string outString = sEntry;

            int idx = GetRunnerIndexByName(nRace, GetShortName(StripNumber(sEntry)));
            if (idx >= 0)
            {
                outString = GlobalModule.TodaysBetfairRaces[nRace].Runners[idx].DisplayName;
            }

            return outString;
        }

        /// <summary>
        /// Returns the first runner whose ShortName equals runnerName exactly, or -1; the name must
        /// already be normalised, and the race's Runners array must not be null.
        /// </summary>
        public static int GetRunnerIndexByName(int nRace, string runnerName)
        {
            int rIndex = -1;

            for (int loop = 0; loop < GlobalModule.TodaysBetfairRaces[nRace].Runners.Length && rIndex == -1; loop++)
            {
                if (GlobalModule.TodaysBetfairRaces[nRace].Runners[loop].ShortName == runnerName)
                {
                    rIndex = loop;
                }
            }

            return rIndex;
        }

        /// <summary>
        /// Finds the runner with the given saddlecloth number that also appears in the race's
        /// MarketInfo. Returns -2 when runners are not loaded and -1 when no acceptable match
        /// exists. With ignoreNonRunners true, a match flagged as a non-runner in MarketInfo is
        /// logged and skipped, and the search continues to later runners with the same number.
        /// </summary>
        public static int GetRunnerIndexByTrap(int nRace, int nTrap, bool ignoreNonRunners)
        {
            int rIndex = -1;

            if (GlobalModule.TodaysBetfairRaces[nRace].Runners == null)
            {
                return -2;
            }

            for (int loop = 0; loop < GlobalModule.TodaysBetfairRaces[nRace].Runners.Length && rIndex == -1; loop++)
            {
                int idx = GetMarketInfoRunnerIndexByID(nRace, GlobalModule.TodaysBetfairRaces[nRace].Runners[loop].SelectionID);

                if (GlobalModule.TodaysBetfairRaces[nRace].Runners[loop].Saddlecloth == nTrap && idx >= 0)
                {
                    if (ignoreNonRunners && GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[idx].NonRunner)
                    {
                        if (GlobalModule.LogErrors)
                        {
                            Utils.LogDebug(GlobalModule.DebugLog, string.Format("Runner ({0}) found with correct trap number ({1}) but it is a non-runner", GlobalModule.TodaysBetfairRaces[nRace].Runners[loop].Name, nTrap));
                        }
                    }
                    else
                    {
                        if (GlobalModule.LogErrors)
                        {
                            Utils.LogDebug(GlobalModule.DebugLog, string.Format("Runner ({0}) found with correct trap number ({1})", GlobalModule.TodaysBetfairRaces[nRace].Runners[loop].Name, nTrap));
                        }
                        rIndex = loop;
                    }
                }
            }

            return rIndex;
        }

        /// <summary>
        /// Returns the display name for a selection ID, or an empty string when the race has no
        /// runners or no ID matches.
        /// </summary>
        public static string GetRunnerNameFromID(BetfairRaces race, long nSelectionID)
        {
            string name = string.Empty;

            if (race.Runners == null)
            {
                return String.Empty;
            }

            for (int loop = 0; loop < race.Runners.Length && name == string.Empty; loop++)
            {
                if (race.Runners[loop].SelectionID == nSelectionID)
                {
                    name = race.Runners[loop].DisplayName;
                }
            }

            return name;
        }

        /// <summary>
        /// Index of the runner with this selection ID: -2 when runners are not loaded, -1 when not
        /// found.
        /// </summary>
        public static int GetRunnerIndexByID(int nRace, long nSelectionID)
        {
            int rIndex = -1;

            if (GlobalModule.TodaysBetfairRaces[nRace].Runners == null)
            {
                return -2;
            }

            for (int loop = 0; loop < GlobalModule.TodaysBetfairRaces[nRace].Runners.Length && rIndex == -1; loop++)
            {
                if (GlobalModule.TodaysBetfairRaces[nRace].Runners[loop].SelectionID == nSelectionID)
                {
                    rIndex = loop;
                }
            }

            return rIndex;
        }

        /// <summary>
        /// Normalises the input with StripNumber and GetShortName before comparing, so "3. Red Rum"
        /// matches a stored short name of "REDRUM". MarketInfo and its runner array must be loaded.
        /// </summary>
        public static int GetMarketInfoRunnerIndexByName(int nRace, string runnerName)
        {
            int rIndex = -1;

            for (int loop = 0; loop < GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length && rIndex == -1; loop++)
            {
                if (GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[loop].ShortName == Utils.GetShortName(StripNumber(runnerName)))
                {
                    rIndex = loop;
                }
            }

            return rIndex;
        }

        /// <summary>
        /// Returns -1 both when MarketInfo is missing and when no runner matches; null runner
        /// entries are skipped.
        /// </summary>
        public static int GetMarketInfoRunnerIndexByID(int nRace, long nSelectionID)
        {
            int rIndex = -1;

            if(GlobalModule.TodaysBetfairRaces[nRace].MarketInfo == null)
            { 
                return -1;
            }

            for (int loop = 0; loop < GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length && rIndex == -1; loop++)
            {
                if (GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[loop] != null &&
                    GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[loop].SelectionID == nSelectionID)
                {
                    rIndex = loop;
                }
            }

            return rIndex;
        }
        /// <summary>
        /// Returns the course type recorded in slistRaceData for the race's SLRaceID, or 0 when
        /// that data is not loaded or the ID is not in it.
        /// </summary>
        public static int FindRaceCourseType(int nRace)
        {
            int courseType = 0;   // 0-Flat, 1-National Hunt

            if (GlobalModule.slistRaceData == null)
            {
                return courseType;
            }

            string raceID = GlobalModule.TodaysBetfairRaces[nRace].SLRaceID;
            int idx = GlobalModule.slistRaceData.IndexOfKey(raceID);
            if (idx >= 0)
            {
                RaceData rd = (RaceData)GlobalModule.slistRaceData.GetByIndex(idx);
                courseType = rd.CourseType;
            }

            return courseType;
        }

        /// <summary>
        /// Logs in through GlobalModule.TheAPI. An error string from the API or an empty session
        /// token clears the session and credentials and shows a message; success stores credentials
        /// and token and asks the API whether activation is needed, saving the answer in
        /// newUserDetected. This method does not exit itself, so the caller must check
        /// sessionToken. Any exception is reported as the exchange being unreachable.
        /// </summary>
        public static void LoginToBetfair( string userName, string password, string server)
        {
            string errorString = String.Empty;

            try
            {
                string sessionToken = GlobalModule.TheAPI.Login(userName, password, server, out errorString);
                // An error string takes precedence even when a token was also returned.
                if (!String.IsNullOrEmpty(errorString))
                {
                    MessageBox.Show(String.Format("Login attempted with Betfair account - {0}\n\nBetfair reports {1}", userName, errorString), GlobalModule.programName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    GlobalModule.sessionToken = String.Empty;
                    GlobalModule.userName = String.Empty;
                    GlobalModule.userPassword = String.Empty;
                }
                else if (String.IsNullOrEmpty(sessionToken))
                {
                    GlobalModule.sessionToken = String.Empty;
                    GlobalModule.userName = String.Empty;
                    GlobalModule.userPassword = String.Empty;

                    MessageBox.Show("Unable to log in to Betfair. Login has timed out.\n\nTerminating program", GlobalModule.programName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    GlobalModule.userName = userName;
                    GlobalModule.userPassword = password;
                    GlobalModule.sessionToken = sessionToken;

                    // Set app key type and check for activation
                    GlobalModule.newUserDetected = GlobalModule.TheAPI.IsActivationRequired(true);
                }
            }
            catch (Exception)
            {
                GlobalModule.sessionToken = String.Empty;
                GlobalModule.userName = String.Empty;
                GlobalModule.userPassword = String.Empty;

                MessageBox.Show("Unable to contact Betfair. Betfair may be down.\n\nTerminating program", GlobalModule.programName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        public static int LogNewBet(int nStrategyID, string sStrategyName, int nBet, MonitoredRaces theRace)
        {
            int retCode = 0;

            // theRace.Bets must contain nBet; nothing is written and 0 is returned when the race,
            // its bet list or the bet's reference is missing.
            if (theRace != null && theRace.Bets != null && !String.IsNullOrEmpty(theRace.Bets[nBet].BetReference))
            {
                bool updated = false;
                int attempts = 0;

                while (!updated && attempts < 3)
                {
                    // A fresh connection from GlobalModule.DBConnection is built for each attempt
                    // and closed in finally.
                    System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection(GlobalModule.DBConnection);

                    using (System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand())
                    {
                        conn.Open();

                        try
                        {
                            DateTime betTime = theRace.Bets[nBet].BetDateTime;
                            DateTime raceTime = theRace.StartTime;

                            // OleDb ignores the @names and binds by position, so the AddWithValue
                            // calls below must follow the column order of this statement; times
                            // are stored as local, UTC and UK strings in the current culture's
                            // format.
                            cmd.CommandText = "INSERT INTO BetsPlaced(BetReference, MarketType, DemoMode, StrategyID, StrategyName, BotDate, BetDateTime, BetDateTimeUTC, BetDateTimeUK, RaceDateTime, RaceDateTimeUTC, RaceDateTimeUK, Course, RaceDescription, SelectionID, SelectionName, BetType, Odds, Stake, MarketID, Commission, Discount) VALUES (@betReference, @marketType, @demoMode, @strategyID, @strategyName, @botDate, @betDateTime, @betDateTimeUTC, @betDateTimeUK, @raceDateTime, @raceDateTimeUTC, @raceDateTimeUK, @course, @raceDescription, @selectionID, @selectionName, @betType, @odds, @stake, @markedID, @commission, @discount)";
                            cmd.CommandType = CommandType.Text;
                            cmd.Parameters.Clear();
                            cmd.Parameters.AddWithValue("@betReference", theRace.Bets[nBet].BetReference);
                            cmd.Parameters.AddWithValue("@marketType", theRace.Bets[nBet].MarketType);
                            cmd.Parameters.AddWithValue("@demoMode", theRace.Bets[nBet].TestMode);
                            cmd.Parameters.AddWithValue("@strategyID", nStrategyID);
                            cmd.Parameters.AddWithValue("@strategyName", sStrategyName);
                            cmd.Parameters.AddWithValue("@botDate", GlobalModule.todaysDate);
                            cmd.Parameters.AddWithValue("@betDateTime", betTime.ToString());
                            cmd.Parameters.AddWithValue("@betDateTimeUTC", betTime.ToUniversalTime().ToString());
                            cmd.Parameters.AddWithValue("@betDateTimeUK", ConvertToUKTime(betTime).ToString());
                            cmd.Parameters.AddWithValue("@raceDateTime", raceTime.ToString());
                            cmd.Parameters.AddWithValue("@raceDateTimeUTC", raceTime.ToUniversalTime().ToString());
                            cmd.Parameters.AddWithValue("@raceDateTimeUK", ConvertToUKTime(raceTime).ToString());
                            cmd.Parameters.AddWithValue("@course", Utils.GetShortVersion(theRace.Venue, 30));
                            cmd.Parameters.AddWithValue("@raceDescription", theRace.Description);
                            cmd.Parameters.AddWithValue("@selectionID", theRace.Bets[nBet].SelectionID);
                            cmd.Parameters.AddWithValue("@selectionName", theRace.Bets[nBet].SelectionName);
                            // Anything other than a back bet is written as a lay, "L".
                            if (theRace.Bets[nBet].BetType == (int)TradeType.Back)
                            {
                                cmd.Parameters.AddWithValue("@betType", "B");
                            }
                            else
                            {
                                cmd.Parameters.AddWithValue("@betType", "L");
                            }
                            cmd.Parameters.AddWithValue("@odds", theRace.Bets[nBet].Odds);
                            cmd.Parameters.AddWithValue("@stake", theRace.Bets[nBet].Stake);
                            cmd.Parameters.AddWithValue("@marketID", theRace.Bets[nBet].MarketID);
                            cmd.Parameters.AddWithValue("@commission", theRace.Bets[nBet].Commission);
                            cmd.Parameters.AddWithValue("@discount", theRace.Bets[nBet].Discount);

                            cmd.Connection = conn;

                            cmd.ExecuteNonQuery();
                            // updated ends the retry loop only after ExecuteNonQuery succeeds; a
                            // failed attempt sets the return code to -1 and the loop tries again,
                            // up to three attempts.
                            updated = true;
                        }
                        catch (Exception exc)
                        {
                            if (GlobalModule.LogErrors)
                            {
                                LogException("LogNewBet failed to store new bet", exc);
                            }
                            retCode = -1;
                        }
                        finally
                        {
                            conn.Close();
                        }
                        attempts++;
                    }
                }
            }

            return retCode;
        }

        /// <summary>
        /// Returns at most maxChars leading characters, so "Kempton Park" with 7 gives "Kempton";
        /// the input must not be null.
        /// </summary>
        private static string GetShortVersion(string input, int maxChars)
        {
            int len = (input.Length > maxChars) ? maxChars : input.Length;
            return input.Substring(0, len);
        }

        /// <summary>
        /// Supplies a GBP account with no discount or points when no account details were obtained,
        /// so later stake checks have a currency to read; existing details are left alone.
        /// </summary>
        public static void SetMinimumStake()
        {
            if (GlobalModule.AccountDetails == null)
            {
                GlobalModule.AccountDetails = new TBEAccountDetails();    // Default
                GlobalModule.AccountDetails.DiscountRate = 0;
                GlobalModule.AccountDetails.PointsBalance = 0;
                GlobalModule.AccountDetails.CurrencyCode = "GBP";
                GlobalModule.AccountDetails.Currency = new TBECurrency("GBP", 10, 1, 2);
            }
        }

        /// <summary>
        /// Shifts the machine clock by LocalClockOffset milliseconds from now, so an offset of
        /// -1500 sets it 1.5 seconds back. The fields come from local time because SetLocalTime
        /// takes local, not UTC, values, and the process needs the right to change the system time
        /// for the call to have effect.
        /// </summary>
        public static void SetTime(double LocalClockOffset)
        {
            SYSTEMTIME systime = new SYSTEMTIME();
            DateTime newSysTime = DateTime.Now.AddMilliseconds(LocalClockOffset);

            systime.year = (short)newSysTime.Year;
            systime.month = (short)newSysTime.Month;
            systime.dayOfWeek = (short)newSysTime.DayOfWeek;
            systime.day = (short)newSysTime.Day;
            systime.hour = (short)newSysTime.Hour;
            systime.minute = (short)newSysTime.Minute;
            systime.second = (short)newSysTime.Second;
            systime.milliseconds = (short)newSysTime.Millisecond;
            SetLocalTime(ref systime);
        }

        /// <summary>
        /// Rebuilds the currency table from scratch; clearing first means repeated calls do not hit
        /// Add's duplicate-key exception. Keys are upper-case codes, which is the form GetCurrency
        /// looks up, and this must run before GetAccountDetails.
        /// </summary>
        public static void InitialiseCurrencies()
        {
            if (GlobalModule.Currencies == null)
            {
                GlobalModule.Currencies = new Dictionary<string, TBECurrency>();
            }
            GlobalModule.Currencies.Clear();

            GlobalModule.Currencies.Add("GBP", new TBECurrency("GBP", 10, 0, 1));
            GlobalModule.Currencies.Add("EUR", new TBECurrency("EUR", 10, 0, 1));
            GlobalModule.Currencies.Add("USD", new TBECurrency("USD", 20, 0, 1));
            GlobalModule.Currencies.Add("HKD", new TBECurrency("HKD", 125, 0, 10));
            GlobalModule.Currencies.Add("AUD", new TBECurrency("AUD", 30, 0, 5));
            GlobalModule.Currencies.Add("CAD", new TBECurrency("CAD", 30, 0, 2));
            GlobalModule.Currencies.Add("DKK", new TBECurrency("DKK", 150, 0, 15));
            GlobalModule.Currencies.Add("NOK", new TBECurrency("NOK", 150, 0, 10));
            GlobalModule.Currencies.Add("SEK", new TBECurrency("SEK", 150, 0, 15));
            GlobalModule.Currencies.Add("SGD", new TBECurrency("SGD", 30, 0, 2));
            GlobalModule.Currencies.Add("RON", new TBECurrency("RON", 50, 0, 5));
            GlobalModule.Currencies.Add("BRL", new TBECurrency("BRL", 50, 0, 5));
            GlobalModule.Currencies.Add("MXN", new TBECurrency("MXN", 300, 0, 30));
            GlobalModule.Currencies.Add("PEN", new TBECurrency("PEN", 50, 0, 5));
            GlobalModule.Currencies.Add("HUF", new TBECurrency("HUF", 4000, 0, 400));
            GlobalModule.Currencies.Add("ISK", new TBECurrency("ISK", 1750, 0, 350));
            GlobalModule.Currencies.Add("NZD", new TBECurrency("NZD", 10, 0, 2));
            GlobalModule.Currencies.Add("ARS", new TBECurrency("ARS", 500, 0, 100));
            GlobalModule.Currencies.Add("GEL", new TBECurrency("GEL", 50, 0, 10));
        }

        /// <summary>
        /// Writes buffered messages to the debug log oldest first until the buffer is empty. Each
        /// head entry is logged and then removed under logObject, and the count is re-read inside
        /// the lock, so entries added during the flush are written too. Nothing happens when the
        /// buffer is empty or no debug log exists.
        /// </summary>
        public static void FlushGlobalLog()
        {
            if (GlobalLog == null || GlobalLog.Count == 0)
            {
                return;
            }

            if (GlobalModule.DebugLog == null)
            {
                return;
            }

            int theCount = GlobalLog.Count;

            while (theCount > 0)
            {
                GlobalModule.DebugLog.LogDebug(GlobalLog[0]);
                lock (logObject)
                {
                    GlobalLog.RemoveAt(0);
                    theCount = GlobalLog.Count;
                }
            }
        }

        /// <summary>
        /// Writes to the given logger only when LogErrors is on and the logger exists; exceptions
        /// from the logger are swallowed so diagnostic output cannot interrupt the calling code.
        /// </summary>
        public static void LogDebug(AsyncLogger logger, string message)
        {
            if (GlobalModule.LogErrors)
            { 
                if (logger != null)
                {
                    try
                    {
                        logger.LogDebug(message);
                    }
                    catch
                    {
                        // Ignore
                    }
                }
            }
        }

        public static void LogError(string message)
        {
            // 13/01/13 - Added extra check
            if (GlobalModule.LogErrors && GlobalModule.ErrorLog != null)
            {
                // Unlike LogDebug there is no catch here, so an exception from the error log
                // reaches the caller.
                GlobalModule.ErrorLog.LogError(message);
            }
        }

        /// <summary>
        /// Builds one multi-line entry from the message, the exception's and inner exception's
        /// messages, source, stack trace and target method, and sends it to the error log when
        /// LogErrors is on. If writing fails, a short note goes to the debug log instead. e must
        /// not be null.
        /// </summary>
        public static void LogException(string message, Exception e)
        {
            if (GlobalModule.LogErrors)
            {
                string errMsg = string.Format("{0}\nException: {1}\nInnerException: {2}\nSource: {3}\nStackTrace: {4}\nTargetSite: {5}",
                    message, e.Message, e.InnerException == null ? string.Empty : e.InnerException.Message, e.Source, e.StackTrace, e.TargetSite);

                if (GlobalModule.ErrorLog != null)
                {
                    try
                    {
                        GlobalModule.ErrorLog.LogError(errMsg);
                    }
                    catch (Exception)
                    {
                        GlobalModule.DebugLog.LogDebug("Failed out output error message to log!");
                    }
                }
            }
        }

        /// <summary>
        /// Appends each runner's short name for the race, one per line, to the named system's daily
        /// debug file; skipped when logging is off and silent on failure.
        /// </summary>
        public static void LogRaceRunners(string system, int nRace)
        {
            if (GlobalModule.LogErrors)
            {
                StreamWriter sw = null;

                try
                {
                    sw = new StreamWriter(string.Format("{0}/Logs/{1}_Debug_{2}.txt", Application.StartupPath, system, GlobalModule.todaysDate), true);

                    if (GlobalModule.TodaysBetfairRaces[nRace].Runners != null)
                    {
                        for (int idx = 0; idx < GlobalModule.TodaysBetfairRaces[nRace].Runners.Length; idx++)
                        {
                            sw.WriteLine(GlobalModule.TodaysBetfairRaces[nRace].Runners[idx].ShortName);
                        }
                    }
                }
                catch
                {
                    // Ignore
                }
                finally
                {
                    if (sw != null)
                    {
                        sw.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Appends a time stamp and the full details of each monitored runner between ========
        /// markers to the named system's daily debug file; write failures are ignored.
        /// </summary>
        public static void LogRunnerDetails(string system, MonitoredRaces theRace)
        {
            if (GlobalModule.LogErrors && theRace != null && theRace.Runners != null)
            {
                StreamWriter sw = null;

                try
                {
                    sw = new StreamWriter(string.Format("{0}/Logs/{1}_Debug_{2}.txt", Application.StartupPath, system, GlobalModule.todaysDate), true);

                    sw.WriteLine(String.Format("{0:HH:mm:ss.fff}: ", DateTime.Now));

                    sw.WriteLine(string.Format("========="));

                    for (int loop = 0; loop < theRace.Runners.Count; loop++)
                    {
                        DumpRunnerDetails(sw, theRace.Runners[loop]);
                    }

                    sw.WriteLine(string.Format("========="));
                }
                catch
                {
                    // Ignore
                }
                finally
                {
                    if (sw != null)
                    {
                        sw.Close();
                    }
                }
            }

            // Runs pending window messages on every call, even when nothing was logged.
            Application.DoEvents();
        }

        /// <summary>
        /// Renders each table as a name line followed by its rows, one tab-indented cell per line
        /// with a blank line after each row; a null data set throws.
        /// </summary>
        public static string OutputDataSet(DataSet dataSet)
        {
            // List all input tables.
            string outputTables = string.Empty;

            foreach (DataTable table in dataSet.Tables)
            {
                outputTables += String.Format("\nTableName: {0}\n", table.TableName);
                foreach (DataRow row in table.Rows)
                {
                    foreach (DataColumn col in table.Columns)
                    {

                        outputTables += String.Format("\t {0}\n", row[col]);
                    }
                    outputTables += "\n";
                }
            }

            return outputTables;
        }

        /// <summary>
        /// Joins values to two decimals with commas, so {1.5, 2} gives "1.50,2.00"; an empty array
        /// gives an empty string and null throws.
        /// </summary>
        public static string OutputDArrayString(double[] arrayDetails)
        {
            string returnString = string.Empty;

            for (int idx = 0; idx < arrayDetails.Length; idx++)
            {
                if (idx == 0)
                {
                    returnString = arrayDetails[idx].ToString("F2");
                }
                else
                {
                    returnString += string.Format(",{0:F2}", arrayDetails[idx]);
                }
            }

            return returnString;
        }

        /// <summary>
        /// Comma-joined integers in the same layout as the double version, for example "3,7,12".
        /// </summary>
        public static string OutputIArrayString(int[] arrayDetails)
        {
            string returnString = string.Empty;

            for (int idx = 0; idx < arrayDetails.Length; idx++)
            {
                if (idx == 0)
                {
                    returnString = arrayDetails[idx].ToString("0");
                }
                else
                {
                    returnString += string.Format(",{0:0}", arrayDetails[idx]);
                }
            }

            return returnString;
        }

        /// <summary>
        /// Long overload with the same comma-joined layout.
        /// </summary>
        public static string OutputIArrayString(long[] arrayDetails)
        {
            string returnString = string.Empty;

            for (int idx = 0; idx < arrayDetails.Length; idx++)
            {
                if (idx == 0)
                {
                    returnString = arrayDetails[idx].ToString("0");
                }
                else
                {
                    returnString += string.Format(",{0:0}", arrayDetails[idx]);
                }
            }

            return returnString;
        }

        /// <summary>
        /// Comma-joined trimmed strings with "[]" standing for null entries, so {" a ", null} gives
        /// "a,[]".
        /// </summary>
        public static string OutputSArrayString(string[] arrayDetails)
        {
            string returnString = string.Empty;

            for (int idx = 0; idx < arrayDetails.Length; idx++)
            {
                if (idx == 0)
                {
                    if (arrayDetails[idx] != null)
                    {
                        returnString = arrayDetails[idx].Trim();
                    }
                    else
                    {
                        returnString = "[]";
                    }
                }
                else
                {
                    if (arrayDetails[idx] != null)
                    {
                        returnString += string.Format(",{0}", arrayDetails[idx].Trim());
                    }
                    else
                    {
                        returnString += ",[]";
                    }
                }
            }

            return returnString;
        }

        /// <summary>
        /// Logs the race description followed by each runner name on its own line to the given
        /// system's debug log; null entries show as [].
        /// </summary>
        public static void OutputBFRArray(int nRace, int nSys, BetfairRunnerInfo[] arrayDetails)
        {
            string sString = GlobalModule.TodaysBetfairRaces[nRace].Description;

            for (int idx = 0; idx < arrayDetails.Length; idx++)
            {
                if (arrayDetails[idx] != null)
                {
                    sString += string.Format("\n{0}", arrayDetails[idx].Name);
                }
                else
                {
                    sString += "\n[]";
                }
            }

            Utils.LogDebug(GlobalModule.bettingSystems[nSys].DebugLog, sString);
        }

        /// <summary>
        /// Same as OutputBFRArray for a list of monitored runners.
        /// </summary>
        public static void OutputMRRArray(int nRace, int nSys, List<MonitoredRunners> arrayDetails)
        {
            string sString = GlobalModule.TodaysBetfairRaces[nRace].Description;

            for (int idx = 0; idx < arrayDetails.Count; idx++)
            {
                if (arrayDetails[idx] != null)
                {
                    sString += string.Format("\n{0}", arrayDetails[idx].Name);
                }
                else
                {
                    sString += "\n[]";
                }
            }

            Utils.LogDebug(GlobalModule.bettingSystems[nSys].DebugLog, sString);
        }

        /// <summary>
        /// Pipe-joined IDs, so {12, 34} gives "12|34"; an empty list gives an empty string.
        /// </summary>
        public static string OutputLongList(List<long> theList)
        {
            string listAsString = string.Empty;

            for (int loop = 0; loop < theList.Count; loop++)
            {
                if (loop == 0)
                {
                    listAsString = theList[loop].ToString();
                }
                else
                {
                    listAsString = listAsString + "|" + theList[loop].ToString();
                }
            }

            return listAsString;
        }

        /// <summary>
        /// Logs each ID with the matching runner name on its own line to the global debug log; IDs
        /// with no matching runner get an empty name.
        /// </summary>
        public static void OutputLongList(int nRace, List<long> theList)
        {
            string sString = string.Empty;

            for (int loop = 0; loop < theList.Count; loop++)
            {
                sString += string.Format("\n{0} - {1}", theList[loop], GetSelectionByID(nRace, theList[loop]));
            }

            Utils.LogDebug(GlobalModule.DebugLog, sString);
        }

        /// <summary>
        /// Logs "race : prompt - id|id" to the given logger, for example "4 : Selected - 12|34".
        /// </summary>
        public static void OutputLongList(AsyncLogger logger, string sPrompt, int nRace, List<long> longList)
        {
            string listAsString = string.Empty;

            for (int loop = 0; loop < longList.Count; loop++)
            {
                if (loop == 0)
                {
                    listAsString = longList[loop].ToString();
                }
                else
                {
                    listAsString = String.Format("{0}|{1}", listAsString, longList[loop]);
                }
            }

            listAsString = String.Format("{0} : {1} - {2}", nRace, sPrompt, listAsString);

            Utils.LogDebug(logger, listAsString);
        }

        /// <summary>
        /// Pipe-joined int values in the same layout as OutputLongList.
        /// </summary>
        public static string OutputIntList(List<int> theList)
        {
            string listAsString = string.Empty;

            for (int loop = 0; loop < theList.Count; loop++)
            {
                if (loop == 0)
                {
                    listAsString = theList[loop].ToString();
                }
                else
                {
                    listAsString = listAsString + "|" + theList[loop].ToString();
                }
            }

            return listAsString;
        }

        /// <summary>
        /// Logs each value with the runner name found for it as a selection ID, one per line, to
        /// the global debug log.
        /// </summary>
        public static void OutputIntList(int nRace, List<int> intList)
        {
            string sString = string.Empty;

            for (int loop = 0; loop < intList.Count; loop++)
            {
                sString += string.Format("\n{0} - {1}", intList[loop], GetSelectionByID(nRace, intList[loop]));
            }

            Utils.LogDebug(GlobalModule.DebugLog, sString);
        }

        /// <summary>
        /// Logs "race : prompt - value|value" to the given logger, as the long version does.
        /// </summary>
        public static void OutputIntList(AsyncLogger logger, string sPrompt, int nRace, List<int> intList)
        {
            string listAsString = string.Empty;

            for (int loop = 0; loop < intList.Count; loop++)
            {
                if (loop == 0)
                {
                    listAsString = intList[loop].ToString();
                }
                else
                {
                    listAsString = String.Format("{0}|{1}", listAsString, intList[loop]);
                }
            }

            listAsString = String.Format("{0} : {1} - {2}", nRace, sPrompt, listAsString);

            Utils.LogDebug(logger, listAsString);
        }

        /// <summary>
        /// Each entry is preceded by a newline, so a non-empty result starts with one; null entries
        /// show as [] and a null list throws.
        /// </summary>
        public static string OutputStringList(List<string> sList)
        {
            string sString = string.Empty;

            for (int loop = 0; loop < sList.Count; loop++)
            {
                if (sList[loop] != null)
                {
                    sString += string.Format("\n{0}", sList[loop]);
                }
                else
                {
                    sString += "\n[]";
                }
            }

            return sString;
        }

        /// <summary>
        /// Returns the runner's Name, not DisplayName, for the ID, or an empty string when not
        /// found; the race's runner array must be loaded.
        /// </summary>
        private static string GetSelectionByID(int nRace, long nSelectionID)
        {
            string name = string.Empty;

            for (int loop = 0; loop < GlobalModule.TodaysBetfairRaces[nRace].Runners.Length && name == string.Empty; loop++)
            {
                if (GlobalModule.TodaysBetfairRaces[nRace].Runners[loop].SelectionID == nSelectionID)
                {
                    name = GlobalModule.TodaysBetfairRaces[nRace].Runners[loop].Name;
                }
            }

            return name;
        }

        /// <summary>
        /// Logs a header marking the arrays as reordered or original, then one comma-separated line
        /// per index; every array must be at least as long as dOdds or the loop throws.
        /// </summary>
        public static void OutputArrays1(bool reOrdered, int nSys, int nRace, double[] dBFOdds, double[] dOdds, long[] nSelectionIDs, double[] dMatchedAmounts, double[] dMatchedPercentages)
        {
            if (reOrdered)
            {
                Utils.LogDebug(GlobalModule.bettingSystems[nSys].DebugLog, string.Format("{0}-{1}: Reordered", nSys, nRace));
            }
            else
            {
                Utils.LogDebug(GlobalModule.bettingSystems[nSys].DebugLog, string.Format("{0}-{1}: Original", nSys, nRace));
            }

            for (int idx = 0; idx < dOdds.Length; idx++)
            {
                string sString = string.Format("{0},{1},{2},{3},{4}", dBFOdds[idx], dOdds[idx], nSelectionIDs[idx], dMatchedAmounts[idx], dMatchedPercentages[idx]);
                Utils.LogDebug(GlobalModule.bettingSystems[nSys].DebugLog, sString);
            }
        }

        /// <summary>
        /// Same as OutputArrays1, with nBFIndex as the first column.
        /// </summary>
        public static void OutputArrays2(bool reOrdered, int nSys, int nRace, int[] nBFIndex, double[] dOdds, long[] nSelectionIDs, double[] dMatchedAmounts, double[] dMatchedPercentages)
        {
            if (reOrdered)
            {
                Utils.LogDebug(GlobalModule.bettingSystems[nSys].DebugLog, string.Format("{0}-{1}: Reordered", nSys, nRace));
            }
            else
            {
                Utils.LogDebug(GlobalModule.bettingSystems[nSys].DebugLog, string.Format("{0}-{1}: Original", nSys, nRace));
            }

            for (int idx = 0; idx < dOdds.Length; idx++)
            {
                string sString = string.Format("{0},{1},{2},{3},{4}", nBFIndex[idx], dOdds[idx], nSelectionIDs[idx], dMatchedAmounts[idx], dMatchedPercentages[idx]);
                Utils.LogDebug(GlobalModule.bettingSystems[nSys].DebugLog, sString);
            }
        }

        /// <summary>
        /// Same layout as OutputArrays1 without the first column.
        /// </summary>
        public static void OutputArrays3(bool reOrdered, int nSys, int nRace, double[] dOdds, long[] nSelectionIDs, double[] dMatchedAmounts, double[] dMatchedPercentages)
        {
            if (reOrdered)
            {
                Utils.LogDebug(GlobalModule.bettingSystems[nSys].DebugLog, string.Format("{0}-{1}: Reordered", nSys, nRace));
            }
            else
            {
                Utils.LogDebug(GlobalModule.bettingSystems[nSys].DebugLog, string.Format("{0}-{1}: Original", nSys, nRace));
            }

            for (int idx = 0; idx < dOdds.Length; idx++)
            {
                string sString = string.Format("{0},{1},{2},{3}", dOdds[idx], nSelectionIDs[idx], dMatchedAmounts[idx], dMatchedPercentages[idx]);
                Utils.LogDebug(GlobalModule.bettingSystems[nSys].DebugLog, sString);
            }
        }

        /// <summary>
        /// Maps the slash forms of standard to slow and standard to fast going to their "to"
        /// wording. The switch matches the raw input exactly and case-sensitively, and any other
        /// value is returned unchanged; null or empty input is returned as is.
        /// </summary>
        public static string NormaliseGoing(string going)
        {
            if (String.IsNullOrEmpty(going))
            {
                return going;
            }

            string outGoing = Utils.RemoveBrackets(going).Trim();

            // Shortcuts
            switch (going)
            {
                case "standard / slow":
                    outGoing = "standard to slow";
                    break;
                case "standard/slow":
                    outGoing = "standard to slow";
                    break;
                case "standard / fast":
                    outGoing = "standard to fast";
                    break;
                case "standard/fast":
                    outGoing = "standard to fast";
                    break;
                default:
                    outGoing = going;
                    break;
            }

            return outGoing;
        }

        /// <summary>
        /// Serialises the criteria to XML text; the stream is rewound to position 0 before reading,
        /// without which ReadToEnd would start at the end and return an empty string.
        /// </summary>
        public static string BetCriteriaToString(BetCriteria Criteria)
        {
            XmlSerializer ser = new XmlSerializer(typeof(BetCriteria));
            string outCriteria;

            using (MemoryStream ms = new MemoryStream())
            {
                ser.Serialize(ms, Criteria);
                ms.Position = 0;
                outCriteria = new StreamReader(ms).ReadToEnd();
            }

            return outCriteria;
        }

        /// <summary>
        /// Same XML round trip as BetCriteriaToString, for BetParameters.
        /// </summary>
        public static string BetParametersToString(BetParameters Parameters)
        {
            XmlSerializer ser = new XmlSerializer(typeof(BetParameters));
            string outParameters;

            using (MemoryStream ms = new MemoryStream())
            {
                ser.Serialize(ms, Parameters);
                ms.Position = 0;
                outParameters = new StreamReader(ms).ReadToEnd();
            }

            return outParameters;
        }

        /// <summary>
        /// Hands the URL to the operating system, which opens it with the default handler
        /// registered for that kind of address.
        /// </summary>
        public static void ShowWebPage(string sURL)
        {
            System.Diagnostics.Process.Start(sURL);
        }

        /// <summary>
        /// Returns the API client ID, or "unknown" when the API raises APINGException; other
        /// exception types propagate.
        /// </summary>
        public static string GetClientID()
        {
            string clientID = "unknown";
            try
            {
                clientID = GlobalModule.TheAPI.GetClientID();
            }
            catch (APINGException exc)
            {
                clientID = "unknown";
                if (GlobalModule.LogErrors)
                {
                    LogException("Unable to get Client ID", exc);
                }
            }

            return clientID;
        }

        /// <summary>
        /// Adds each bet's selection ID to AttemptedBets unless already present, creating the list
        /// on first use, so the list holds each ID once.
        /// </summary>
        public static void StoreAttemptedBets(MonitoredRaces theRace)
        {
            for (int loop = 0; loop < theRace.Bets.Count; loop++)
            {
                if (theRace.AttemptedBets == null || !theRace.AttemptedBets.Contains(theRace.Bets[loop].SelectionID))
                {
                    if (theRace.AttemptedBets == null)
                    {
                        theRace.AttemptedBets = new List<long>();
                    }
                    theRace.AttemptedBets.Add(theRace.Bets[loop].SelectionID);
                }
            }
        }

        /// <summary>
        /// Same de-duplicating add into ProcessingIDs; ClearProcessingIDs removes those entries
        /// again.
        /// </summary>
        public static void StoreProcessingIDs(MonitoredRaces theRace)
        {
            for (int loop = 0; loop < theRace.Bets.Count; loop++)
            {
                if (theRace.ProcessingIDs == null || !theRace.ProcessingIDs.Contains(theRace.Bets[loop].SelectionID))
                {
                    if (theRace.ProcessingIDs == null)
                    {
                        theRace.ProcessingIDs = new List<long>();
                    }
                    theRace.ProcessingIDs.Add(theRace.Bets[loop].SelectionID);
                }
            }
        }

        /// <summary>
        /// Removes ASCII letters only, so "5f" gives "5"; digits, punctuation and accented letters
        /// remain.
        /// </summary>
        public static string StripAZ(string text)
        {
            string pattern = "[A-Za-z]";
            return Regex.Replace(text, pattern, string.Empty);
        }

        /// <summary>
        /// Deletes anything from &lt; to the nearest &gt;, across newlines, so
        /// "&lt;b&gt;Red&lt;/b&gt; Rum" gives "Red Rum"; entities such as &amp;amp; are left as
        /// they are.
        /// </summary>
        public static string StripHTML(string htmlString)
        {
            string pattern = "<(.|\\n)*?>";
            return Regex.Replace(htmlString, pattern, string.Empty);
        }

        /// <summary>
        /// Removes a leading runner number such as "3." or "1A.": the text before the first dot,
        /// with A, B and C removed in either case, must parse as an integer. "3. Red Rum" gives
        /// "Red Rum", while "Mr. Bojangles" keeps its prefix because "Mr" is not numeric. Input
        /// without a dot is returned unchanged; null throws.
        /// </summary>
        public static string StripNumber(string sInput)
        {
            string sOutput = sInput;
            string[] sSplit = sInput.Split(new char[] { '.' });

            if (sSplit.Length > 1)
            {
                sSplit[0] = sSplit[0].Replace("A", "");
                sSplit[0] = sSplit[0].Replace("a", "");
                sSplit[0] = sSplit[0].Replace("B", "");
                sSplit[0] = sSplit[0].Replace("b", "");
                sSplit[0] = sSplit[0].Replace("C", "");
                sSplit[0] = sSplit[0].Replace("c", "");
                if (IsNumeric(sSplit[0]))
                {
                    int idx = sInput.IndexOf('.');
                    if (idx >= 0)
                    {
                        idx += 1;
                        sOutput = sInput.Substring(idx, sInput.Length - idx).Trim();
                    }
                }
            }

            return sOutput;
        }

        /// <summary>
        /// Removes one occurrence of each bet's selection ID from ProcessingIDs; IDs that are not
        /// present are ignored.
        /// </summary>
        public static void ClearProcessingIDs(MonitoredRaces theRace)
        {
            for (int loop = 0; loop < theRace.Bets.Count; loop++)
            {
                if (theRace.ProcessingIDs != null && theRace.ProcessingIDs.Contains(theRace.Bets[loop].SelectionID))
                {
                    int idx = theRace.ProcessingIDs.IndexOf(theRace.Bets[loop].SelectionID);
                    theRace.ProcessingIDs.RemoveAt(idx);
                }
            }
        }

        public static void DeleteMessage()
        {
        }

        /// <summary>
        /// Index in the race's MatchedBets of the bet whose BetId equals the given value, or -1 for
        /// a blank value, a null list or no match. Items are cast to TBEBet, so the list must hold
        /// only that type.
        /// </summary>
        public static int GetMatchedBetIndex(int nRace, string betReference)
        {
            int rIndex = -1;

            if (String.IsNullOrEmpty(betReference))
            {
                return -1;
            }

            for (int loop = 0; GlobalModule.TodaysBetfairRaces[nRace].MatchedBets != null && loop < GlobalModule.TodaysBetfairRaces[nRace].MatchedBets.Count && rIndex == -1; loop++)
            {
                if (((TBEBet)GlobalModule.TodaysBetfairRaces[nRace].MatchedBets[loop]).BetId == betReference)
                {
                    rIndex = loop;
                }
            }

            return rIndex;
        }

        /// <summary>
        /// Same search in UnmatchedBets, without the blank check, so a null value matches a bet
        /// whose BetId is null.
        /// </summary>
        public static int GetUnmatchedBetIndex(int nRace, string betReference)
        {
            int rIndex = -1;

            for (int loop = 0; GlobalModule.TodaysBetfairRaces[nRace].UnmatchedBets != null && loop < GlobalModule.TodaysBetfairRaces[nRace].UnmatchedBets.Count && rIndex == -1; loop++)
            {
                if (((TBEBet)GlobalModule.TodaysBetfairRaces[nRace].UnmatchedBets[loop]).BetId == betReference)
                {
                    rIndex = loop;
                }
            }

            return rIndex;
        }

        /// <summary>
        /// Same search in LapsedBets, also without the blank check.
        /// </summary>
        public static int GetLapsedBetIndex(int nRace, string betReference)
        {
            int rIndex = -1;

            for (int loop = 0; GlobalModule.TodaysBetfairRaces[nRace].LapsedBets != null && loop < GlobalModule.TodaysBetfairRaces[nRace].LapsedBets.Count && rIndex == -1; loop++)
            {
                if (((TBEBet)GlobalModule.TodaysBetfairRaces[nRace].LapsedBets[loop]).BetId == betReference)
                {
                    rIndex = loop;
                }
            }

            return rIndex;
        }

        /// <summary>
        /// Same search in VoidBets, also without the blank check.
        /// </summary>
        public static int GetVoidBetIndex(int nRace, string betReference)
        {
            int rIndex = -1;

            for (int loop = 0; GlobalModule.TodaysBetfairRaces[nRace].VoidBets != null && loop < GlobalModule.TodaysBetfairRaces[nRace].VoidBets.Count && rIndex == -1; loop++)
            {
                if (((TBEBet)GlobalModule.TodaysBetfairRaces[nRace].VoidBets[loop]).BetId == betReference)
                {
                    rIndex = loop;
                }
            }

            return rIndex;
        }

        /// <summary>
        /// Same search over the SettledBets array, whose entries are read without a cast.
        /// </summary>
        public static int GetSettledBetIndex(int nRace, string betReference)
        {
            int rIndex = -1;

            for (int loop = 0; GlobalModule.TodaysBetfairRaces[nRace].SettledBets != null && loop < GlobalModule.TodaysBetfairRaces[nRace].SettledBets.Length && rIndex == -1; loop++)
            {
                if (GlobalModule.TodaysBetfairRaces[nRace].SettledBets[loop].BetId == betReference)
                {
                    rIndex = loop;
                }
            }

            return rIndex;
        }

        /// <summary>
        /// Unless NoProxyCredentials is set, gives the vendor service and its proxy the logged-on
        /// Windows user's default credentials.
        /// </summary>
        public static void SetVendorProxyCredentials(VendorService vendorService)
        {
            if (!GlobalModule.NoProxyCredentials)
            {
                vendorService.Credentials = CredentialCache.DefaultCredentials;
                vendorService.Proxy.Credentials = CredentialCache.DefaultCredentials;
            }
        }

        /// <summary>
        /// Encrypts UTF-16 text with Rijndael using a key and IV derived from Password by
        /// PasswordDeriveBytes, and returns Base64. The first 32 derived bytes become the key and
        /// the next 16 the IV, so Decrypt must request them in the same order, with the same salt,
        /// to obtain matching values.
        /// </summary>
        public static string Encrypt(string clearText, string Password)
        {
            byte[] clearBytes = System.Text.Encoding.Unicode.GetBytes(clearText);
            System.Security.Cryptography.PasswordDeriveBytes pdb = new System.Security.Cryptography.PasswordDeriveBytes(Password, new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 });

            return Convert.ToBase64String(Encrypt(clearBytes, pdb.GetBytes(32), pdb.GetBytes(16)));
        }

        /// <summary>
        /// Reverses Encrypt: decode the Base64, derive the same 32-byte key and 16-byte IV from
        /// Password, decrypt and read the bytes as UTF-16. Malformed Base64 throws FormatException
        /// before any decryption.
        /// </summary>
        public static string Decrypt(string cipherText, string Password)
        {
            byte[] cipherBytes = Convert.FromBase64String(cipherText);
            System.Security.Cryptography.PasswordDeriveBytes pdb = new System.Security.Cryptography.PasswordDeriveBytes(Password, new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 });
            byte[] decryptedData = Decrypt(cipherBytes, pdb.GetBytes(32), pdb.GetBytes(16));

            return System.Text.Encoding.Unicode.GetString(decryptedData);
        }

        /// <summary>
        /// Rijndael.Create defaults to CBC with PKCS7 padding; closing the CryptoStream writes the
        /// final padded block, which must happen before ms.ToArray is read or the output would be
        /// short.
        /// </summary>
        public static byte[] Encrypt(byte[] clearData, byte[] Key, byte[] IV)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                System.Security.Cryptography.Rijndael alg = System.Security.Cryptography.Rijndael.Create();
                alg.Key = Key;
                alg.IV = IV;

                using (System.Security.Cryptography.CryptoStream cs = new System.Security.Cryptography.CryptoStream(ms, alg.CreateEncryptor(), System.Security.Cryptography.CryptoStreamMode.Write))
                {
                    cs.Write(clearData, 0, clearData.Length);
                    cs.Close();
                }
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Writing ciphertext through a decrypting stream leaves plain bytes in ms; Close processes
        /// the last block and strips its padding before ToArray reads the result.
        /// </summary>
        public static byte[] Decrypt(byte[] cipherData, byte[] Key, byte[] IV)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                System.Security.Cryptography.Rijndael alg = System.Security.Cryptography.Rijndael.Create();
                alg.Key = Key;
                alg.IV = IV;
                using (System.Security.Cryptography.CryptoStream cs = new System.Security.Cryptography.CryptoStream(ms, alg.CreateDecryptor(), System.Security.Cryptography.CryptoStreamMode.Write))
                {
                    cs.Write(cipherData, 0, cipherData.Length);
                    cs.Close();
                }

                return ms.ToArray();
            }
        }

        /// <summary>
        /// Adds a certificate check to HTTPS connections made through ServicePointManager; each
        /// call adds another handler to the callback chain.
        /// </summary>
        public static void SetCertificatePolicy()
        {
            ServicePointManager.ServerCertificateValidationCallback += RemoteCertificateValidate;
        }

        /// <summary>
        /// Accepts a server certificate only when the platform reported no name-mismatch, chain or
        /// missing-certificate errors.
        /// </summary>
        private static bool RemoteCertificateValidate(
            object sender, X509Certificate cert,
            System.Security.Cryptography.X509Certificates.X509Chain chain,
            System.Net.Security.SslPolicyErrors error)
        {
            return error == System.Net.Security.SslPolicyErrors.None;
        }

        /// <summary>
        /// Adds nCount to all three counters under a lock on the Counters object, so any other code
        /// updating them must lock the same instance.
        /// </summary>
        public static void UpdateCounters(int nCount, Counters theCounters)
        {
            lock (theCounters)
            {
                theCounters.totalRequests += nCount;
                theCounters.requestsPerSec += nCount;
                theCounters.requestsPerMinute += nCount;
            }
        }
        /// <summary>
        /// Returns the parsed date, or defaultValue when the trimmed text is not a date in the
        /// current culture; null input throws at Trim.
        /// </summary>
        public static DateTime GetDate(string input, DateTime defaultValue)
        {
            DateTime output = defaultValue;

            if (!DateTime.TryParse(input.Trim(), out output))
            {
                return defaultValue;
            }

            return output;
        }

        /// <summary>
        /// Integer counterpart of GetDate: " 42 " gives 42, while non-integer text gives the
        /// default.
        /// </summary>
        public static int GetInt(string input, int defaultValue)
        {
            int output = defaultValue;

            if (!int.TryParse(input.Trim(), out output))
            {
                return defaultValue;
            }

            return output;
        }

        /// <summary>
        /// Fetches the public address as JSON from the URL in app settings, or a built-in default,
        /// allowing 5 seconds for the request, and deserialises it into IPInfo. Any failure,
        /// including a timeout or malformed JSON, returns null.
        /// </summary>
        public static IPInfo GetIPAddress()
        {
            string ipString = string.Empty;
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(ConfigurationManager.AppSettings["IPInfoURL"] ?? "https://ipinfo.io/json");
            request.Timeout = 5000;

            try
            { 
                using (System.Net.HttpWebResponse response = (System.Net.HttpWebResponse)request.GetResponse())
                {
                    using (StreamReader sr = new StreamReader(response.GetResponseStream()))
                    {
                        IPInfo ipInfo = JsonConvert.DeserializeObject<IPInfo>(sr.ReadToEnd());
                        if (ipInfo != null)
                        {
                            return ipInfo;
                        }
                    }
                }
            }
            catch (Exception)
            {
                //Ignore
            }

            return null;
        }

        /// <summary>
        /// Returns the physical address of the first network interface the system lists, as hex
        /// digits without separators, or an empty string when there are none. The loop stops once
        /// the string is non-null, which PhysicalAddress.ToString gives for the first adapter, so
        /// the adapter order decides which address is reported.
        /// </summary>
        public static string GetMACAddress()
        {
            string result = string.Empty;
            System.Net.NetworkInformation.IPGlobalProperties computerProperties = System.Net.NetworkInformation.IPGlobalProperties.GetIPGlobalProperties();
            System.Net.NetworkInformation.NetworkInterface[] nics = System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces();

            if (nics == null || nics.Length < 1)
            {
                return result;
            }

            foreach (System.Net.NetworkInformation.NetworkInterface adapter in nics)
            {
                System.Net.NetworkInformation.IPInterfaceProperties properties = adapter.GetIPProperties();
                result = adapter.GetPhysicalAddress().ToString();
                if (result != null)
                {
                    break;
                }
            }

            return result;
        }

        #endregion
    }
}
