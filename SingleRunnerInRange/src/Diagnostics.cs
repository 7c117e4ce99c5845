using System;
using System.IO;
using System.Windows.Forms;

namespace SingleRunnerInRange
{
    /// <summary>
    /// Diagnostics class
    /// </summary>
    public static class Diagnostics
    {
        /// <summary>
        /// LogDebug
        /// </summary>
        /// <param name="tabName">Tab name as a string</param>
        /// <param name="pluginName">Plugin name as a string</param>
        /// <param name="message">Message to log</param>
        public static void LogDebug(string tabName, string pluginName, string message)
        {
            StreamWriter debugFile = null;

            // Any failure is swallowed so that logging never interrupts selection. If the Logs
            // folder is missing, the message is silently dropped.
            try
            {
                // There is one file per tab, plugin and day, and it is opened for appending.
                debugFile = new StreamWriter($"{System.Windows.Forms.Application.StartupPath}\\Logs\\{tabName}_{pluginName}_Debug_{DateTime.Now.ToString("yyyy-MM-dd")}.txt", true);
                debugFile.Write($"{DateTime.Now:T}: ");
                debugFile.WriteLine(message);
            }
            catch
            {
            }
            finally
            {
                // Closing in finally releases the file so the next call can reopen it.
                if (debugFile != null)
                {
                    debugFile.Close();
                }
            }

        }
    }
}
