/*
 * Appends one timestamped line per call to a daily debug file, named from the tab, the plugin and
 * the current date, in the Logs folder beside the application; any failure to open or write it is
 * ignored.
 */
using System;
using System.Windows.Forms;

namespace ProformLive
{
    public static class Diagnostics
    {
        public static void LogDebug(string tabName, string pluginName, string message)
        {
            System.IO.StreamWriter logFile = null;
            try
            {
                logFile = new System.IO.StreamWriter(string.Format("{0}\\Logs\\{1}_{2}_Debug_{3}.txt", Application.StartupPath, tabName, pluginName,DateTime.Now.ToString("yyyy-MM-dd")), true);
                logFile.Write(string.Format("{0:T}: ", DateTime.Now));
                logFile.WriteLine(message);
            }
            catch { }
            finally
            {
                if (logFile != null)
                {
                    logFile.Close();
                }
            }
        }
    }
}
