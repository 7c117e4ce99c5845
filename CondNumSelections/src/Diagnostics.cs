/*
 * Appends one line, prefixed with the current time, to a per-day debug file in a Logs folder under
 * the application's startup directory, named from the tab, plugin and date. Any failure, such as a
 * missing Logs folder, is swallowed, and the writer is always closed in finally.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace CondNumSelections
{
    public static class Diagnostics
    {
        public static void LogDebug(string tabName, string pluginName, string message)
        {
            StreamWriter debug = null;
            try
            {
                debug = new StreamWriter(string.Format(@"{0}\Logs\{1}_{2}_Debug_{3}.txt",
                                                       Application.StartupPath, tabName, pluginName, DateTime.Now.ToString("yyyy-MM-dd")), true);
                debug.Write(string.Format("{0:T}: ", DateTime.Now));
                debug.WriteLine(message);
            }
            catch
            {
            }
            finally
            {
                if (debug != null)
                    debug.Close();
            }
        }
    }
}
