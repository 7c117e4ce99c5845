/*
 * Runs the main window's start-up sequence and handles the events that the betting-system tab
 * controls raise afterwards. Load checks that the local Access database exists and needs no
 * mandated update, reads or rebuilds the settings file, creates the day-stamped loggers, and logs
 * the user in from stored credentials or through a dialog. It then applies any activation code,
 * uses a named mutex to stop a second copy for the same user, and creates one BettingSystem
 * control per configured system before applying saved settings and starting the session. Most
 * state is shared through static GlobalModule fields, so the order matters: dates are set before
 * the log file names are built, and the loggers exist before the API client is initialised with
 * them. Each BettingSystem raises events back to this form, which relinks limits, bets and staking
 * tabs, saves settings, loads race and horse data, or applies an end-of-cycle action to the
 * systems the event names.
 */
using BitFactory.Logging;
using System;
using System.IO;
using System.Web;
using System.Web.Services.Protocols;

using System.Windows.Forms;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Drawing;
using System.Runtime.InteropServices;
using MIVEFEN.Utils;
using System.Data.SqlClient;
using HtmlAgilityPack;
using PelmeLin;
using TBEInterfaces;
using System.Linq;
using DevExpress.XtraBars;
using System.Media;
using DevExpress.LookAndFeel;
using System.Security.Cryptography;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid.Views.Grid;
using Ionic.Zip;
using TBE.PluginsInterface;
using MIVEFEN.Data;
using runtimejson=Newtonsoft.Json;
using TheBetEngineConfig = SyveVo.SyveVoConfig;


namespace SyveVo
{
    public partial class MainForm : DevExpress.XtraEditors.XtraForm
    {
    // 
    // MainForm_Load 
    // 
    // Main form load time 
    // 
    //   sender - standard control info 
    //   e - standard control logic 
    // 
    private void MainForm_Load(object sender, EventArgs e)
    {
        // Starts as a default config and is replaced by whatever the retry loop below produces; it
        // is set to null later when first-time setup was forced, so LoadSettings then receives no
        // config object.
        TheBetEngineConfig BotConfig = new TheBetEngineConfig();
        // Decides whether ActivateToken is called. It starts true and is cleared when both codes
        // are empty, when the codes match, or when the placeholder code is in use.
        bool bEA = true;
        // Filled as an out parameter by LoadSettingsFromFile; true sends the loop into first-time
        // setup with a fresh config.
        bool bForceActivation = false;
        // When the loader reports this as true, the user must resolve the settings file through
        // CorruptSettingsForm before the loop can continue.
        bool bMandatedActivation = false;
        // Set only when the config's activation code differs from the one in GlobalModule. For a
        // new user, a successful activation with a changed code ends the process.
        bool bActivationChanged = false;
        // Stays false unless ActivateToken returns true, or a changed code hits the returning-user
        // catch block; for a new user a false value opens the Activation dialog.
        bool bActivationValid = false;

        // get program install dir
        GlobalModule.DogResultsLastRetrieved = nullDate;
        // The Jet 4.0 OLE DB provider opens an .mdb named after the program in the install folder,
        // which is the same file the existence test below looks for.
        GlobalModule.DBConnection = string.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0}//{1}.mdb", Application.StartupPath, GlobalModule.programName);
        GlobalModule.RequestCounters = new Counters();
        // With no database file, only the DatabaseUpdate dialog runs and then the process ends, so
        // the user must start the program again afterwards.
        if (File.Exists(string.Format("{0}\\{1}.mdb", Application.StartupPath, GlobalModule.programName)) == false)
        {
            DatabaseUpdate updateForm = new DatabaseUpdate();
            updateForm.ShowDialog();
            updateForm.Dispose();
            // The flag is set before Environment.Exit, which ends the process without returning,
            // so the return after it is never reached.
            bForcedClose = true;
            Environment.Exit(0);
            return;
        }
        else
        {
            // Runs only when the database exists; a required mandated update shows its dialog and
            // exits, so start-up continues only with a database that needs none.
            if (MandatedUpdateRequired())
            {
                MandatedUpdate Changesform = new MandatedUpdate();
                Changesform.ShowDialog();
                Changesform.Dispose();
                bForcedClose = true;
                Environment.Exit(0);
            }
        }
        GlobalModule.configVersion = GlobalModule.programVersion;
        // Counts restores from backup. Setting it to -1 ends the loop, and settings are backed up
        // only on a successful read at count 0. Example: the first read fails, the user picks Yes,
        // RestoreSettings runs and the count becomes 1, then the next read succeeds and no backup
        // is written over the file just restored.
        int nConfigTries = 0;
        while (nConfigTries >= 0)
        {
            // get betting system configuration
            BotConfig = LoadSettingsFromFile(out bForceActivation, out bMandatedActivation);
            if ((BotConfig != null) && (bMandatedActivation == false))
            {
                // NumSystems sizes the bettingSystems array built later, and the interactive login
                // path exits if it is not positive.
                GlobalModule.NumSystems = BotConfig.NumSystems;
                if (nConfigTries == 0)
                {
                    BackupSettings(); 
                }
                nConfigTries = -1;
            }
            else
            {
                if (bMandatedActivation == true)
                {
                    // The dialog has three outcomes: Cancel exits with -1, Yes restores the backup
                    // and reads again, and any other result abandons the file and forces
                    // first-time setup.
                    CorruptSettingsForm csForm = new CorruptSettingsForm();
                    DialogResult dres = csForm.ShowDialog();
                    if (dres == DialogResult.Cancel)
                    {
                        Environment.Exit(-1);
                        return;
                    }
                    if (dres == DialogResult.Yes)
                    {
                        RestoreSettings();
                        nConfigTries++;
                    }
                    else
                    {
                        nConfigTries = -1;
                        bForceActivation = true;
                    }
                }
                // Reached from the dialog's third outcome or when the loader itself asked for
                // activation; the fresh config is filled in by ProcessFirstTimeRun and the loop
                // ends without a backup.
                if (bForceActivation == true)
                {
                    BotConfig = new TheBetEngineConfig();
                    // ask for set up details
                    ProcessFirstTimeRun(BotConfig);
                    nConfigTries = -1;
                }
            }
        }
        // read copy of config for 2FA entries (if exists).
        CreateFileFor2FA(BotConfig);
        // Both values are read from the config now because they are passed to LoadSettings at the
        // end, by which time BotConfig may have been set to null.
        bool teMode = BotConfig.Enable2FA;
        // The non-short-circuit | evaluates both sides. Rollover counting is on when it is forced
        // or when auto-activation is not disabled; for example, ForceRollover false with
        // NoAutoActivation false gives true.
        bool bCountRollover = BotConfig.ForceRollover | (BotConfig.NoAutoActivation == false);
        // Either file beside the executable switches login to the two-factor path below, whatever
        // Enable2FA held.
        if (File.Exists(Application.StartupPath + "\\TwoFactor.cfg") || File.Exists(Application.StartupPath + "\\TwoFactor.zip"))
        {
            GlobalModule.TwoFactorLogin = true;
        }

        if (GlobalModule.DisableScreenSizeWarning)
        {
            // check screen dimensions are enough
            var screen = Screen.FromControl(this);
            // A screen under 1024 by 768 in either dimension asks whether to continue; No exits
            // with -1.
            if ((screen.Bounds.Width < 1024) || (screen.Bounds.Height < 768))
            {
                if (MessageBox.Show("The screen size is too small to run TheBetEngine effectively.\n\nContinue?", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
                {
                    Environment.Exit(-1);
                    return;
                }
            }
        }
            
        // initialise current day
        GlobalModule.loadDate = Utils.ConvertToUKTime(DateTime.Now);
        GlobalModule.today = GlobalModule.loadDate;
        GlobalModule.todaysDate = GlobalModule.today.ToString("yyyy-MM-dd");

        // ask Betfair to sync clock
        SyncClock();

        // The dates are computed again after SyncClock, so every date used from here on is read
        // after that call returns.
        GlobalModule.loadDate = Utils.ConvertToUKTime(DateTime.Now);
        GlobalModule.today = GlobalModule.loadDate;
        GlobalModule.loadDateString = GlobalModule.loadDate.ToString("yyyy-MM-dd");
        GlobalModule.todaysDate = GlobalModule.today.ToString("yyyy-MM-dd");
        // DayOfWeek numbers Sunday as 0 through Saturday as 6, and Month runs from 1 to 12.
        GlobalModule.currentDay = (int)GlobalModule.today.DayOfWeek;
        GlobalModule.currentMonth = GlobalModule.today.Month;

        // must be before any LogDebug calls
        // order log by date descending
        Logger.DefaultFormatterClass = typeof(MIVEFEN.Utils.LogEntryDateAndMessageFormatter);

        // Each log writes to Logs\<product>_<kind>_<yyyy-MM-dd>.txt using the load date, so each
        // day gets its own file. Each FileLogger is wrapped by InsistentLogger with the arguments
        // 200 and 10, then by AsyncLogger.
        GlobalModule.DebugLog = new AsyncLogger(new InsistentLogger(new FileLogger(string.Format("{0}\\Logs\\{1}_Debug_{2}.txt", Application.StartupPath, Application.ProductName, GlobalModule.todaysDate)), 200, 10));
        GlobalModule.ErrorLog = new AsyncLogger(new InsistentLogger(new FileLogger(string.Format("{0}\\Logs\\{1}_Error_{2}.txt", Application.StartupPath, Application.ProductName, GlobalModule.todaysDate)), 200, 10));
        GlobalModule.JSONLog = new AsyncLogger(new InsistentLogger(new FileLogger(string.Format("{0}\\Logs\\{1}_JSON_{2}.txt", Application.StartupPath, Application.ProductName, GlobalModule.todaysDate)), 200, 10));
        GlobalModule.PriceLog = new AsyncLogger(new InsistentLogger(new FileLogger(string.Format("{0}\\Logs\\{1}_Prices_{2}.txt", Application.StartupPath, Application.ProductName, GlobalModule.todaysDate)), 200, 10));

        if (GlobalModule.LogErrors == true)
            Utils.LogDebug(GlobalModule.DebugLog, string.Format("LoadDate:{0:yyyy-MM-dd}, TodaysDate:{1}, CurrentDay:{2}, CurrentMonth:{3}", GlobalModule.loadDate, GlobalModule.todaysDate, GlobalModule.currentDay, GlobalModule.currentMonth));

        // log the version of Windows that we're running 
        if (GlobalModule.LogErrors == true)
            Utils.LogDebug(GlobalModule.DebugLog, string.Format("OSVersion reported as {0}", Environment.OSVersion.ToString()));

        if (GlobalModule.LogErrors == true)
            Utils.LogDebug(GlobalModule.DebugLog, string.Format("WIN8 set to {0}", GlobalModule.WIN8));

        // The stored-credentials path needs two-factor login off and non-empty user name, password
        // and account name; if any of these fails, the else branch collects credentials
        // interactively.
        if ((!GlobalModule.TwoFactorLogin) && (GlobalModule.userName != string.Empty) && (GlobalModule.userPassword != string.Empty) && (GlobalModule.TBEAccount != string.Empty))
        {
            // if are auto-logging in then we have already been authenticated
            if (!GlobalModule.bypass)
            {
                // The result goes straight into bForcedClose, and a true result ends the process
                // with -1.
                bForcedClose = Utils.AuthenticateUser(GlobalModule.TBEAccount, null);
                if (bForcedClose)
                {
                    Environment.Exit(-1);
                    return;
                }
            }

            // Failure is read back from GlobalModule.userName, because the test below treats an
            // empty name after this call as a failed login.
            Utils.LoginToBetfair(GlobalModule.userName, GlobalModule.userPassword, GlobalModule.betfairServer);

            if (GlobalModule.userName == string.Empty)
            {
                // login failed - force get user credentials
                DialogResult loginresult = DialogResult.OK;
                string bfUserName = string.Empty;
                LoginForm loginform = new LoginForm();
                // The dialog is shown again while it returns OK and leaves userName empty. Cancel
                // exits with 0, and any other non-OK result falls through with whatever userName
                // then holds.
                while ((loginresult == DialogResult.OK) && (bfUserName == string.Empty))
                {
                    loginresult = loginform.ShowDialog();
                    bfUserName = GlobalModule.userName;
                }
                loginform.Dispose();
                // cancelled log in without success - close program
                if (loginresult == DialogResult.Cancel)
                {
                    Environment.Exit(0);
                    return;
                }
            }

            // The client is given the four loggers created above, and the session token is set
            // after initialisation; the interactive path repeats the same pair.
            GlobalModule.TheAPI.InitialiseClient(GlobalModule.MessagesToLog, GlobalModule.DebugLog, GlobalModule.ErrorLog, GlobalModule.JSONLog, GlobalModule.PriceLog, null);
            GlobalModule.TheAPI.SetSessionID(GlobalModule.sessionToken);
        }
        else
        {
            // get betfair credentials (this will change the forced config to remove auto-login if errors occur)
            if (GlobalModule.TwoFactorLogin)
            {
                if (!GlobalModule.bypass)
                {
                    // if are auto-logging in then we have already been authenticated
                    bForcedClose = AuthenticateTBEAccount();
                    if (bForcedClose)
                    {
                        Environment.Exit(-1);
                        return;
                    }
                }
                // BFLogin returns false when its dialog produced no session ID, and that exits
                // with code 0.
                if (BFLogin() == false)
                {
                    Environment.Exit(0);
                    return;
                }
            }
            else
            {
                // Same retry loop as the stored-credentials failure case: repeated while OK and no
                // user name, and Cancel exits.
                DialogResult loginresult = DialogResult.OK;
                string bfUserName = string.Empty;
                LoginForm loginform = new LoginForm();
                while ((loginresult == DialogResult.OK) && (bfUserName == string.Empty))
                {
                    loginresult = loginform.ShowDialog();
                    bfUserName = GlobalModule.userName;
                }
                loginform.Dispose();
                // cancelled log in without success - close program
                if (loginresult == DialogResult.Cancel)
                {
                    Environment.Exit(0);
                    return;
                }
            }

            // Both exits use -1. NumSystems of zero or less would leave no betting-system tabs to
            // build.
            if (GlobalModule.userName == string.Empty)
            {
                // still failed login - exit program
                Environment.Exit(-1);
                return;
            }
            else if (GlobalModule.NumSystems <= 0)
            {
                // something has gone wrong - exit program
                Environment.Exit(-1);
                return;
            }

            GlobalModule.TheAPI.InitialiseClient(GlobalModule.MessagesToLog, GlobalModule.DebugLog, GlobalModule.ErrorLog, GlobalModule.JSONLog, GlobalModule.PriceLog, null);
            GlobalModule.TheAPI.SetSessionID(GlobalModule.sessionToken);

            // Only this interactive path calls IsActivationRequired, so on the stored-credentials
            // path newUserDetected keeps whatever value it already held.
            GlobalModule.newUserDetected = GlobalModule.TheAPI.IsActivationRequired(true);
            Utils.LogDebug(GlobalModule.DebugLog, string.Format("Database connection string is {0}", GlobalModule.DBConnection));

        }       
        // Both branches choose bEA the same way. Example: with config empty and GlobalModule code
        // set, the config code is copied in and bEA stays true, so the same code is activated
        // again. The placeholder test runs after the chain and overrides any earlier choice to
        // activate.
        if (GlobalModule.newUserDetected == true)
        {
            // has the Application Key changed?
            if ((string.IsNullOrEmpty(BotConfig.ActivationCode)) && (string.IsNullOrEmpty(GlobalModule.ActivationCode)))
            {
                // nothing has changed - no point in re-activating the same Application Key and re-writing to config
                // can just use no activation code
                bEA = false;
            }
            else if (string.IsNullOrEmpty(GlobalModule.ActivationCode))
            {
                // use the config key if the code is not set
                GlobalModule.ActivationCode = BotConfig.ActivationCode;
            }
            else if (BotConfig.ActivationCode == GlobalModule.ActivationCode)
            {
                bEA = false;
            }
            else if (BotConfig.ActivationCode != GlobalModule.ActivationCode)
            {
                bActivationChanged = true;
            }
            if ((!string.IsNullOrEmpty(GlobalModule.ActivationCode) && (GlobalModule.ActivationCode == @"0000-0000-0000")))
            {
                // using a holder code - skip activation
                bEA = false;
            }
            if (bEA == true)
            {
                try
                {
                    // Example: the config holds one code and GlobalModule a different one, so
                    // bActivationChanged is true. If ActivateToken accepts it, the message is
                    // shown and the process ends; if it refuses, the config code is put back and
                    // the Activation dialog follows.
                    bActivationValid = GlobalModule.TheAPI.ActivateToken(GlobalModule.ActivationCode);
                    if (bActivationValid == true)
                    {
                        if (bActivationChanged == true)
                        {
                            MessageBox.Show("New Activation Code Applied\n\n\nIt can take up to 5 minutes for Betfair to activate your account.\n\nThe program will now terminate.\nPlease try logging in again in 5 minutes", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            Environment.Exit(0);
                        }
                    }
                    else
                    {
                        // even though it's not valid, it will be so with our without the code
                        // so remove until needed again
                        GlobalModule.ActivationCode = BotConfig.ActivationCode;
                    }
                }
                catch
                {
                    // as above
                    GlobalModule.ActivationCode = BotConfig.ActivationCode;
                    bActivationValid = false;
                }
            }
            // Because bActivationValid starts false, this dialog also opens whenever bEA was
            // cleared and no activation was attempted; Cancel exits with 0.
            if (bActivationValid == false)
            {
                // go to first time activation
                Activation activationForm = new Activation();
                DialogResult actres = activationForm.ShowDialog();
                activationForm.Dispose();
                if (actres == DialogResult.Cancel)
                {
                    Environment.Exit(0);
                    return;
                }
            }
        }
        else
        {
            // has the Application Key changed?
            if ((string.IsNullOrEmpty(BotConfig.ActivationCode)) && (string.IsNullOrEmpty(GlobalModule.ActivationCode)))
            {
                // nothing has changed - no point in re-activating the same Application Key and re-writing to config
                // can just use no activation code
                bEA = false;
            }
            else if (string.IsNullOrEmpty(GlobalModule.ActivationCode))
            {
                // use the config key if the code is not set
                GlobalModule.ActivationCode = BotConfig.ActivationCode;
            }
            else if (BotConfig.ActivationCode == GlobalModule.ActivationCode)
            {
                bEA = false;
            }
            else if (BotConfig.ActivationCode != GlobalModule.ActivationCode)
            {
                bActivationChanged = true;
            }
            if ((!string.IsNullOrEmpty(GlobalModule.ActivationCode) && (GlobalModule.ActivationCode == @"0000-0000-0000")))
            {
                // using a holder code - skip activation
                bEA = false;
            }
            if (bEA == true)
            {
                try
                {
                    // For a returning user a refused code only restores the config code; no dialog
                    // is shown on this branch.
                    bActivationValid = GlobalModule.TheAPI.ActivateToken(GlobalModule.ActivationCode);
                    if (bActivationValid == false)
                    {
                        // even though it's not valid, it will be so with our without the code
                        // so remove until needed again
                        GlobalModule.ActivationCode = BotConfig.ActivationCode;
                    }
                }
                catch
                {
                    // this may be causing A2G lockouts. We've tried to update in the config - need to see if another 
                    // restart will bring activation back. If nop stop it coming back - perhaps due at API timeout. 
                    if (bActivationChanged)
                    {
                        // On an exception with a changed code, the new code is copied into
                        // BotConfig and treated as valid, so the config object later passed to
                        // LoadSettings carries it.
                        BotConfig.ActivationCode = GlobalModule.ActivationCode;
                        bActivationValid = true;
                    }
                    else
                    {
                        GlobalModule.ActivationCode = BotConfig.ActivationCode;
                        bActivationValid = false;
                    }
                }
            }
        }
        if (GlobalModule.userName == string.Empty)
        {
            // should be caught earlier!
            Environment.Exit(-1);
            return;
        }

        // All is well!
        Utils.RecordLogin();
        Utils.GetAccountDetails();

        // The mutex name joins program name and user name, so different users can run side by side
        // but the same user cannot. OpenExisting throws when no such mutex exists, and the catch
        // then creates one owned by this thread; storing it in the mutex field keeps the reference
        // for the form's lifetime.
        if (GlobalModule.allowMultipleBots == false)
        {
            // check for dups
            mutexName = string.Format("{0}_{1}", GlobalModule.programName, GlobalModule.userName);
            try
            {
                mutex = System.Threading.Mutex.OpenExisting(mutexName);
                MessageBox.Show(string.Format("You already have a copy of {0} running.\r\nPlease check your task bar or system tray.", GlobalModule.programName), GlobalModule.programName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                Environment.Exit(0);
                return;
            }
            catch
            {
                // all good - create it and continue
                mutex = new Mutex(true, mutexName);
            }
        }

        // Shown modelessly, with DoEvents letting it paint before the long set-up; it is disposed
        // only after the main window is sized and placed.
        LoadingSystems loadingForm = new LoadingSystems();
        loadingForm.Show();
        Application.DoEvents();
        ClearError(false);

        labUserName.Text = GlobalModule.userName;
        ForceInitialise(GlobalModule.BetsByReference);
        ForceInitialise(GlobalModule.BetsByID);

        InitialiseRaceDistances();
        InitialiseDogRaceDistances();
        InitialiseRaceTypes();
        InitialiseDogRaceTypes();
        InitialiseCourses();
        InitialiseDogCourses();
        InitialiseRaceClasses();
        InitialiseRaceGoing();
        InitialiseTicks();

        // create each betting system tab page
        GlobalModule.bettingSystems = new BettingSystem[GlobalModule.NumSystems];
        for (int n = 0; n < GlobalModule.NumSystems; n++)
        {
            GlobalModule.bettingSystems[n] = new BettingSystem();
            switch (n)
            {
                case 0:
                    tpSystem1.Controls.Add(GlobalModule.bettingSystems[n]);
                    tpSystem1.Tag = 0;
                    tpSystem1.PageVisible = true;
                    break;
                case 1:
                    tpSystem2.Controls.Add(GlobalModule.bettingSystems[n]);
                    tpSystem2.Tag = 1;
                    tpSystem2.PageVisible = true;
                    break;
                case 2:
                    tpSystem3.Controls.Add(GlobalModule.bettingSystems[n]);
                    tpSystem3.Tag = 2;
                    tpSystem3.PageVisible = true;
                    break;
                case 3:
                    tpSystem4.Controls.Add(GlobalModule.bettingSystems[n]);
                    tpSystem4.Tag = 3;
                    tpSystem4.PageVisible = true;
                    break;
                case 4:
                    tpSystem5.Controls.Add(GlobalModule.bettingSystems[n]);
                    tpSystem5.Tag = 4;
                    tpSystem5.PageVisible = true;
                    break;
                case 5:
                    tpSystem6.Controls.Add(GlobalModule.bettingSystems[n]);
                    tpSystem6.Tag = 5;
                    tpSystem6.PageVisible = true;
                    break;
                case 6:
                    tpSystem7.Controls.Add(GlobalModule.bettingSystems[n]);
                    tpSystem7.Tag = 6;
                    tpSystem7.PageVisible = true;
                    break;
                case 7:
                    tpSystem8.Controls.Add(GlobalModule.bettingSystems[n]);
                    tpSystem8.Tag = 7;
                    tpSystem8.PageVisible = true;
                    break;
                case 8:
                    tpSystem9.Controls.Add(GlobalModule.bettingSystems[n]);
                    tpSystem9.Tag = 8;
                    tpSystem9.PageVisible = true;
                    break;
                case 9:
                    tpSystem10.Controls.Add(GlobalModule.bettingSystems[n]);
                    tpSystem10.Tag = 9;
                    tpSystem10.PageVisible = true;
                    break;

                case 10:
                    tpSystem11.Controls.Add(GlobalModule.bettingSystems[n]);
                    tpSystem11.Tag = 10;
                    tpSystem11.PageVisible = true;
                    break;

                case 11:
                    tpSystem12.Controls.Add(GlobalModule.bettingSystems[n]);
                    tpSystem12.Tag = 11;
                    tpSystem12.PageVisible = true;
                    break;

                case 12:
                    tpSystem13.Controls.Add(GlobalModule.bettingSystems[n]);
                    tpSystem13.Tag = 12;
                    tpSystem13.PageVisible = true;
                    break;

                case 13:
                    tpSystem14.Controls.Add(GlobalModule.bettingSystems[n]);
                    tpSystem14.Tag = 13;
                    tpSystem14.PageVisible = true;
                    break;

                case 14:
                    tpSystem15.Controls.Add(GlobalModule.bettingSystems[n]);
                    tpSystem15.Tag = 14;
                    tpSystem15.PageVisible = true;
                    break;
            }
            // InitialiseCriteria receives the one-based system number, while InitialiseParameters
            // receives the zero-based index; the event handlers are attached after both calls.
            GlobalModule.bettingSystems[n].Location = new System.Drawing.Point(0, 0);
            GlobalModule.bettingSystems[n].Dock = DockStyle.Fill;
            GlobalModule.bettingSystems[n].InitialiseCriteria(n + 1);
            GlobalModule.bettingSystems[n].InitialiseParameters(n, true);
            GlobalModule.bettingSystems[n].ClearRaceTitle();
            GlobalModule.bettingSystems[n].ValidationComplete += BettingSystem_ValidationComplete;
            GlobalModule.bettingSystems[n].SaveSettings += BettingSystem_SaveSettings;
            GlobalModule.bettingSystems[n].LoadRaces += BettingSystem_LoadAdditionalRaces;
            GlobalModule.bettingSystems[n].LoadHorseInfo += BettingSystem_LoadHorseInfo;
            GlobalModule.bettingSystems[n].LinkSystems += BettingSystem_LinkSystems;
            GlobalModule.bettingSystems[n].LinkBets += BettingSystem_LinkBets;
            GlobalModule.bettingSystems[n].LinkTabs += BettingSystem_LinkTabsForStaking;
            GlobalModule.bettingSystems[n].EndCycle += BettingSystem_EndCycle;
            // The zero-based index stored here matches the array position that
            // BettingSystem_EndCycle uses when it indexes bettingSystems with LinkedSystems
            // entries.
            GlobalModule.bettingSystems[n].Tag = n;
            // DoEvents after each system keeps the loading form responsive while up to fifteen
            // controls are created.
            Application.DoEvents();
        }

        // record minimum stakes from betfair in betting systems
        UpdateMinStakesText(GlobalModule.AccountDetails.Currency.MinimumStake, GlobalModule.AccountDetails.Currency.MinimumBSPLayLiability);
        
        // set ticker time
        timTicker.Interval = GlobalModule.systemRefreshInterval;

        // we start off 'normal' size
        GlobalModule.Maximised = false;
        // These defaults are set before LoadSettings runs and are applied to the form only
        // afterwards. Example: a 1366 by 728 working area keeps width 1024 and cuts height to 728.
        GlobalModule.TopLeftX = 0;
        GlobalModule.TopLeftY = 0;
        GlobalModule.Width = 1024;
        GlobalModule.Height = 768;
        // reduce for smaller screens
        if (SystemInformation.WorkingArea.Width < 1024)
        {
            GlobalModule.Width = SystemInformation.WorkingArea.Width;
        }

        if (SystemInformation.WorkingArea.Height < 768)
        {
            GlobalModule.Height = SystemInformation.WorkingArea.Height;
        }

        // When first-time setup was forced, LoadSettings receives null rather than the config
        // built by ProcessFirstTimeRun.
        if (bForceActivation == true)
        {
            BotConfig = null;
        }
        LoadSettings(BotConfig, teMode, bCountRollover);

        // set up the session timeout details
        GlobalModule.TheAPI.SetCommsTimeout(GlobalModule.BFTimeout);

        // Order matters here: system loggers are keyed on the load date, and the linking and UI
        // steps run after settings are loaded.
        InitialiseSystemLoggers(GlobalModule.loadDate);
        SetTabStatus(false);
        FinaliseSettings();
        AdjustUI();
        LinkLimits();
        LinkBets();
        // load error sound files
        LoadSoundFiles();

        UpdateBalance();
        // move form into place
        Location = new Point(GlobalModule.TopLeftX, GlobalModule.TopLeftY);

        this.Width = GlobalModule.Width;
        this.Height = GlobalModule.Height;
        if (GlobalModule.Maximised)
        {
            WindowState = FormWindowState.Maximized;
        }
        else
        {
            WindowState = FormWindowState.Normal;
        }
        loadingForm.Dispose();

        // The tooltip date is shifted only when UK time is off. Example: a UK load time of 23:30
        // with local time one hour ahead becomes 00:30 and shows the next day's date.
        StartNewSession(GlobalModule.today);
        string sTodayDate;
        if (GlobalModule.UseUKTime == false)
        {
            sTodayDate = MIVEFEN.Utils.Utils.ConvertFromUKTimeToLocalTime(GlobalModule.loadDate).Date.ToString("yyyy-MM-dd");
        }
        else
        {
            sTodayDate = GlobalModule.loadDate.ToString("yyyy-MM-dd");
        }

        btnReloadCurrentDay.ToolTip = string.Format("'Current' day is {0}", sTodayDate);

        UpdateLauncher();
    }
        /// <summary>
        /// Returns true when the program should close. Cancel gives true; otherwise an empty
        /// account name gives false, and a non-empty one gives AuthenticateUser's result. The form
        /// is disposed on every path.
        /// </summary>
        private bool AuthenticateTBEAccount()
        {
            bool bForce = false;

            AccountName form = new AccountName();
            if (form.ShowDialog() == DialogResult.Cancel)
            {
                bForce = true;
            }
            else
            {
                if (GlobalModule.TBEAccount != string.Empty)
                {
                    bForce = Utils.AuthenticateUser(GlobalModule.TBEAccount, null);
                }
            }
            form.Dispose();
            return bForce;
        }
        /// <summary>
        /// The stored password is cleared whatever the dialog did; a non-empty session ID becomes
        /// the session token and returns true, otherwise false.
        /// </summary>
        private bool BFLogin()
        {
            string sNewSession = string.Empty;

            BFLoginForm loginform = new BFLoginForm();
            loginform.ShowDialog();

            GlobalModule.userPassword = string.Empty;
            sNewSession = loginform.sessionID;
            loginform.Dispose();

            if (sNewSession != string.Empty)
            {
                GlobalModule.sessionToken = sNewSession;
                return true;
            }

            return false;
        }
        /// <summary>
        /// Deletes files in the Info, Logs and Selections folders whose last write is before
        /// midnight of todaysDate minus nDays; for nDays = 7 the cutoff is midnight seven days
        /// earlier. Zero or a negative value does nothing. A missing folder makes
        /// Directory.GetFiles throw, and the exception leaves the method.
        /// </summary>
        private void AutoClearData(int nDays)
        {
            if (nDays > 0)
            {
                DateTime dtCutOffDate = Convert.ToDateTime(string.Format("{0} 00:00:00", GlobalModule.todaysDate));
                dtCutOffDate = dtCutOffDate.AddDays(nDays * -1);

                Array.ForEach(Directory.GetFiles(string.Format("{0}\\Info", Application.StartupPath)),
                delegate (string path) { if (File.GetLastWriteTime(path) < dtCutOffDate) { File.Delete(path); } });
                Array.ForEach(Directory.GetFiles(string.Format("{0}\\Logs", Application.StartupPath)),
                delegate (string path) { if (File.GetLastWriteTime(path) < dtCutOffDate) { File.Delete(path); } });
                Array.ForEach(Directory.GetFiles(string.Format("{0}\\Selections", Application.StartupPath)),
                delegate (string path) { if (File.GetLastWriteTime(path) < dtCutOffDate) { File.Delete(path); } });
            }
        }
        // 
        // MainForm_Resize 
        // 
        //  sender - std control info 
        //  e - std control info 
        // 
        private void MainForm_Resize(object sender, EventArgs e)
        {
            // With Minimise on, minimising hides the form and shows the tray icon, and any other
            // state records the window state and hides the icon; the splitter is repositioned only
            // when Minimise is off.
            if (GlobalModule.Minimise)
            {
                if (WindowState == FormWindowState.Minimized)
                {
                    niBetEngine.Visible = true;
                    Hide();
                }
                else
                {
                    GlobalModule.windowState = WindowState;
                    niBetEngine.Visible = false;
                }
            }
            else
            {
                UpdateSplitterPos();
            }
        }
        private void BettingSystem_LinkSystems(object sender, LinkedSystemsEventArgs e)
        {
            LinkLimits();
        }
        /// <summary>
        /// Staking tabs are relinked right after bets, because a bet link can change which tabs
        /// share staking.
        /// </summary>
        private void BettingSystem_LinkBets(object sender, LinkedBetsEventArgs e)
        {
            LinkBets();
            LinkTabsForStaking(); // if its linked to an 'A'
        }
        private void BettingSystem_LinkTabsForStaking(object sender, LinkedTabsForStakingEventArgs e)
        {
            LinkTabsForStaking();
        }
        /// <summary>
        /// Action 1 resets, 2 switches to test, and any other value stops each linked system; a
        /// null list does nothing. Entries are zero-based indices into bettingSystems.
        /// </summary>
        private void BettingSystem_EndCycle(object sender, EndCycleEventArgs e)
        {
            if (e.LinkedSystems != null)
            {
                for (int n = 0; n < e.LinkedSystems.Count; n++)
                {
                    switch (e.Action)
                    {
                        case 1:
                            GlobalModule.bettingSystems[e.LinkedSystems[n]].ResetCycle();
                            break;
                        case 2:
                            GlobalModule.bettingSystems[e.LinkedSystems[n]].SwitchToTest();
                            break;
                        default:
                            GlobalModule.bettingSystems[e.LinkedSystems[n]].StopCycle();
                            break;
                    }
                }
            }
        }
        private void BettingSystem_LoadAdditionalRaces(object sender, LoadRacesEventArgs e)
        {
            LoadRaces();
        }
        /// <summary>
        /// The cursor is saved and restored around the load. With bypass set, only the live-shows
        /// data is loaded.
        /// </summary>
        private void BettingSystem_LoadHorseInfo(object sender, LoadHorseInfoEventArgs e)
        {
            Cursor cur = Cursor.Current;
            if (e.ShowWaitCursor == true)
            {
                Cursor.Current = Cursors.WaitCursor;
            }
            if (!GlobalModule.bypass)
            {
                // A database load also writes race info, horse info and race descriptors to CSV
                // for the load date, which a later file-based load reads back.
                if (e.FromFile == true)
                {
                    LoadRaceInfoFromCSV();
                    LoadHorseInfoFromCSV();
                }
                else
                {
                    LoadRaceInfoFromDB();
                    StoreRaceInfoToCSV(GlobalModule.loadDate);
                    LoadHorseInfoFromDB();
                    StoreHorseInfoToCSV(GlobalModule.loadDate);
                    StoreRaceDescriptorsToCSV(GlobalModule.loadDate);
                }

                // Hiding the status item and setting the flag happen once. A later call where the
                // list is empty or the flag is already set takes the else branch and makes the
                // item visible again.
                if ((GlobalModule.slistRaceData.Count != 0) && (GlobalModule.RaceDataLoaded == false))
                {
                    // hiding
                    slRaceData.Visibility = BarItemVisibility.Never;
                    GlobalModule.RaceDataLoaded = true;
                    SetHorseFlagStatus(GlobalModule.HorseDataLoaded, GlobalModule.RaceDataLoaded);
                    // do we's want to known how we're doing?
                    if (GlobalModule.LogErrors == true)
                        Utils.LogDebug(GlobalModule.DebugLog, string.Format("Race data successfully loaded from {0}", e.FromFile ? "file" : "database"));
                    UpdateFCOdds();
                    UpdateOR();
                }
                else
                {
                    // showing
                    slRaceData.Visibility = BarItemVisibility.Always;
                }
                if ((GlobalModule.slistHorseData.Count != 0) && (GlobalModule.HorseDataLoaded == false))
                {
                    // hiding
                    slHorseData.Visibility = BarItemVisibility.Never;
                    GlobalModule.HorseDataLoaded = true;
                    SetHorseFlagStatus(GlobalModule.HorseDataLoaded, GlobalModule.RaceDataLoaded);
                    // do we's want to known how we're doing?
                    if (GlobalModule.LogErrors == true)
                        Utils.LogDebug(GlobalModule.DebugLog, string.Format("Horse data successfully loaded from {0}", e.FromFile ? "file" : "database"));
                    // When both race and horse data load in the same call, UpdateFCOdds and
                    // UpdateOR run twice.
                    UpdateFCOdds();
                    UpdateOR();
                }
                else
                {
                    // showing
                    slHorseData.Visibility = BarItemVisibility.Always;
                }
            }

            LoadLiveShowsInfoFromSL();

            Cursor.Current = cur;
        }
        /// <summary>
        /// Bets are relinked before plugin and main settings are saved, and monitoring and
        /// horse-load times are recalculated from the saved values.
        /// </summary>
        private void BettingSystem_SaveSettings(object sender, SaveSettingsEventArgs e)
        {
            LinkBets();
            SavePluginConfigDetails();
            SaveSettings();
            CalculateTimeToStartMonitoring();
            CalculateHorseLoadTime();
        }
        /// <summary>
        /// Every system in bettingSystems is told about the race, so the array must already be
        /// built.
        /// </summary>
        private void UpdateChangedRaceStartTime(int raceNo)
        {
            for (int n = 0; n < GlobalModule.bettingSystems.Length; n++)
            {
                GlobalModule.bettingSystems[n].UpdateChangedRaceStartTime(raceNo);
            }
        }
        /// <summary>
        /// An empty message clears the error. Otherwise the sound plays only when PlayErrorSound is
        /// set, any exception from Play is ignored, and the message is shown with 5 as the second
        /// DisplayError argument.
        /// </summary>
        private void BettingSystem_UpdateError(object sender, ErrorEventArgs e)
        {
            if (e.Message == "")
            {
                ClearError(false);
            }
            else
            {
                if (GlobalModule.PlayErrorSound)
                {
                    if (ErrorSound != null)
                    {
                        try
                        {
                            ErrorSound.Play();
                        }
                        catch { }
                    }
                }
                DisplayError(e.Message, 5);
            }
        }
        /// <summary>
        /// Unlike BettingSystem_UpdateError, this handler plays the sound without checking
        /// PlayErrorSound.
        /// </summary>
        private void BettingSystem_ValidationComplete(object sender, ValidationCompleteEventArgs e)
        {
            if (e.Message == "")
            {
                ClearError(false);
            }
            else
            {
                if (ErrorSound != null)
                {
                    try
                    {
                        ErrorSound.Play();
                    }
                    catch { }
                }
                DisplayError(e.Message, 5);
            }
        }

        private void miAbout_Click(object sender, ItemClickEventArgs e)
        {
            // Shown modally and disposed once it closes.
            AboutForm form = new AboutForm();
            form.ShowDialog();
            form.Dispose();
        }
    }
}
