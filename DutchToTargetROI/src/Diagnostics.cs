/*
 * Appends a time-stamped debug line to a per-day text file named after the tab and plugin, under
 * the Logs folder beside the application, and swallows any error.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace DutchToTargetROI
{
    public static class Diagnostics
    {
        #region Methods

        public static void LogDebug(string tabName, string pluginName, string message)
        {
            StreamWriter sw = null;

            try
            {
                string filename = String.Format("{0}/Logs/{1}_{2}_Debug_{3}.txt", Application.StartupPath, tabName, pluginName, DateTime.Now.ToString("yyyy-MM-dd"));
                // Opens in append mode; if the Logs folder does not exist, the open throws and
                // nothing is written.
                sw = new StreamWriter(filename, true);
                sw.Write(String.Format("{0:T}: ", DateTime.Now));
                sw.WriteLine(message);
            }
            catch
            {
            }
            finally
            {
                if (sw != null) sw.Close();
            }
        }

        #endregion
    }
}
