/*
 * Appends one time-stamped line per call to a per-day file,
 * StartupPath\Logs\<tab>_<plugin>_Debug_<yyyy-MM-dd>.txt, reopening the file each time. Errors
 * such as a missing Logs folder are swallowed by the empty catch.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace RaceCYMEMEXSelectionsFromURL
{
    public static class Diagnostics
    {
        public static void LogDebug(string tabName, string pluginName, string message)
        {
            StreamWriter sw = null;

            try
            {
                sw = new StreamWriter(string.Format("{0}\\Logs\\{1}_{2}_Debug_{3}.txt", Application.StartupPath, tabName, pluginName, DateTime.Now.ToString("yyyy-MM-dd")), true);
                sw.Write(string.Format("{0:T}: ", DateTime.Now));
                sw.WriteLine(message);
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
    }
}
