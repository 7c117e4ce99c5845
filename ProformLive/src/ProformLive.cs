/*
 * Supplies pre-race horse selections to the host from a local Proform database, where saved
 * systems list their qualifying horses. Initialise recovers the chosen system names from the
 * stored parameter string. It succeeds only if the SavedSystems table yields at least one name.
 * Config and GetConfigDetails turn the chosen names back into that string. For each race,
 * GetSelections reads all of today's qualifiers by UK date, keeps those matching the race's time,
 * course and a chosen system, and logs the data before and after filtering. CurrentSystems,
 * SelectedSystems, TabName and PluginParams carry state between these calls, and GetSelections
 * returns only an error until Initialise or a confirmed Config has set Initialised.
 */
using System;
using MIVEFEN.Data;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Net;
using System.Windows.Forms;
using MIVEFEN.Utils;
using Newtonsoft.Json;
using TBE.PluginsInterface;

namespace ProformLive
{
    public class ProformLive : IPreRacePluginInterface
    {
        private string PluginName = "ProformLive";
        private int Sport = 3;
        private int PluginType = 1;
        /// <summary>
        /// Set to true only by a successful Initialise or an OK from Config; GetSelections checks
        /// it before touching the database.
        /// </summary>
        private bool Initialised = false;
        private bool Configurable = true;
        /// <summary>
        /// Windows-authenticated connection to the PRODB database on the Proform_Racing instance,
        /// found by this machine's host name; every query here uses it and it is handed to the
        /// config dialog.
        /// </summary>
        private string LocalDB = string.Format("Server={0}\\Proform_Racing;Initial Catalog=PRODB;Integrated Security=True;", Dns.GetHostName());

        private DataTable _ProformSystems = new DataTable();

        /// <summary>
        /// Parameter string as last received or as produced by SaveConfig; Config returns it
        /// unchanged when the dialog is cancelled.
        /// </summary>
        private string PluginParams = string.Empty;
        private string TabName;

        /// <summary>
        /// Saved system names, sorted by name; an empty list after Initialise means the database
        /// gave none or could not be read.
        /// </summary>
        private List<string> CurrentSystems = new List<string>();
        /// <summary>
        /// A qualifier's system name must match one of these exactly, via List.Contains, to become
        /// a selection.
        /// </summary>
        private List<string> SelectedSystems = new List<string>();

        #region IPreRacePluginInterface Members

        public string GetName()
        {
            return this.PluginName;
        }

        public int GetSport()
        {
            return this.Sport;
        }

        public int GetType()
        {
            return this.PluginType;
        }

        public bool IsInitialised()
        {
            return this.Initialised;
        }

        public bool Initialise(string sTabName, string sParameters)
        {
            // Cleared first so that a failed attempt leaves the plugin uninitialised even if an
            // earlier call succeeded.
            Initialised = false;
            TabName = sTabName;
            PluginParams = sParameters;
            // Only the first '|'-separated field is used, read as a JSON array of system names;
            // SaveConfig writes just that one field.
            var pluginParams = Utils.EDCode(sParameters, false).Split(new char[] { '|' });
            // A blank first field leaves SelectedSystems as it was, which on a fresh instance is
            // an empty list.
            if (pluginParams.Length >= 1 && pluginParams[0].Trim() != string.Empty)
            {
                SelectedSystems = GetSelectedSystemsFromJSON(pluginParams[0].Trim());
            }
            if (SelectedSystems == null)
            {
                SelectedSystems = new List<string>();
            }
            // Success depends only on the database listing at least one saved system; an empty
            // selection list does not fail initialisation.
            CurrentSystems = GetCurrentSystems();
            if (CurrentSystems.Count > 0)
            {
                Initialised = true;
            }

            return Initialised;
        }

        public bool IsConfigurable()
        {
            return Configurable;
        }

        public string Config()
        {
            var configDlg = new ProformLiveConfig();
            configDlg.TabName = TabName;
            configDlg.PluginParams = PluginParams;
            configDlg.ConnectionString = LocalDB;
            configDlg.CurrentSystems = CurrentSystems;
            configDlg.SelectedSystems = SelectedSystems;
            // Only an OK result takes back the dialog's lists, rebuilds the parameter string and
            // marks the plugin ready, and this holds even if there are no current systems.
            if (configDlg.ShowDialog() == DialogResult.OK)
            {
                CurrentSystems = configDlg.CurrentSystems;
                SelectedSystems = configDlg.SelectedSystems;
                PluginParams = SaveConfig();
                Initialised = true;
            }
            configDlg.Dispose();
            // After Cancel this is still the parameter string from before the dialog opened.
            return PluginParams;
        }

        public string GetConfigDetails()
        {
            // Rebuilt from SelectedSystems on each call, so the host gets the current choice even
            // if Config was never shown.
            PluginParams = SaveConfig();
            return PluginParams;
        }

        public List<SelectionFileEntry> GetSelections(DateTime ukStartTime, string sCourse, int fieldSeparator, string decimalSeparator, out string errorMsg)
        {
            List<SelectionFileEntry> selections = new List<SelectionFileEntry>();
            errorMsg = string.Empty;
            // These three flags stay false here, so every entry comes out with MustRun false,
            // Selected true and Market "x".
            var mustRun = false;
            var excludeWin = false;
            var excludePlace = false;

            if (Initialised == true)
            {
                // A non-empty error means the query failed; any rows read are then discarded and
                // an empty list is returned with the message.
                var systemSelections = GetSystemSelectionsFromProform(out string error);
                if (!string.IsNullOrEmpty(error))
                {
                    errorMsg = error;
                }
                else
                {
                    // Today's qualifiers are logged before filtering and the kept entries after
                    // it, so the log shows which ones were dropped.
                    DumpSelectionsToLog(systemSelections);

                    // Returns null when the day has no qualifiers, and GetSelections passes that
                    // null on to its caller.
                    selections = GetSelectionsForCurrentRace(ukStartTime, sCourse, systemSelections, mustRun, excludeWin, excludePlace);

                    Diagnostics.LogDebug(TabName, PluginName, (selections == null || selections.Count == 0 ? "No selections retrieved" : string.Format("{0} selection(s) retrieved", selections.Count)));

                    DumpSelectionsToLog(selections);
                }
            }
            else
            {
                errorMsg = "PLUGIN: ProformLive not initialised";
            }

            return selections;
        }

        private void DumpSelectionsToLog(List<ProformSelection> selections)
        {
            if (selections == null || selections.Count == 0)
            {
                return;
            }
            foreach (var selection in selections)
            {
                Diagnostics.LogDebug(TabName, PluginName, string.Format("{0:yyyy-MM-dd},{0:HH:mm},{1},{2},{3}", selection.UKRaceTime, selection.Course, selection.HorseName, selection.SystemName));
            }
        }

        private void DumpSelectionsToLog(List<SelectionFileEntry> selections)
        {
            if (selections == null || selections.Count == 0)
            {
                return;
            }
            foreach (var selection in selections)
            {
                Diagnostics.LogDebug(TabName, PluginName, string.Format("{0},{1},{2},{3}", selection.Date, selection.Time, selection.Course, selection.Name));
            }
        }

        #endregion

        #region Private Members

        /// <summary>
        /// Malformed JSON is caught and the literal JSON null yields null; both end as an empty
        /// list, so callers never receive null.
        /// </summary>
        private List<string> GetSelectedSystemsFromJSON(string json)
        {
            var systems = new List<string>();
            try
            {
                systems = JsonConvert.DeserializeObject<List<string>>(json);
            }
            catch { }
            if (systems != null)
            {
                return systems;
            }
            return new List<string>();
        }

        private List<SelectionFileEntry> GetSelectionsForCurrentRace(DateTime ukStartTime, string course, List<ProformSelection> pfSelections, bool mustRun, bool excludeWin, bool excludePlace)
        {
            // Returns null, not an empty list, when there is nothing to filter; if qualifiers
            // exist but none match, the list comes back empty.
            if (pfSelections == null || pfSelections.Count == 0)
            {
                return null;
            }

            var selections = new List<SelectionFileEntry>();
            // Uses the same UK-to-local-to-UTC conversion as ProformSelection, so a qualifier
            // matches only when its converted race time is exactly equal.
            var raceTime = Utils.ConvertFromUKTimeToLocalTime(ukStartTime).ToUniversalTime();
            foreach (var pfSelection in pfSelections)
            {
                // All three must hold: the same UTC instant, the same course after
                // NormaliseCourseName on both sides, and a system name present in SelectedSystems.
                if (pfSelection.UTCRaceTime == raceTime && Utils.NormaliseCourseName(pfSelection.Course) == Utils.NormaliseCourseName(course) && SelectedSystems.Contains(pfSelection.SystemName))
                {
                    var sfe = new SelectionFileEntry();
                    // Date and time are written from the UTC instant, while Course keeps the
                    // caller's spelling rather than the stored normalised one.
                    sfe.Date = raceTime.ToString("yyyy-MM-dd");
                    sfe.Time = raceTime.ToString("HH:mm");
                    sfe.Course = course;
                    sfe.Name = pfSelection.HorseName;
                    sfe.ShortName = pfSelection.ShortName;
                    sfe.MustRun = mustRun;
                    // False only when both win and place are excluded.
                    sfe.Selected = !excludeWin || !excludePlace;
                    // Market by flags: with neither excluded it is "x", with win excluded "P", and
                    // with place excluded "W"; with both excluded, Market is never set.
                    if (!excludeWin && !excludePlace)
                    {
                        sfe.Market = "x";
                    }
                    else if (excludeWin && !excludePlace)
                    {
                        sfe.Market = "P";
                    }
                    else if (!excludeWin && excludePlace)
                    {
                        sfe.Market = "W";
                    }
                    selections.Add(sfe);
                }
            }

            return selections;
        }

        /// <summary>
        /// Any database failure is logged and yields an empty list, which Initialise treats as
        /// failure.
        /// </summary>
        private List<string> GetCurrentSystems()
        {
            var systemNames = new List<string>();
            using (SqlConnection dbConnection = new SqlConnection(LocalDB))
            {
                using (SqlCommand dbCommand = new SqlCommand())
                {
                    dbCommand.Connection = dbConnection;
                    dbCommand.CommandText = "SELECT [SS_Name] FROM [PRODB].[dbo].[SavedSystems] ORDER BY [SS_Name]";

                    try
                    {
                        dbConnection.Open();
                        using (var sqlReader = dbCommand.ExecuteReader())
                        {
                            while (sqlReader.Read())
                            {
                                systemNames.Add(sqlReader["SS_Name"].ToString());
                            }
                            sqlReader.Close();
                        }
                    }
                    catch (SqlException sqlEx)
                    {
                        Diagnostics.LogDebug(TabName, PluginName, sqlEx.Message);
                    }
                    catch (Exception ex)
                    {
                        Diagnostics.LogDebug(TabName, PluginName, ex.Message);
                    }
                    finally
                    {
                        dbConnection.Close();
                    }
                }
            }

            return systemNames;
        }

        private List<ProformSelection> GetSystemSelectionsFromProform(out string errorMsg)
        {
            errorMsg = string.Empty;
            // The day window follows the current UK date, so near midnight it can differ from the
            // local date.
            var ukTime = Utils.ConvertFromLocalTimeToUKTime(DateTime.Now);
            var fromDate = ukTime.Date;
            var systemSelections = new List<ProformSelection>();
            using (SqlConnection conn = new SqlConnection(LocalDB))
            {
                using (SqlCommand dbCommand = new SqlCommand())
                {
                    dbCommand.Connection = conn;
                    dbCommand.CommandText = "SELECT [RH_DateTime], [C_Name], [H_Name], [SS_Name] FROM [PRODB].[dbo].[SystemQualifiers] WHERE [RH_DateTime] >= @fromDate AND [RH_DateTime] < @toDate ORDER BY [RH_DateTime]";

                    dbCommand.Parameters.Clear();
                    // Half-open window from midnight of the UK date up to, but not including, the
                    // next midnight, covering exactly one calendar day.
                    dbCommand.Parameters.AddWithValue("fromDate", fromDate.Date);
                    dbCommand.Parameters.AddWithValue("toDate", fromDate.AddDays(1).Date);

                    try
                    {
                        conn.Open();
                        using (var sqlReader = dbCommand.ExecuteReader())
                        {
                            while (sqlReader.Read())
                            {
                                // The race time is read through its string form and
                                // Convert.ToDateTime, and the course is normalised by GetCourse
                                // before being stored.
                                systemSelections.Add(new ProformSelection(Convert.ToDateTime(sqlReader["RH_DateTime"].ToString()), GetCourse(sqlReader["C_Name"].ToString()), sqlReader["H_Name"].ToString(), sqlReader["SS_Name"].ToString()));
                            }
                            sqlReader.Close();
                        }
                    }
                    catch (SqlException sqlEx)
                    {
                        Diagnostics.LogDebug(TabName, PluginName, sqlEx.Message);
                        // A failure part-way leaves the rows already read in the returned list;
                        // the error message makes GetSelections ignore them.
                        errorMsg = "PLUGIN: Unable to get data from Proform";
                    }
                    catch (Exception ex)
                    {
                        Diagnostics.LogDebug(TabName, PluginName, ex.Message);
                        errorMsg = "PLUGIN: Unable to get data from Proform";
                    }
                    finally
                    {
                        conn.Close();
                    }
                }
            }
            return systemSelections;
        }

        private string GetCourse(string sInputCourse)
        {
            // Parentheses are stripped before the Utils calls, so "Lingfield (AW)" becomes
            // "Lingfield AW"; the result is upper-cased after NormaliseCourseName.
            return Utils.NormaliseCourseName(Utils.GetShortName(sInputCourse.Replace("(", "").Replace(")", ""))).ToUpper();
        }

        private string SaveConfig()
        {
            // Produces a JSON array such as ["System A","System B"], which Initialise reads back
            // from the first '|' field after its own Utils.EDCode call with false.
            string SystemJson = JsonConvert.SerializeObject(SelectedSystems);
            string tempConfig = string.Format("{0}", SystemJson);
            return Utils.EDCode(tempConfig, true);
        }

        #endregion
    }
}
