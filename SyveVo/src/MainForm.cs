/*
 * Sets up and tears down the main trading window. The constructor reads credentials and flags from
 * the command line into the shared Globals, hooks the static task events and the power and
 * unhandled-exception events, and builds the API object and the bet, cleared-bet and race status
 * engines that later handlers share. Helpers swap in staged launcher files, create the working
 * folders and keep the two-factor marker files consistent. On a confirmed close, the form stops
 * those engines and every timer, saves settings when allowed, logs out, and releases the mutex.
 */
using BetfairNGHorses;
using BitFactory.Logging;
using DevExpress.Skins;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Helpers;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Blending;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Views.Layout.ViewInfo;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTab;
using HtmlAgilityPack;
using Ionic.Zip;
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Media;
using System.Net;
using System.Reflection;
using System.Security.Policy;
using System.Threading;
using System.Timers;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Util;
using System.Windows.Forms;
using TBE.PluginsInterface;
using PelmeLin;
using TBEInterfaces;
using TelteDex;
using SyveVo.Tasks;
using Globals = SyveVo.GlobalModule;
using Label = DevExpress.XtraEditors.LabelControl;
using Panel = DevExpress.XtraEditors.PanelControl;
using TheBetEngineConfig = SyveVo.SyveVoConfig;

namespace SyveVo
{
	public partial class MainForm : XtraForm
	{
		/// <summary>
		/// Static flag set once an exit is confirmed; MyHandler reads it so exceptions raised
		/// during teardown do not pop up message boxes.
		/// </summary>
		private static bool Closing;
		private SortedList slistCourseInfo;
		private SoundPlayer ErrorSound;
		private SoundPlayer MonitoringSound;
		private SoundPlayer InPlaySound;
		private SoundPlayer MatchedBetSound;
		private SoundPlayer SettledBetSound;
		/// <summary>
		/// Released in MainForm_FormClosing on a confirmed exit, and only when it is non-null.
		/// </summary>
		private Mutex mutex;
		private string mutexName;
		/// <summary>
		/// Either this or bAutoClose skips the exit confirmation; this one also skips saving
		/// settings and plugin config at shutdown.
		/// </summary>
		private bool bForcedClose;
		private bool bAutoClose;
		private int NumActiveMarkets;
		private int NumUnsettledMarkets;
		/// <summary>
		/// Set only when the first argument starts with '-'; otherwise it stays null, which the
		/// GetUserName, GetPassword and GetProfileName helpers answer with an empty string.
		/// </summary>
		private List<string> SuppliedArgs;
		private bool _RacesAreBeingLoaded;
		private IContainer components = null;

		private XtraTabPage xtraTabPage1;

		private System.Windows.Forms.Timer timLoadMarkets;

		private System.Windows.Forms.Timer timMarketStatus;

		private System.Windows.Forms.Timer timOnePerMin;

		private System.Windows.Forms.Timer timTicker;

		private PanelControl panSystems;

		private XtraTabControl tcSystems;

		private XtraTabPage tpSystem1;

		private XtraTabPage tpSystem2;

		private PanelControl panSession;

		private GroupControl gcStatistics;

		private LabelControl labStrikeRate;

		private LabelControl labLosingBets;

		private LabelControl labWinningBets;

		private LabelControl labTotalBets;

		private LabelControl labTotalRaces;

		private LabelControl labelControl9;

		private LabelControl labelControl8;

		private LabelControl labelControl7;

		private LabelControl labelControl6;

		private LabelControl labelControl5;

		private GroupControl gcProfit;

		private LabelControl labOverallProfit;

		private GroupControl groupControl1;

		private LabelControl labUKDiscount;

		private LabelControl labUKExposure;

		private LabelControl labUKBalance;

		private LabelControl labUserName;

		private LabelControl labDiscountPrompt;

		private LabelControl labExposurePrompt;

		private LabelControl labBalancePrompt;

		private PictureBox picLogo;

		private XtraTabPage tpSystem3;

		private XtraTabPage tpSystem4;

		private XtraTabPage tpSystem5;

		private XtraTabPage tpSystem6;

		private XtraTabPage tpSystem7;

		private XtraTabPage tpSystem8;

		private XtraTabPage tpSystem9;

		private XtraTabPage tpSystem10;

		private GroupControl gcTestProfit;

		private LabelControl labTestProfit;

		private System.Windows.Forms.Timer timOnePerSec;

		private System.Windows.Forms.Timer timGetPrices;

		private NotifyIcon niBetEngine;

		private XtraTabPage tpSystem11;

		private XtraTabPage tpSystem12;

		private XtraTabPage tpSystem13;

		private XtraTabPage tpSystem14;

		private XtraTabPage tpSystem15;

		private BarManager barManager1;

		private Bar bar2;

		private Bar bar3;

		private BarDockControl barDockControlTop;

		private BarDockControl barDockControlBottom;

		private BarDockControl barDockControlLeft;

		private BarDockControl barDockControlRight;

		private BarSubItem miFile;

		private BarSubItem miSettings;

		private BarSubItem Help;

		private BarStaticItem slStatus;

		private BarStaticItem slError;

		private BarStaticItem slRequests;

		private BarSubItem miExit;

		private BarSubItem miAbout;

		private BarSubItem miBetfairCharges;

		private System.Windows.Forms.Timer timSnapshot;

		private BarStaticItem slBetfairComms;

		private BarStaticItem slSLComms;

		private BarSubItem miGambleAware;

		private BarSubItem miViewManual;

		private System.Windows.Forms.Timer timLiveOddsReset;

		private BackgroundWorker bwRunnerLoader;

		private BackgroundWorker bwRaceLoader;

		private System.Windows.Forms.Timer timGetPricesInPlay;

		private GroupControl gcUKTime;

		private LabelControl labUKTime;

		private GroupControl gcLocalTime;

		private LabelControl labLocalTime;

		private LabelControl labMsgToUser;

		private BackgroundWorker bwAusResults;

		private BackgroundWorker bwBHAResults;

		private BackgroundWorker bwRecordPulse;

		private BarStaticItem slClockWarning;

		private BackgroundWorker bwClockSync;

		private BarStaticItem slRSSComms;

		private BackgroundWorker bwDeleteMessage;

		private BackgroundWorker bwDogResults;

		private LabelControl labBFPoints;

		private LabelControl labPointsPrompt;

		private BackgroundWorker bwSingleMarketLoader;

		private SimpleButton btnRollover;

		private System.Windows.Forms.Timer timBookieOddsReset;

		private BarStaticItem slOCComms;

		private System.Windows.Forms.Timer timLoadRaces;

		private BackgroundWorker bwSettledBetsLoader;

		private BarStaticItem miExportSelections;

		private BarStaticItem slRaceData;

		private BarStaticItem slHorseData;

		private BarStaticItem slCourseData;

		private BarSubItem miCheckForUpdates;

		private BarStaticItem barStaticItem1;

		private BarSubItem miActivationCode;

		private SimpleButton btnReloadCurrentDay;

		private BarSubItem miBetfairStatus;

		private BarStaticItem miAllInactive;

		private BarStaticItem miAllActive;

		private BarStaticItem miAllTest;

		private BarStaticItem miAllLive;

		private PopupMenu popupMenu1;

		private BarStaticItem slRestricted;

		/// <summary>
		/// Sentinel meaning "never"; the constructor copies it into
		/// Globals.ClearedOrdersLastRefresh.
		/// </summary>
		private DateTime nullDate = Convert.ToDateTime("1900-01-01 00:00:00");

		private DateTime futureDate = Convert.ToDateTime("2037-01-01 00:00:00");

		private string LastUpdateFile = $"{Application.StartupPath}\\LastUpdate.txt";

		/// <summary>
		/// Starts at the same sentinel as nullDate.
		/// </summary>
		private DateTime LastAccountUpdate = Convert.ToDateTime("1900-01-01 00:00:00");

		public MainForm(string[] args)
		{
			// Must run first, because later steps read designer-created controls such as
			// tpSystem1.ForeColor.
			InitializeComponent();
			UpdateRegistry();
			// Runs before anything else so files staged in the UpdateLauncher subfolder replace
			// the installed copies.
			UpdateLauncherFile("Newtonsoft.Json.dll");
			UpdateLauncherFile("TBELauncher.exe");
			InitialiseFolders();
			// Two argument styles are accepted: flagged, e.g. "-u", "name", "-p", "secret", "-pr",
			// "profile", "-shutdown", or positional with exactly three or four values. Any other
			// count without a leading dash leaves the credentials unset.
			if (args.Length != 0 && args[0][0] == '-')
			{
				SuppliedArgs = args.ToList();
				Globals.userName = GetUserName(SuppliedArgs);
				Globals.userPassword = GetPassword(SuppliedArgs);
				Globals.TBEAccount = GetProfileName(SuppliedArgs);
				if (SuppliedArgs.Contains("-shutdown"))
				{
					Globals.ShutdownApp = 1;
				}

				if (SuppliedArgs.Contains("-meta"))
				{
					Globals.DumpMetaData = true;
				}

				if (SuppliedArgs.Contains("-noactive"))
				{
					Globals.NoAutoActivationFlag = true;
				}
			}
			else if (args.Length == 4)
			{
				Globals.userName = args[0];
				Globals.userPassword = args[1];
				Globals.TBEAccount = args[2];
				// The fourth positional value is compared case-insensitively; only "shutdown" or
				// "noactive" has an effect, and any other value is ignored.
				if (args[3].ToLower() == "shutdown")
				{
					Globals.ShutdownApp = 1;
				}

				if (args[3].ToLower() == "noactive")
				{
					Globals.NoAutoActivationFlag = true;
				}
			}
			else if (args.Length == 3)
			{
				Globals.userName = args[0];
				Globals.userPassword = args[1];
				Globals.TBEAccount = args[2];
			}

			DeleteAuthErrorFile();
			// SystemEvents.PowerModeChanged is a static event, so it is subscribed through the
			// static handler OnPowerModeChanged.
			SystemEvents.PowerModeChanged += OnPowerModeChanged;
			AppDomain.CurrentDomain.UnhandledException += MyHandler;
			// Forces TLS 1.2 for all ServicePointManager-based HTTP traffic in the process.
			ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
			// Allows up to 30 concurrent connections per host instead of the framework default.
			ServicePointManager.DefaultConnectionLimit = 30;
			// Sends POST bodies immediately instead of waiting for a 100-Continue reply first.
			ServicePointManager.Expect100Continue = false;
			Globals.MACAddress = Utils.GetMACAddress();
			Utils.SetCertificatePolicy();
			// Created before the status engines below, which each take this API instance.
			Globals.TheAPI = new BetfairNGHorses.BetfairNGHorses();
			GetAccountFundsTask.OnGetAccountFunds += GetAccountFundsTask_OnGetGetAccountFunds;
			GetInPlayMarketsTask.OnGetInPlayMarkets += GetInPlayMarketsTask_OnGetGetInPlayMarkets;
			GetMarketCatalogueTask.OnGetMarketCatalogue += GetMarketCatalogueTask_OnGetGetMarketCatalogue;
			GetMarketPricesCompressedTask.OnGetMarketPricesCompressed += GetMarketPricesCompressedTask_OnGetGetMarketPricesCompressed;
			GetLiveGoingTask.OnGetLiveGoing += GetLiveGoingTask_OnGetGetLiveGoing;
			GetTracksideOddsTask.OnGetTracksideOdds += GetTracksideOddsTask_OnGetGetTracksideOdds;
			PlaceLiveBetsTask.OnPlaceBets += PlaceLiveBetsTask_OnPlaceBets;
			GetRSSResultTask.OnGetRSSResult += GetRSSResultTask_OnGetRSSResult;
			// The two bet status engines differ only in their fourth argument (20000 against
			// 10000) and their last argument (0 against 1). One feeds the monitored-markets
			// handler and the other feeds the monitored-references handler. The cleared-bet pair
			// below follows the same pattern.
			Globals.BetStatusList = new BetStatusEngine(Globals.TheAPI, TBEExchangeType.UK, 1, 20000, 1, 10, 0);
			Globals.BetStatusList.OnBetStatusReceived += GetBetStatusesForMonitoredMarkets;
			Globals.BetRefStatusList = new BetStatusEngine(Globals.TheAPI, TBEExchangeType.UK, 1, 10000, 1, 10, 1);
			Globals.BetRefStatusList.OnBetStatusReceived += GetBetStatusesForMonitoredReferences;
			Globals.ClearedBetStatusList = new ClearedBetStatusEngine(Globals.TheAPI, TBEExchangeType.UK, 1, 20000, 1, 10, 0);
			Globals.ClearedBetStatusList.OnClearedBetStatusReceived += GetClearedBetStatusesForMonitoredMarkets;
			Globals.ClearedBetRefStatusList = new ClearedBetStatusEngine(Globals.TheAPI, TBEExchangeType.UK, 1, 10000, 1, 10, 1);
			Globals.ClearedBetRefStatusList.OnClearedBetStatusReceived += GetClearedBetStatusesForMonitoredReferences;
			Globals.RaceStatusList = new RaceStatusEngine(Globals.TheAPI, 1, 1000, 2, 20);
			Globals.RaceStatusList.OnRaceStatusReceived += GetRaceStatusForMonitoredRaces;
			// This compares the text of the version string, not its numeric parts. When WIN8 is
			// set, SyncClock does nothing.
			if (Environment.OSVersion.ToString().CompareTo("Microsoft Windows NT 6.2.9200.0") >= 0)
			{
				Globals.WIN8 = true;
			}

			NumberFormatInfo currentInfo = NumberFormatInfo.CurrentInfo;
			Globals.ThousandsSeparator = currentInfo.NumberGroupSeparator;
			Globals.DecimalSeparator = currentInfo.NumberDecimalSeparator;
			// With a comma decimal separator, as in "1.234,56", Separator becomes 1; otherwise it
			// is left unchanged.
			if (Globals.DecimalSeparator == ",")
			{
				Globals.Separator = 1;
			}

			Globals.DefaultTabFontColour = tpSystem1.ForeColor;
			Utils.InitialiseCurrencies();
			Utils.SetMinimumStake();
			// Starts the cleared-orders refresh time at the "never" sentinel.
			Globals.ClearedOrdersLastRefresh = nullDate;
		}

		private Version GetVersionNumber()
		{
			return Assembly.GetEntryAssembly().GetName().Version;
		}

		/// <summary>
		/// Acts only when both the staged copy and the installed copy exist; a file that is only
		/// staged stays where it is. The delete comes first because File.Move throws when the
		/// target already exists. A failed delete reports the problem and skips the move.
		/// </summary>
		private void UpdateLauncherFile(string filename)
		{
			string sourceFileName = $"{Application.StartupPath}\\UpdateLauncher\\{filename}";
			string text = $"{Application.StartupPath}\\{filename}";
			if (File.Exists(sourceFileName) && File.Exists(text))
			{
				try
				{
					File.Delete(text);
					try
					{
						File.Move(sourceFileName, text);
					}
					catch
					{
						MessageBox.Show($"Unable to move file - {filename}");
					}
				}
				catch
				{
					MessageBox.Show($"Unable to delete file - {filename}");
				}
			}
		}

		/// <summary>
		/// Every folder is created under Application.StartupPath, so the result does not depend on
		/// the current working directory.
		/// </summary>
		private void InitialiseFolders()
		{
			string path = $"{Application.StartupPath}\\Info";
			if (!Directory.Exists(path))
			{
				Directory.CreateDirectory(path);
			}

			path = $"{Application.StartupPath}\\Lastknownsafe";
			if (!Directory.Exists(path))
			{
				Directory.CreateDirectory(path);
			}

			path = $"{Application.StartupPath}\\Logs";
			if (!Directory.Exists(path))
			{
				Directory.CreateDirectory(path);
			}

			path = $"{Application.StartupPath}\\Selections";
			if (!Directory.Exists(path))
			{
				Directory.CreateDirectory(path);
			}

			path = $"{Application.StartupPath}\\Settings";
			if (!Directory.Exists(path))
			{
				Directory.CreateDirectory(path);
			}

			path = $"{Application.StartupPath}\\Sounds";
			if (!Directory.Exists(path))
			{
				Directory.CreateDirectory(path);
			}

			// The tabs' Summary button writes its daily file here.
			path = $"{Application.StartupPath}\\Summary";
			if (!Directory.Exists(path))
			{
				Directory.CreateDirectory(path);
			}
		}

		/// <summary>
		/// Uses a relative path, so the file is looked up in the current working directory, not
		/// StartupPath. Any delete failure is ignored.
		/// </summary>
		private void DeleteAuthErrorFile()
		{
			if (File.Exists("auth_error.txt"))
			{
				try
				{
					File.Delete("auth_error.txt");
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Syncs config.Enable2FA with the marker files. If TwoFactor.cfg exists it wins, and a
		/// stray NoTwoFactor.cfg is removed. If only NoTwoFactor.cfg exists, 2FA is disabled. If
		/// neither exists, NoTwoFactor.cfg is created and 2FA is disabled. A null config forces the
		/// disabled state on disk.
		/// </summary>
		private void CreateFileFor2FA(TheBetEngineConfig config)
		{
			if (config != null)
			{
				if (File.Exists("TwoFactor.cfg"))
				{
					if (File.Exists("NoTwoFactor.cfg"))
					{
						File.Delete("NoTwoFactor.cfg");
					}

					config.Enable2FA = true;
				}
				else if (File.Exists("NoTwoFactor.cfg"))
				{
					config.Enable2FA = false;
				}
				else
				{
					// File.Create returns an open stream; disposing it at once leaves an empty
					// marker file with no handle held.
					File.Create("NoTwoFactor.cfg").Dispose();
					config.Enable2FA = false;
				}
			}
			else
			{
				if (!File.Exists("NoTwoFactor.cfg"))
				{
					File.Create("NoTwoFactor.cfg").Dispose();
				}

				if (File.Exists("TwoFactor.cfg"))
				{
					File.Delete("TwoFactor.cfg");
				}
			}
		}

		/// <summary>
		/// Leaves exactly one marker file on disk, matching enable2FA, by creating the wanted one
		/// before deleting the other.
		/// </summary>
		private void CreateFileFor2FA(bool enable2FA)
		{
			if (enable2FA)
			{
				if (!File.Exists("TwoFactor.cfg"))
				{
					File.Create("TwoFactor.cfg").Dispose();
				}

				if (File.Exists("NoTwoFactor.cfg"))
				{
					File.Delete("NoTwoFactor.cfg");
				}
			}
			else
			{
				if (!File.Exists("NoTwoFactor.cfg"))
				{
					File.Create("NoTwoFactor.cfg").Dispose();
				}

				if (File.Exists("TwoFactor.cfg"))
				{
					File.Delete("TwoFactor.cfg");
				}
			}
		}

		/// <summary>
		/// Returns the trimmed element after the first exact, case-sensitive "-pr". If "-pr" is the
		/// last element, e.g. "-u", "name", "-pr", nothing follows it and the result is empty.
		/// </summary>
		private string GetProfileName(List<string> suppliedArgs)
		{
			if (suppliedArgs == null)
			{
				return string.Empty;
			}

			int num = suppliedArgs.IndexOf("-pr");
			if (num >= 0)
			{
				num++;
				if (num < suppliedArgs.Count)
				{
					return suppliedArgs[num].Trim();
				}
			}

			return string.Empty;
		}

		/// <summary>
		/// Same lookup as GetProfileName, keyed on "-u".
		/// </summary>
		private string GetUserName(List<string> suppliedArgs)
		{
			if (suppliedArgs == null)
			{
				return string.Empty;
			}

			int num = suppliedArgs.IndexOf("-u");
			if (num >= 0)
			{
				num++;
				if (num < suppliedArgs.Count)
				{
					return suppliedArgs[num].Trim();
				}
			}

			return string.Empty;
		}

		/// <summary>
		/// Same lookup keyed on "-p". Exact matching keeps "-pr" from being taken as "-p".
		/// </summary>
		private string GetPassword(List<string> suppliedArgs)
		{
			if (suppliedArgs == null)
			{
				return string.Empty;
			}

			int num = suppliedArgs.IndexOf("-p");
			if (num >= 0)
			{
				num++;
				if (num < suppliedArgs.Count)
				{
					return suppliedArgs[num].Trim();
				}
			}

			return string.Empty;
		}

		/// <summary>
		/// A suspend opens HibernationForm modally, so this handler blocks until that dialog
		/// closes. A resume is only logged.
		/// </summary>
		private static void OnPowerModeChanged(object sender, PowerModeChangedEventArgs e)
		{
			if (e.Mode == PowerModes.Resume)
			{
				Utils.LogDebug(Globals.DebugLog, "The PC has exited hibernation");
				return;
			}

			if (e.Mode == PowerModes.Suspend)
			{
				Utils.LogDebug(Globals.DebugLog, "The PC has been hibernated!");
				HibernationForm hibernationForm = new HibernationForm();
				hibernationForm.ShowDialog();
				hibernationForm.Dispose();
			}
		}

		/// <summary>
		/// Shows the message and stack trace of any unhandled exception, unless an exit is already
		/// under way.
		/// </summary>
		private static void MyHandler(object sender, UnhandledExceptionEventArgs args)
		{
			if (!Closing)
			{
				Exception exception = (Exception)args.ExceptionObject;
				MessageBox.Show("MyHandler caught : " + exception.Message + "\n" + exception.StackTrace);
			}
		}

		/// <summary>
		/// Uses a different staging scheme from UpdateLauncherFile: TBELauncher.new sits next to
		/// the executable and is renamed over TBELauncher.exe. Both steps share one try, so a
		/// failure in either shows the same support message.
		/// </summary>
		private void UpdateLauncher()
		{
			if (!File.Exists($"{Application.StartupPath}\\TBELauncher.new"))
			{
				return;
			}

			try
			{
				if (File.Exists($"{Application.StartupPath}\\TBELauncher.exe"))
				{
					File.Delete($"{Application.StartupPath}\\TBELauncher.exe");
				}

				File.Move($"{Application.StartupPath}\\TBELauncher.new", $"{Application.StartupPath}\\TBELauncher.exe");
			}
			catch
			{
				MessageBox.Show("Failed to update launch program.\n\nPlease contact support", Globals.programName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		/// <summary>
		/// Skipped entirely when WIN8 is set. The IsBusy check is needed because RunWorkerAsync
		/// throws if the worker is still running.
		/// </summary>
		private void SyncClock()
		{
			if (!Globals.WIN8)
			{
				if (Globals.LogErrors)
				{
					Utils.LogDebug(Globals.DebugLog, "Time sync called");
				}

				if (!bwClockSync.IsBusy)
				{
					bwClockSync.RunWorkerAsync();
				}
			}
		}

		private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			DialogResult dialogResult;
			// Forced and automatic closes are treated as an automatic "Yes".
			if (bForcedClose || bAutoClose)
			{
				dialogResult = DialogResult.Yes;
			}
			else
			{
				dialogResult = MessageBox.Show("Are you sure you want to exit?", Globals.programName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			}

			if (dialogResult == DialogResult.Yes)
			{
				// Set first so that exceptions raised by the teardown below are not shown to the
				// user.
				Closing = true;
				// The status engines are suspended first, and disposed only after every timer has
				// been switched off.
				Globals.RaceStatusList.Suspend();
				Globals.BetStatusList.Suspend();
				Globals.BetRefStatusList.Suspend();
				Globals.ClearedBetStatusList.Suspend();
				Globals.ClearedBetRefStatusList.Suspend();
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
				Globals.RaceStatusList.Dispose();
				Globals.BetStatusList.Dispose();
				Globals.BetRefStatusList.Dispose();
				Globals.ClearedBetStatusList.Dispose();
				Globals.ClearedBetRefStatusList.Dispose();
				// Saving and logout happen only when a session token is present. Dirty parameters
				// or a forced close skip the settings and plugin saves, but StoreLastKnownSettings
				// still runs.
				if (Globals.sessionToken != "")
				{
					if (!Globals.dirtyParameters && !bForcedClose)
					{
						Utils.LogDebug(Globals.DebugLog, "Closing down - now saving plugins and settings");
						try
						{
							// Exceptions from either save are swallowed, so logout and the mutex
							// release still happen.
							SaveSettings();
						}
						catch
						{
						}

						try
						{
							SavePluginConfigDetails();
						}
						catch
						{
						}
					}

					StoreLastKnownSettings();
					Utils.FlushGlobalLog();
					Globals.TheAPI.SignalExit();
					Globals.TheAPI.Logout();
					Utils.RecordLogout();
				}

				if (mutex != null)
				{
					mutex.ReleaseMutex();
				}
			}
			else
			{
				// Cancelling the event keeps the form open when the user answers No.
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Blocks until the user closes the first-run dialog that is built on the given config.
		/// </summary>
		private void ProcessFirstTimeRun(TheBetEngineConfig config)
		{
			FirstTimeForm firstTimeForm = new FirstTimeForm(config);
			firstTimeForm.ShowDialog();
		}
	}
}
