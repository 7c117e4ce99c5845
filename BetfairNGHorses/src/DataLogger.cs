/*
 * Appends one UTC-timestamped line to a log file, retrying the whole open-and-write when it
 * throws.
 */
using System;
using System.IO;
using TelteDex;

namespace BetfairNGHorses
{
    public class DataLogger        
    {
        /// <summary>
        /// Maximum attempts; after this many failures the line is dropped without any error
        /// reaching the caller.
        /// </summary>
        const int Threshold = 20;

        public static void Output(string filename, string outputText)       // catch IO exceptions
        {
            if (Utils.IsBlank(filename)) return;
            int count = 0;
            string outString = string.Empty;
            // Success sets count to -1 to end the loop, and each caught exception adds one.
            while (count >= 0 && count < Threshold)
            {
                try
                {
                    using (StreamWriter sw = new StreamWriter(filename, true))
                    {
                        // Example: at 14:05:09.042 UTC with text "x", this writes
                        // "14:05:09:042,x".
                        outString = string.Format(@"{0:HH:mm:ss:fff},{1}", DateTime.UtcNow, outputText);
                        sw.WriteLine(outString);
                        count = -1;
                        sw.Close();
                    }
                }
                catch
                {
                    ++count;                    
                }
            }
        }
    }
}
