using System;
using System.IO;
using System.Windows.Forms;

namespace LanmeRo
{
    public static class Diagnostics
    {
        /// <summary>
        /// Opens and closes the file on every call. Entries go to one file per system, plugin and
        /// day, appended with a time prefix.
        /// </summary>
        public static void LogDebug(string pluginName, string systemName, string message)
        {
            StreamWriter sw = null;

            try
            {
                // Open the logs file
                sw = new StreamWriter($"{Application.StartupPath}\\Logs\\{systemName}_{pluginName}_Debug_{DateTime.Now.ToString("yyyy-MM-dd")}.txt", true);

                // Log the messages
                sw.Write($"{DateTime.Now:T}: ");
                sw.WriteLine(message);
            }
            catch
            {
                // Do Nothing - Disk probably full!
            }
            finally
            {
                // Close the logs file
                sw?.Close();
            }
        }
    }
}
