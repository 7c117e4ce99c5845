/*
 * Appends one debug line, prefixed with the current time, to a text file under the application's
 * Logs folder. There is one file per tab, plugin and day. Any failure to open or write the file is
 * swallowed, so logging never throws to the caller.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace RaceSelectionsFromURL
{
    public static class Diagnostics
    {
        public static void LogDebug(string tabName, string pluginName, string message)
        {
            StreamWriter writer = null;

            try
            {
                writer = new StreamWriter(string.Format("{0}\\Logs\\{1}_{2}_Debug_{3}.txt", Application.StartupPath, tabName, pluginName, DateTime.Now.ToString("yyyy-MM-dd")), true);
                writer.Write(string.Format("{0:T}: ", DateTime.Now));
                writer.WriteLine(message);
            }
            catch
            {
            }
            finally
            {
                if (writer != null) writer.Close();
            }

        }
    }
}
