/*
 * Appends a time-stamped line to a daily debug file in the Logs folder under the startup path; any
 * write failure is swallowed, so callers never see an exception.
 */
using System;
using System.IO;
using MIVEFEN.Utils;

namespace UpToMaxCombinedLiability
{
    public static class Diagnostics
    {
        public static void LogDebug(string pluginName, string systemName, string message)
        {
            StreamWriter writer = null;

            try
            {
                // Passing true opens in append mode, so each call adds to that day's file.
                writer = new StreamWriter($"{System.Windows.Forms.Application.StartupPath}/Logs/{systemName}_{pluginName}_Debug_{DateTime.Now.ToString("yyyy-MM-dd")}.txt", true);
                writer.Write($"{DateTime.Now:T}: ");
                writer.WriteLine(message);
            }
            catch
            {
                // we don't care - just log nothing if it fails
            }
            finally
            {
                if (writer != null)
                {
                    writer.Close();
                }
            }
        }
    }
}
