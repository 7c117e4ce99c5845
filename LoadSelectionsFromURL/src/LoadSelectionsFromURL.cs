/*
 * Downloads a text list of race selections from a configured URL and turns its lines into
 * SelectionFileEntry objects for the host plugin interface. Initialise or Config must first set
 * the URL and two flags; GetSelections then calls GetSelectionsFromURL, which downloads the text
 * and hands it to ExtractSelections. Each line is read in one of two layouts: a short layout
 * parsed here with the course table, or a full layout passed to Utils.ProcessSelectionFileLine.
 * Failures are written through Diagnostics.LogDebug to a daily log file and reported to the caller
 * as a null list plus an error message. The settings live in PluginParams as the pipe-separated
 * string that SaveConfig builds and Initialise splits.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using MIVEFEN.Data;
using MIVEFEN.Utils;

namespace LoadSelectionsFromURL
{
    public class LoadSelectionsFromURL : TBE.PluginsInterface.IOneOffPluginInterface
    {
        private string PluginName = "LoadSelectionsFromURL";
        private int Sport = 3;
        /// <summary>
        /// Never assigned in the code shown, so GetType returns the int default of 0.
        /// </summary>
        private int PluginType;
        private bool Configurable = true;
        private bool Initialised = false;

        /// <summary>
        /// Holds the settings string in the form Initialise received it or SaveConfig produced it,
        /// and is what Config and GetConfigDetails return to the host.
        /// </summary>
        private string PluginParams = String.Empty;
        private string TabName;
        private string TipsURL = String.Empty;
        /// <summary>
        /// Created afresh on each Initialise and attached to every request, so cookies set by one
        /// download are sent with the next until the plugin is initialised again.
        /// </summary>
        private CookieContainer Cookies;
        private Dictionary<string, string> BetfairCourses;
        /// <summary>
        /// Chooses the line layout in ExtractSelections: true for the short date-time;course plus
        /// horse layout, false for full lines passed to Utils.ProcessSelectionFileLine.
        /// </summary>
        private bool ShortData = false;
        /// <summary>
        /// Only the full layout receives this flag; short lines always have their times converted
        /// to UTC regardless.
        /// </summary>
        private bool AdjustTimes = false;

        public string GetName()
        {
            return PluginName;
        }

        public int GetSport()
        {
            return Sport;
        }

        public int GetType()
        {
            return PluginType;
        }

        public bool IsInitialised()
        {
            return Initialised;
        }

        public bool Initialise(string sTabName, string sParameters)
        {
            string[] sParams;

            // Reset first so that any early exit below leaves the plugin uninitialised, and
            // GetSelections then returns an empty list.
            Initialised = false;
            TabName = sTabName;

            Cookies = new CookieContainer();
            BetfairCourses = new Dictionary<string,string>();
            // The course table is rebuilt here because GetCourse reads it when short lines are
            // parsed.
            InitialiseCourses();

            PluginParams = sParameters;

            // At least two pipe-separated fields and a non-empty first field are required;
            // otherwise Initialised stays false and TipsURL keeps whatever value it already had.
            sParams = Utils.EDCode(sParameters, false).Split('|');
            if (sParams.Length >= 2)
            {
                if (sParams[0].Trim() != String.Empty)
                {
                    TipsURL = sParams[0].Trim();
                    try
                    {
                        // A value Convert.ToBoolean cannot parse sends control to the outer catch,
                        // which clears both flags but still marks the plugin initialised.
                        ShortData = Convert.ToBoolean(sParams[1].Trim());
                        // With only two fields, sParams[2] throws IndexOutOfRangeException, so a
                        // missing third field simply means AdjustTimes is false.
                        try { AdjustTimes = Convert.ToBoolean(sParams[2].Trim()); }
                        catch { AdjustTimes = false; }
                    }
                    catch
                    {
                        ShortData = false;
                        AdjustTimes = false;
                    }
                    Initialised = true;
                }
            }
            return Initialised;
        }

        public bool IsConfigurable()
        {
            return Configurable;
        }

        public string Config()
        {
            LoadSelectionsFromURLConfig fConfiguration = new LoadSelectionsFromURLConfig();

            fConfiguration.TabName = TabName;
            fConfiguration.PluginParams = PluginParams;
            fConfiguration.TipsURL = TipsURL;
            fConfiguration.ShortData = ShortData;
            fConfiguration.AdjustTimes = AdjustTimes;
            // The fields change only on OK; on cancel the previous settings and the previous
            // PluginParams are kept and returned.
            if (fConfiguration.ShowDialog() == DialogResult.OK)
            {
                TipsURL = fConfiguration.TipsURL;
                ShortData = fConfiguration.ShortData;
                AdjustTimes = fConfiguration.AdjustTimes;
                PluginParams = SaveConfig();
                // Set without checking TipsURL, so an empty URL accepted in the dialog still
                // counts as initialised.
                Initialised = true;
            }

            fConfiguration.Dispose();

            return PluginParams;
        }

        public string GetConfigDetails()
        {
            // Rebuilt from the current fields, so the host always receives the latest URL and
            // flags, even when they were set in Config.
            PluginParams = SaveConfig();
            return PluginParams;
        }

        public List<SelectionFileEntry> GetSelections(int fieldSeparator, string decimalSeparator, bool mustRun, bool excludeWin, bool excludePlace, out string errorMsg)
        {
            List<SelectionFileEntry> fileEntries = new List<SelectionFileEntry>();

            errorMsg = String.Empty;
            // When the plugin is not initialised, the result is an empty list with an empty
            // errorMsg, which callers cannot tell apart from a feed with no lines.
            if (Initialised)
            {
                fileEntries = GetSelectionsFromURL(fieldSeparator, decimalSeparator, ShortData, AdjustTimes, mustRun, excludeWin, excludePlace, out errorMsg);
                // fileEntries may be null here, because a failed download returns null.
                Diagnostics.LogDebug(TabName, PluginName, (fileEntries == null || fileEntries.Count == 0) ? "No lines retrieved" : String.Format("{0} line(s) retrieved", fileEntries.Count));
            }

            return fileEntries;
        }

        public List<SelectionFileEntry> GetSelectionsFromURL(int fieldSeparator, string decimalSeparator, bool shortData, bool adjustTimes, bool mustRun, bool excludeWin, bool excludePlace, out string errorMsg)
        {
            List<SelectionFileEntry> fileEntries = new List<SelectionFileEntry>();
            string csvData = String.Empty;

            errorMsg = String.Empty;

            try
            {
                // The URL passes through Utils.ExpandTokens on each call, so the URL actually
                // fetched can differ between calls even though TipsURL is unchanged.
                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(Utils.ExpandTokens(TipsURL));

                httpWebRequest.Method = "GET";
                httpWebRequest.CookieContainer = Cookies;
                // The body is decoded as UTF-8 whatever charset the server declares.
                using (StreamReader reader = new StreamReader(httpWebRequest.GetResponse().GetResponseStream(), Encoding.UTF8))
                {
                    csvData = reader.ReadToEnd();
                    reader.Close();
                }
                fileEntries = ExtractSelections(csvData, fieldSeparator, decimalSeparator, shortData, adjustTimes, mustRun, excludeWin, excludePlace, out errorMsg);
            }
            catch(Exception ex)
            {
                Diagnostics.LogDebug(TabName, PluginName, String.Format("{0} => {1}", TipsURL, ex.Message));
                fileEntries = null;
                errorMsg = "PLUGIN: LoadSelectionsFromURL - cannot retrieve selections";
            }

            return fileEntries;
        }

        private List<SelectionFileEntry> ExtractSelections(string csvData, int fieldSeparator, string decimalSeparator, bool shortData, bool bAdjustTimes, bool bMustRun, bool excludeWin, bool excludePlace, out string errorMsg)
        {
            List<SelectionFileEntry> selections = new List<SelectionFileEntry>();
            string[] lines;
            char seperator;
            SelectionFileEntry selection;

            errorMsg = String.Empty;

            // Blank or whitespace-only data gives an empty list with no error.
            if (csvData.Trim() == String.Empty) return selections;

            // A fieldSeparator of 1 selects '|'; every other value falls back to ','.
            seperator = fieldSeparator == 1 ? '|' : ',';
            // CRLF is normalised first so that the split on '\n' below does not leave '\r' at the
            // end of each line.
            csvData = csvData.Replace("\r\n", "\n");// Use Line Feed as line terminator
            lines = csvData.Split('\n');

            // The loop stops at the first line that sets errorMsg, whether
            // ProcessSelectionFileLine set it or the catch below did, so later lines are not read.
            for (int lineCount = 0; errorMsg == String.Empty && lineCount < lines.Length; lineCount++)
            {
                // Blank lines are skipped without being logged.
                if (lines[lineCount].Trim() != String.Empty)
                {
                    Diagnostics.LogDebug(TabName, PluginName, String.Format("Retrieved: {0}", lines[lineCount]));
                    try
                    {
                        if (shortData)
                        {
                            string[] items = lines[lineCount].Split(seperator);
                            // A short line needs at least three fields, but only the first two are
                            // read: items[0] holds date, time and course, and items[1] holds the
                            // horse.
                            if (items.Length > 2)
                            {
                                string date, time, course, horse, short_horse, DateTimeAndCourse, Horse;
                                DateTimeAndCourse = items[0].Trim();
                                Horse = items[1].Trim();
                                GetDateTimeAndCourse(DateTimeAndCourse, out date, out time, out course);
                                GetHorse(Horse, out horse, out short_horse);
                                SelectionFileEntry fileEntry = new SelectionFileEntry();
                                fileEntry.Date = date;
                                fileEntry.Time = time;
                                fileEntry.Course = course;
                                fileEntry.Name = horse;
                                fileEntry.ShortName = short_horse;
                                fileEntry.MustRun = bMustRun;
                                // Market choice, for example: excludeWin false and excludePlace
                                // true gives Selected true and Market "W"; both false gives "x";
                                // excludeWin true with excludePlace false gives "P"; both true
                                // leaves Market unset and Selected false.
                                fileEntry.Selected = (!excludeWin || !excludePlace);
                                if (!excludeWin && !excludePlace) fileEntry.Market = "x";
                                if (excludeWin && !excludePlace) fileEntry.Market = "P";
                                if (!excludeWin)
                                {
                                    if (excludePlace) fileEntry.Market = "W";
                                }
                                selections.Add(fileEntry);
                            }
                        }
                        else
                        {
                            selection = Utils.ProcessSelectionFileLine(seperator, decimalSeparator, true, bAdjustTimes, bMustRun, lines[lineCount], excludeWin, excludePlace, out errorMsg);
                            // A null from ProcessSelectionFileLine is dropped without stopping the
                            // loop unless errorMsg was also set.
                            if(selection != null) selections.Add(selection);
                        }
                    }
                    catch (Exception ex)
                    {
                        // An exception on the first line is ignored and parsing continues, so a
                        // first line that cannot be parsed, such as a header, is skipped; on any
                        // later line the whole result becomes null and the loop ends.
                        if (lineCount > 0)
                        {
                            Diagnostics.LogDebug(TabName, PluginName, ex.Message);
                            selections = null;
                            errorMsg = "PLUGIN: LoadSelectionsFromURL cannot retrieve selections";
                        }
                    }
                }
            }

            return selections;
        }

        private void GetHorse(string sHorseData, out string sHorse, out string sShortHorse)
        {
            // Apostrophes are removed before the Utils clean-up steps run, and the short name is
            // derived from the cleaned name, not the raw field.
            sHorse = sHorseData.Replace("'", "");
            sHorse = Utils.StripNumber(sHorse);
            sHorse = Utils.RemoveBrackets(sHorse).Trim();
            sShortHorse = Utils.GetShortName(sHorse);
        }

        private string GetCourse(string sShortCourse)
        {
            string sLongCourse = string.Empty;
            // The lookup is lower-cased, so "Kemp" and "KEMP" both map to "Kempton"; an unknown
            // code yields an empty course instead of an exception.
            if (BetfairCourses.ContainsKey(sShortCourse.ToLower()))
            {
                sLongCourse = BetfairCourses[sShortCourse.ToLower()];
            }
            return sLongCourse;
        }

        private void GetDateTimeAndCourse(string sData, out string sDate, out string sTime, out string sCourse)
        {
            sDate = string.Empty;
            sTime = string.Empty;
            sCourse = string.Empty;

            // The field must split on ';' into exactly two parts, the date-time and the course
            // code; any other count leaves date, time and course all empty.
            string[] values = sData.Split(';');
            if (values.Length == 2)
            {
                //Time in form 10/01/2014 19:00
                DateTime raceDateTime = Utils.ConvertFromUKTimeToLocalTime(Convert.ToDateTime(string.Format("{0}-{1}-{2} {3}", values[0].Substring(6, 4),
                                                                                                                               values[0].Substring(3, 2),
                                                                                                                               values[0].Substring(0, 2),
                                                                                                                               values[0].Substring(11, 5))));
                // The date-time is read as dd/MM/yyyy HH:mm by fixed positions: characters 6 to 9
                // give the year, 3 to 4 the month, 0 to 1 the day and 11 to 15 the time, rebuilt
                // in year-month-day order so Convert.ToDateTime does not depend on culture; a
                // shorter value throws and is handled by ExtractSelections.
                // Utils.ConvertFromUKTimeToLocalTime moves it to local time and ToUniversalTime
                // moves it to UTC, so the date and time stored are UTC values.
                DateTime raceDateTimeUTC = raceDateTime.ToUniversalTime();
                sDate = String.Format("{0:yyyy-MM-dd}", raceDateTimeUTC);
                sTime = String.Format("{0:HH:mm}", raceDateTimeUTC);
                sCourse = GetCourse(values[1].Trim());
            }
        }

        private void InitialiseCourses()
        {
            // Cleared first because Dictionary.Add throws on a duplicate key, so adding the
            // entries a second time would otherwise fail; for the same reason every key must be
            // unique, and keys must be lower case to match GetCourse.
            BetfairCourses.Clear();
            BetfairCourses.Add("aint", "Aintree");
            BetfairCourses.Add("ascot", "Ascot");
            BetfairCourses.Add("ayr", "Ayr");
            BetfairCourses.Add("bang", "Bangor");
            BetfairCourses.Add("bath", "Bath");
            BetfairCourses.Add("bev", "Beverley");
            BetfairCourses.Add("brig", "Brighton");
            BetfairCourses.Add("carl", "Carlisle");
            BetfairCourses.Add("cart", "Cartmel");
            BetfairCourses.Add("catt", "Catterick");
            BetfairCourses.Add("chelmc", "Chelmsford City");
            BetfairCourses.Add("chelt", "Cheltenham");
            BetfairCourses.Add("chep", "Chepstow");
            BetfairCourses.Add("chest", "Chester");
            BetfairCourses.Add("donc", "Doncaster");
            BetfairCourses.Add("epsm", "Epsom");
            BetfairCourses.Add("extr", "Exeter");
            BetfairCourses.Add("fake", "Fakenham");
            BetfairCourses.Add("ffosl", "Ffos Las");
            BetfairCourses.Add("folk", "Folkestone");
            BetfairCourses.Add("font", "Fontwell");
            BetfairCourses.Add("good", "Goodwood");
            BetfairCourses.Add("glghs", "Great Leighs");
            BetfairCourses.Add("ham", "Hamilton");
            BetfairCourses.Add("hayd", "Haydock");
            BetfairCourses.Add("here", "Hereford");
            BetfairCourses.Add("hex", "Hexham");
            BetfairCourses.Add("hunt", "Huntingdon");
            BetfairCourses.Add("kelso", "Kelso");
            BetfairCourses.Add("kemp", "Kempton");
            BetfairCourses.Add("leic", "Leicester");
            BetfairCourses.Add("ling", "Lingfield");
            BetfairCourses.Add("ludl", "Ludlow");
            BetfairCourses.Add("mrktr", "Market Rasen");
            BetfairCourses.Add("muss", "Musselburgh");
            BetfairCourses.Add("newb", "Newbury");
            BetfairCourses.Add("newc", "Newcastle");
            BetfairCourses.Add("newm", "Newmarket");
            BetfairCourses.Add("newt", "Newton Abbot");
            BetfairCourses.Add("nott", "Nottingham");
            BetfairCourses.Add("perth", "Perth");
            BetfairCourses.Add("plump", "Plumpton");
            BetfairCourses.Add("ponte", "Pontefract");
            BetfairCourses.Add("redc", "Redcar");
            BetfairCourses.Add("ripon", "Ripon");
            BetfairCourses.Add("salis", "Salisbury");
            BetfairCourses.Add("sand", "Sandown");
            BetfairCourses.Add("sedge", "Sedgefield");
            BetfairCourses.Add("sthl", "Southwell");
            BetfairCourses.Add("strat", "Stratford");
            BetfairCourses.Add("taun", "Taunton");
            BetfairCourses.Add("thirsk", "Thirsk");
            BetfairCourses.Add("towc", "Towcester");
            BetfairCourses.Add("uttox", "Uttoxeter");
            BetfairCourses.Add("warw", "Warwick");
            BetfairCourses.Add("weth", "Wetherby");
            BetfairCourses.Add("winc", "Wincanton");
            BetfairCourses.Add("wind", "Windsor");
            BetfairCourses.Add("wolv", "Wolverhampton");
            BetfairCourses.Add("worc", "Worcester");
            BetfairCourses.Add("yarm", "Yarmouth");
            BetfairCourses.Add("york", "York");
            BetfairCourses.Add("ballin", "Ballinrobe");
            BetfairCourses.Add("belle", "Bellewstown");
            BetfairCourses.Add("clon", "Clonmel");
            BetfairCourses.Add("cork", "Cork");
            BetfairCourses.Add("curr", "Curragh");
            BetfairCourses.Add("downr", "Down Royal");
            BetfairCourses.Add("downp", "Downpatrick");
            BetfairCourses.Add("dund", "Dundalk");
            BetfairCourses.Add("fairy", "Fairyhouse");
            BetfairCourses.Add("gal", "Galway");
            BetfairCourses.Add("gowp", "Gowran Park");
            BetfairCourses.Add("kilb", "Kilbeggan");
            BetfairCourses.Add("killar", "Killarney");
            BetfairCourses.Add("layt", "Laytown");
            BetfairCourses.Add("leop", "Leopardstown");
            BetfairCourses.Add("lim", "Limerick");
            BetfairCourses.Add("list", "Listowel");
            BetfairCourses.Add("naas", "Naas");
            BetfairCourses.Add("navan", "Navan");
            BetfairCourses.Add("punch", "Punchestown");
            BetfairCourses.Add("rosc", "Roscommon");
            BetfairCourses.Add("shelb", "Shelbourne");
            BetfairCourses.Add("sligo", "Sligo");
            BetfairCourses.Add("thurl", "Thurles");
            BetfairCourses.Add("tipp", "Tipperary");
            BetfairCourses.Add("tral", "Tralee");
            BetfairCourses.Add("tram", "Tramore");
            BetfairCourses.Add("wex", "Wexford");
        }

        private string SaveConfig()
        {
            // Booleans format as "True" or "False", which Convert.ToBoolean in Initialise reads
            // back, keeping the URL, ShortData and AdjustTimes order that Initialise expects.
            return Utils.EDCode(String.Format("{0}|{1}|{2}", TipsURL, ShortData, AdjustTimes),true);
        }
    }

    public class Runner
    {
        public string Date { get; set; }
        public string Time { get; set; }
        public string Course { get; set; }
        public string Horse { get; set; }
        public string ShortName { get; set; }
    }

    public static class Diagnostics
    {
        public static void LogDebug(string tabName, string pluginName, string message)
        {
            StreamWriter file = null;
            try
            {
                // Appends to a file under Logs in the application start-up folder, named by tab,
                // plugin and today's local date, so each day starts a new file.
                file = new System.IO.StreamWriter(String.Format("{0}\\Logs\\{1}_{2}_Debug_{3}.txt", Application.StartupPath, tabName, pluginName, DateTime.Now.ToString("yyyy-MM-dd")), true);
                // Each entry is prefixed with the current time in the long time pattern.
                file.Write(String.Format("{0:T}: ", DateTime.Now));
                file.WriteLine(message);
            }
            catch { }
            finally
            {
                // Closing in finally releases the file even when a write fails, so the next call
                // can open it again.
                if (file != null) file.Close();
            }
        }
    }
}
