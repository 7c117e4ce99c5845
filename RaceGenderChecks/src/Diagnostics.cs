/*
 * Appends a time-stamped message to a daily debug file named from the tab and plugin under the
 * application's Logs folder, silently ignoring any failure.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace RaceGenderChecks
{
    public static class Diagnostics
    {
        public static void LogDebug(String tabName, String pluginName, String message)
        {
            StreamWriter stream = null;

            try
            {
                // Opened in append mode, so each day's messages accumulate in one file.
                stream = new StreamWriter($@"{Application.StartupPath}\Logs\{tabName}_{pluginName}_Debug_{DateTime.Now.ToString("yyyy-MM-dd")}.txt", true);
                stream.Write($"{DateTime.Now:T}: ");
                stream.WriteLine(message);
            }
            catch { }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                }
            }
        }
    }
}
