/*
 * Loads race selections from a configured tips file for a pre-race plugin host. The host calls
 * Initialise with a pipe-separated settings string, or Config to edit settings in a dialog, and
 * then GetSelections to read the file through Utils.LoadSelectionFile. Settings pass through
 * Utils.EDCode in both directions: SaveConfig builds the string and Initialise parses it back.
 * Diagnostics appends each result to a per-day debug log.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using MIVEFEN.Data;
using TBE.PluginsInterface;
using MIVEFEN.Utils;

namespace RaceSelectionsFromFile
{
    public class RaceSelectionsFromFile : IPreRacePluginInterface
    {
        private string PluginName = "RaceSelectionsFromFile";
        private int Sport = 3;
        private int PluginType = 1;
        private bool Configurable = true;
        private string PluginParams = string.Empty;
        private bool Initialised;
        private string TabName;
        private string TipsFile = string.Empty;
        private bool ShortFormat;
        private bool AdjustTimes;
        private bool UKTime;
        public string GetName()
        {
            return PluginName;
        }

        public int GetSport()
        {
            return Sport;
        }

        public int GetType()
        {
            return PluginType;
        }

        public bool IsInitialised()
        {
            return Initialised;
        }

        /// <summary>
        /// Accepts the string produced by SaveConfig; for example "tips.csv|True|False|True" gives
        /// TipsFile "tips.csv", AdjustTimes true, ShortFormat false and UKTime true.
        /// </summary>
        public bool Initialise(string sTabName, string sParameters)
        {
            Initialised = false;
            TabName = sTabName;
            PluginParams = sParameters;
            var aParams = Utils.EDCode(sParameters, false).Split(new[] { '|' });
            // At least two fields and a non-blank file name are needed, or the plugin stays
            // uninitialised.
            if (aParams.Length >= 2)
            {
                if (aParams[0].Trim() != String.Empty)
                {
                    TipsFile = aParams[0].Trim();
                    try
                    {
                        AdjustTimes = Convert.ToBoolean(aParams[1].Trim());
                    }
                    catch
                    {
                        AdjustTimes = false;
                    }
                    // Each flag falls back to false if it is missing, which makes the index throw,
                    // or if it is not a boolean string.
                    try
                    {
                        ShortFormat = Convert.ToBoolean(aParams[2].Trim());
                    }
                    catch
                    {
                        ShortFormat = false;
                    }
                    try
                    {
                        UKTime = Convert.ToBoolean(aParams[3].Trim());
                    }
                    catch
                    {
                        UKTime = false;
                    }

                    Initialised = true;
                }
            }

            return Initialised;
        }

        public bool IsConfigurable()
        {
            return Configurable;
        }

        /// <summary>
        /// Settings change only when the dialog returns OK, and then they are re-serialised and the
        /// plugin is marked initialised. On cancel the previous parameter string is returned
        /// unchanged.
        /// </summary>
        public string Config()
        {
            using (RaceSelectionsFromFileConfig frmConfig = new RaceSelectionsFromFileConfig())
            {
                frmConfig.TabName = TabName;
                frmConfig.PluginParams = PluginParams;
                frmConfig.TipsFile = TipsFile;
                frmConfig.ShortFormat = ShortFormat;
                frmConfig.AdjustTimes = AdjustTimes;
                frmConfig.UKTime = UKTime;
                if (frmConfig.ShowDialog() == DialogResult.OK)
                {
                    TipsFile = frmConfig.TipsFile;
                    ShortFormat = frmConfig.ShortFormat;
                    AdjustTimes = frmConfig.AdjustTimes;
                    UKTime = frmConfig.UKTime;
                    PluginParams = SaveConfig();
                    Initialised = true;
                }
            }

            return PluginParams;
        }

        /// <summary>
        /// Re-serialises the current fields, so the returned string always matches them even if
        /// PluginParams was stale.
        /// </summary>
        public string GetConfigDetails()
        {
            PluginParams = SaveConfig();
            return PluginParams;
        }
        /// <summary>
        /// Returns an empty list without reading anything if Initialise or Config has not
        /// succeeded. Otherwise it returns whatever the loader gives, which can be null because the
        /// check below allows for it.
        /// </summary>
        public List<SelectionFileEntry> GetSelections(DateTime ukStartTime, string sCourse, int fieldSeparator, string decimalSeparator, out string errorMsg)
        {
            List<SelectionFileEntry> lstSelections = new List<SelectionFileEntry>();
            errorMsg = string.Empty;
            if (Initialised)
            {
                lstSelections = Utils.LoadSelectionFile(TipsFile, fieldSeparator, decimalSeparator, UKTime, AdjustTimes, false, false, false, out errorMsg);
                if (lstSelections == null || lstSelections.Count == 0)
                {
                    // A loader error message takes precedence over the generic empty-result
                    // message.
                    if (!string.IsNullOrEmpty(errorMsg))
                    {
                        Diagnostics.LogDebug(TabName, PluginName, $"{errorMsg}");
                    }
                    else
                    {
                        Diagnostics.LogDebug(TabName, PluginName, $"No selections retrieved");
                    }
                }
                else
                {
                    Diagnostics.LogDebug(TabName, PluginName, $"{lstSelections.Count} selection(s) retrieved");
                    foreach (SelectionFileEntry selection in lstSelections)
                    {
                        Diagnostics.LogDebug(TabName, PluginName, $"{selection.Time} {selection.Course} {selection.Name}");
                    }
                }
            }

            return lstSelections;

        }

        /// <summary>
        /// Booleans are interpolated as "True" or "False", which Convert.ToBoolean in Initialise
        /// reads back. The field order must match the indexes used there.
        /// </summary>
        private string SaveConfig()
        {
            string sTemp;
            sTemp = $"{TipsFile}|{AdjustTimes}|{ShortFormat}|{UKTime}";

            return Utils.EDCode(sTemp, true);
        }
    }
    public class Runner
    {
        public string Date { get; set; }
        public string Time { get; set; }
        public string Course { get; set; }
        public string Horse { get; set; }

        public string ShortName { get; set; }
    }
    /// <summary>
    /// Logs go to the Logs folder under the application startup path, in one file per tab, plugin
    /// and day, opened in append mode.
    /// </summary>
    public static class Diagnostics
    {
        public static void LogDebug(string tabName, string pluginName, string message)
        {
            StreamWriter sw = null;

            try
            {
                string fileName = $"{Application.StartupPath}\\Logs\\{tabName}_{pluginName}_Debug_{DateTime.Now:yyyy-MM-dd}.txt";

                sw = new StreamWriter(fileName, true);
                sw.Write($"{DateTime.Now:T}: ");
                sw.WriteLine(message);
            }
            catch
            {
            }
            finally
            {
                // Closing in finally releases the file even when writing fails.
                sw?.Close();
            }
        }
    }
}
