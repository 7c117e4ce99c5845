/*
 * Runs the launcher's single pass. When the form is shown, it checks that the main program file
 * exists and reads its version. A one-shot timer then fetches the published version data and hands
 * it to CheckForUpdates. That method compares the data with the installed program and its database
 * and may show the release-notes dialog. It then does one of three things: downloads and silently
 * runs an installer before restarting the program, starts the installed program unchanged, or
 * blocks the start. LastUpdate.txt records one skipped version across runs, and the GlobalModule
 * fields carry that choice and the forwarded arguments. Every path closes the form; a blocked
 * start also exits with -1.
 */
using System;
using System.Data.OleDb;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;

namespace TBELauncher
{
	/// <summary>
	/// Application main form.
	/// </summary>
	public partial class MainForm : Form
	{
		private static string programName = "TheBetEngine";
		private static string programVersion = string.Empty;
		/// <summary>
		/// Jet OLE DB connection string for &lt;startup folder&gt;\&lt;programName&gt;.mdb, the
		/// same file whose existence CheckForUpdates checks first.
		/// </summary>
		private static string DBConnection = string.Format(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0}\{1}.mdb", Application.StartupPath, programName);
		/// <summary>
		/// Holds the single version number the user chose to skip; its presence alone sets
		/// GlobalModule.IgnoreUpdate at start-up, and only a full install deletes it.
		/// </summary>
		private static string LastUpdateFile = string.Format(@"{0}\LastUpdate.txt", Application.StartupPath);

		/// <summary>
		///  Constructor.
		///  Calls InitializeComponent to create the form and all of its controls.
		/// </summary>
		public MainForm()
		{
			InitializeComponent();
		}



		#region Event handler miscellaneous routines

		/// <summary>
		/// Called by the form's Shown event.
		/// Make sure the program file exists and display its version.
		/// If a last update file exists, previously ignored updates are honoured.
		/// Starts the timer that performs the update check.
		/// </summary>
		/// <param name="sender">Object raising the event.</param>
		/// <param name="e">Event arguments.</param>
		private void MainForm_Shown(object sender, EventArgs e)
		{
			string sFilename = string.Format(@"{0}\{1}.exe", Application.StartupPath, programName);
			if (!File.Exists(sFilename))
			{
				MessageBox.Show($"Application file is missing.\nTheBetEngine will now terminate.\n\nPlease contact Support via the web site", programName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				Environment.Exit(-1);
				return;
			}
			programVersion = FileVersionInfo.GetVersionInfo(sFilename).FileVersion;
			labVersion.Text = programVersion;

			// This only records that a skip file exists; whether it names the offered version is
			// checked later by IgnoreUpdate(string).
			if (File.Exists(LastUpdateFile))
			{
				GlobalModule.IgnoreUpdate = true;
			}

			// The update check runs from the timer, so this handler returns first and the form can
			// appear before the network request starts.
			timer1.Enabled = true;
		}
		#endregion



		/// <summary>
		/// Event handler for the support button.
		/// Loads the Support page on the web site and closes the form.
		/// </summary>
		/// <param name="sender">Object raising the event.</param>
		/// <param name="e">Event arguments.</param>
		private void btnSupport_Click(object sender, EventArgs e)
		{
			MainForm.ShowWebPage(@"http://vendor-support.example");
			this.Close();
		}

		/// <summary>
		/// Routine to open a given URL in the default browser.
		/// </summary>
		/// <param name="sURL">URL to open.</param>
		public static void ShowWebPage(string sURL)
		{
			Process.Start(sURL);
		}

		/// <summary>
		/// Routine to determine if the 32bit program is running.
		/// </summary>
		/// <param name="name">Name of the program to check for.</param>
		/// <returns>True if the program is running already.</returns>
		private bool IsProcessOpen(string name)
		{
			//here we're going to get a list of all running processes on
			//the computer
			foreach (Process clsProcess in Process.GetProcesses())
			{
				//now check to see if the process we're looking for is running
				if (clsProcess.ProcessName.Contains(name))
				{
					//if its running return true
					return true;
				}
			}
			//we finished the loop so we know nothing is there... return false
			return false;
		}



		#region Functions that download and update the programs

		/// <summary>
		/// Routine to check for updated copies of the program.
		/// </summary>
		private void CheckForUpdates(bool bBypass, TBEVersionInfo version, string site, out bool appBlocked)
		{
			// appBlocked tells the caller to exit with -1; bRun selects the download-and-install
			// path and is cleared by every branch that should not apply an update.
			appBlocked = false;
			bool bRun = true;

			// A missing database blocks the start before the version data is consulted.
			if (!File.Exists(string.Format(@"{0}\{1}.mdb", Application.StartupPath, programName)))
			{
				MessageBox.Show($"Database file is missing.\nTheBetEngine will now terminate.\n\nPlease contact Support via the web site", programName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				bRun = false;
				appBlocked = true;
			}
			else
			{
				// No version data, e.g. because the request failed, means no update and a normal
				// start of the installed program.
				if (null == version)
				{
					bRun = false;
					appBlocked = false;
				}
				else
				{
					Version versionLatest = new Version(version.Latest);
					Version versionMinMandated = new Version(version.MinMandated);
					Version versionMinPatch = new Version(version.MinPatch);
					Version versionCurrent = new Version(programVersion);

					// The database version is compared as text, e.g. DBVersion 12 matches LatestDB
					// "12" but not "13"; a read failure yields 0, which blocks the start unless
					// LatestDB is "0".
					if (!bBypass && !string.IsNullOrEmpty(version.LatestDB) && GetDBVersion().ToString() != version.LatestDB)
					{
						MessageBox.Show($"Database file is out of date.\nTheBetEngine will now terminate.\n\nPlease contact Support via the web site", programName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
						bRun = false;
						appBlocked = true;
					}
					else if (!bBypass && versionMinMandated.CompareTo(versionCurrent) > 0)
					{
						if (MessageBox.Show($"This version of the software can no longer be used.\n\nClick OK to update to the latest version.\nClick Cancel to exit the program", programName, MessageBoxButtons.OKCancel, MessageBoxIcon.Hand) == DialogResult.Cancel)
						{
							appBlocked = true;
							bRun = false;
						}
					}
					else if (!bBypass && versionLatest.CompareTo(versionCurrent) > 0)
					{
						// The notice is shown unless the skip file exists and its first line
						// equals Latest.
						if( !GlobalModule.IgnoreUpdate || (GlobalModule.IgnoreUpdate && !IgnoreUpdate(version.Latest)))
						{
							// Closing the dialog also overwrites GlobalModule.IgnoreUpdate with
							// the checkbox state, which the Cancel branch below relies on.
							if (DisplayUpdateNotice(version))
							{
								// This matches any running process whose name contains
								// programName.
								if (IsProcessOpen(programName))
								{
									// Yes goes on without upgrading (the existing copy starts); No ends here.
									appBlocked = MessageBox.Show($"The update cannot be applied as a copy of {programName} is still running.\n\nTo upgrade, please shut down all copies and try again.\n\nDo you wish to continue WITHOUT upgrading?", programName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No;
									bRun = false;
								}
							}
							else
							{
								// "Ignore this update" is remembered, so this version is not offered again.
								if (GlobalModule.IgnoreUpdate)
								{
									WriteLastUpdateFile(version.Latest);
								}
								bRun = false;
							}
						}
						else
						{
							// Only reached when the skip file already names Latest, so this
							// rewrites the same version.
							if (GlobalModule.IgnoreUpdate)
							{
								WriteLastUpdateFile(version.Latest);
							}
							bRun = false;
						}
					}
					else
					{
						// Latest is not newer than the current version, or the checks were
						// bypassed, so the installed program starts as it is.
						bRun = false;
					}
				}
			}

			if (bRun)
			{
				if (new Version(programVersion).CompareTo(new Version(version.MinPatch)) >= 0)
				{
					this.Text = $"Updating {programName}...";
					// Pumps messages so the title change paints, since the download below blocks
					// the UI thread.
					Application.DoEvents();
					string sURL = string.Format(@"http://{2}/downloads/silent/{0}_{1}_Patch_Silent.exe", programName, version.Latest, site);
					string sLocation = string.Format(@"{0}\{1}_{2}_Patch_Silent.exe", Application.StartupPath, programName, version.Latest);
					try
					{
						// If the download fails, nothing is installed or started; exceptions are
						// swallowed, and the finally block still closes the form, ending the
						// launcher.
						if (DownloadToFile(sURL, sLocation))
						{
							string exePath = string.Format(@"{0}", sLocation);
							// The installer gets /S and a /D= target of the startup folder; the
							// runas verb starts it elevated.
							string exeArgs = $"/S /D={Application.StartupPath}";
							Process p = new Process()
							{
								StartInfo = { UseShellExecute = true, Verb = "runas", FileName = exePath, Arguments = exeArgs }
							};
							p.Start();
							// Waiting lets the installer finish before its file is deleted and the
							// program restarted.
							p.WaitForExit();

							try { File.Delete(exePath); } catch { }

							exePath = Path.Combine(Application.StartupPath, programName + ".exe");
							// The program is restarted with the same values the launcher received,
							// in the order user name, password, account, ShutdownApp.
							exeArgs = $"{GlobalModule.userName} {GlobalModule.userPassword} {GlobalModule.TBEAccount} {GlobalModule.ShutdownApp}";
							new Process()
							{
								StartInfo = { UseShellExecute = true, Verb = "runas", FileName = exePath, Arguments = exeArgs }
							}.Start();
						}
					}
					catch {	}
					finally { this.Close(); }
				}
				else
				{
					this.Text = $"Updating {programName}...";
					labPrompt.Text = "Updating...";
					Application.DoEvents();
					string sURL = string.Format(@"http://{2}/downloads/silent/{0}_{1}_Silent.exe", programName, version.Latest, site);
					string sLocation = string.Format(@"{0}\{1}_{2}_Silent.exe", Application.StartupPath, programName, version.Latest);
					try
					{
						if (DownloadToFile(sURL, sLocation))
						{
							string exePath = string.Format(@"{0}", sLocation);
							string exeArgs = $"/S /D={Application.StartupPath}";
							Process p = new Process()
							{
								StartInfo = { UseShellExecute = true, Verb = "runas", FileName = exePath, Arguments = exeArgs }
							};
							p.Start();
							p.WaitForExit();

							try
							{
								File.Delete(exePath);
								// Only the full-install path removes the skip file.
								File.Delete(LastUpdateFile);
							}
							catch { }

							exePath = Path.Combine(Application.StartupPath, programName + ".exe");
							exeArgs = $"{GlobalModule.userName} {GlobalModule.userPassword} {GlobalModule.TBEAccount} {GlobalModule.ShutdownApp}";
							new Process()
							{
								StartInfo = { UseShellExecute = true, Verb = "runas", FileName = exePath, Arguments = exeArgs }
							}.Start();
						}
					}
					catch {	}
					finally { this.Close(); }
				}
			}
			else
			{
				// Unblocked paths start the installed program; blocked ones just close, and
				// timer1_Tick then exits.
				if( !appBlocked)
				{
					RunExistingTBE();
				}
				this.Close();
			}
		}

		/// <summary>
		/// Shows the release-notes dialog modally; it returns true only for OK, the Update button's
		/// result.
		/// </summary>
		private bool DisplayUpdateNotice(TBEVersionInfo version)
		{
			bool bResult = false;

			UpdateNoticeForm frmUpdate = new UpdateNoticeForm(version);
			if (frmUpdate.ShowDialog() == DialogResult.OK)
			{
				bResult = true;
			}

			return bResult;
		}

		/// <summary>
		/// Starts the installed program without elevation, passing the four forwarded values; a
		/// failure to start is ignored, and the form closes either way.
		/// </summary>
		private void RunExistingTBE()
		{
			try
			{
				string exePath = Path.Combine(Application.StartupPath, programName + ".exe");
				string exeArgs = string.Format(@"{0} {1} {2} {3}", GlobalModule.userName, GlobalModule.userPassword, GlobalModule.TBEAccount, GlobalModule.ShutdownApp);
				Process.Start(exePath, exeArgs);
			}
			catch { }
			finally{ this.Close(); }
		}

		/// <summary>
		/// Downloads synchronously and reports any failure as false instead of throwing.
		/// </summary>
		private bool DownloadToFile(string url, string tempLocation)
		{
			try
			{
				using (WebClient client = new WebClient())
				{
					client.DownloadFile(url, tempLocation);
					return true;
				}
			}
			catch
			{
				return false;
			}
		}

		#endregion

		/// <summary>
		/// Reads DBVersion from the first row of the Version table; 0 means there was no row or an
		/// error, which is logged.
		/// </summary>
		private static int GetDBVersion()
		{
			int iVersion = 0;
			OleDbDataReader dr = null;
			using (OleDbConnection con = new OleDbConnection(DBConnection))
			{
				using (OleDbCommand cmd = new OleDbCommand(string.Format("SELECT * FROM Version"), con))
				{
					try
					{
						con.Open();
						dr = cmd.ExecuteReader();

						if (dr.Read())
						{
							// The cast needs the column to hold an Int32; any other type throws
							// and is logged as a database error.
							iVersion = (int)dr["DBVersion"];
						}
					}
					catch (Exception ex)
					{
						LogError(ex, "Database error");
						iVersion = 0;
					}
					finally
					{
						if (dr != null)
						{
							dr.Close();
						}
						if (con != null)
						{
							con.Close();
						}
					}
				}
			}
			return iVersion;
		}
		/// <summary>
		/// Appends to one log file per day under Logs in the startup folder; a write failure, such
		/// as a missing Logs folder, is silently ignored.
		/// </summary>
		private static void LogError(Exception e, string message)
		{
			StreamWriter sw = null;
			try
			{
				sw = new StreamWriter($"{Application.StartupPath}\\Logs\\TBELauncher_Debug_{DateTime.Now:yyyy-MM-dd}.txt", true);
				sw.Write(string.Format("{0:T}: ", DateTime.Now));
				sw.WriteLine(message);
				sw.WriteLine(e.Message);
				sw.WriteLine(e.Source);
				sw.WriteLine(e.StackTrace);
				sw.WriteLine(e.TargetSite);
				sw.WriteLine("-----------------------------------------------------------------");
			}
			catch
			{
			}
			finally
			{
				if (sw != null)
				{
					sw.Close();
				}
			}
		}

		private void timer1_Tick(object sender, EventArgs e)
		{
			TBEVersionInfo version = null;
			string site = "www.product-site.example";
			bool appBlocked = false;

			// Disabling the timer first keeps it from firing again while the modal dialogs and
			// downloads below pump messages.
			timer1.Enabled = false;
			// Returns true when the version data could not be fetched or read; site always comes
			// back from configuration, replacing the default above.
			bool bBypass = Utils.GetVersions(out version, out site);

			CheckForUpdates(bBypass, version, site, out appBlocked);

			// CheckForUpdates has already closed the form; exit code -1 marks a blocked start.
			if (appBlocked)
			{
				Environment.Exit(-1);
			}
		}

		private bool IgnoreUpdate(string version)
		{
			bool bIgnore = false;

			if (File.Exists(LastUpdateFile))
			{
				using (StreamReader sr = new StreamReader(LastUpdateFile))
				{
					try
					{
						string sVersion = sr.ReadLine();
						if (sVersion.Trim() == version)
						{
							bIgnore = true;
						}
					}
					finally
					{
						sr.Close();
					}
				}
			}
			return bIgnore;
		}

		/// <summary>
		/// Overwrites the skip file with one trimmed version line.
		/// </summary>
		private void WriteLastUpdateFile( string version)
		{
			using (StreamWriter sw = new StreamWriter(LastUpdateFile))
			{
				try
				{
					sw.WriteLine(version.Trim());
				}
				finally
				{
					sw.Close();
				}
			}
		}

	}
}
