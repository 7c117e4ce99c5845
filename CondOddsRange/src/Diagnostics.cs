/*
 * Appends one timestamped line to a daily debug file under the application's Logs folder, with one
 * file per tab name, plugin name and local date. Exceptions from opening or writing, such as a
 * missing Logs folder, are caught and ignored.
 */
using System;
using System.IO;
using System.Windows.Forms;



namespace CondOddsRange
{
      public static class Diagnostics
    {
        public static void LogDebug(string tabName, string pluginName, string message)
        {            
            StreamWriter sw = null;

            try
            {               
                // Opened in append mode; StreamWriter does not create a missing Logs folder.
                sw = new StreamWriter(string.Format(@"{0}\Logs\{1}_{2}_Debug_{3}.txt", Application.StartupPath, tabName, pluginName, DateTime.Now.ToString("yyyy-MM-dd")), true);
                sw.Write(string.Format("{0:T}: ", DateTime.Now));
                sw.WriteLine(message);
            }
            catch
            {
                // ignore errors
            }
            finally
            {
                // Close the writer and underlying file.
                if (sw != null)
                    sw.Close();
            }
        }

    }

}
