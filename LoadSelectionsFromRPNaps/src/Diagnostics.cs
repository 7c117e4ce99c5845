/*
 * Appends timestamped debug lines to a daily text file per tab and plugin, opening and closing the
 * file on every call; any failure is swallowed.
 */
using System;
using System.Windows.Forms;

namespace LoadSelectionsFromRPNaps
{
    public static class Diagnostics
    {
        public static void LogDebug(string tabName, string pluginName, string message)
        {
            System.IO.StreamWriter Log = null;
            try
            {
                // The date in the file name starts a new file each day, and true opens it for
                // appending.
                Log = new System.IO.StreamWriter(Application.StartupPath + @"\Logs\" + tabName + "_" + pluginName + "_Debug_" + DateTime.Now.ToString("yyyy-MM-dd") + ".txt", true);
                Log.Write(string.Format("{0:T}: ", DateTime.Now));
                Log.WriteLine(message);
            }
            catch { }
            finally
            {
                if (Log != null)
                {
                    Log.Close();
                }
            }
        }
    }
}
