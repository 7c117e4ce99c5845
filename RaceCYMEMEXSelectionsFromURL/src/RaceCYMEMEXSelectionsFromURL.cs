/*
 * Downloads race selections from a configured URL and turns each usable line into a
 * SelectionFileEntry. Initialise or Config must run first: they store the tips URL and build two
 * course dictionaries, and until Initialised is true GetSelections returns an empty list.
 * GetSelections passes fixed option flags to GetSelectionsFromURL, which fetches the page with a
 * shared CookieContainer and hands the text to ExtractSelections. That parser tries comma, tab and
 * HTML-cell layouts on each line and builds entries through GetEntry, which converts the time,
 * maps the course and cleans the horse name. Progress and failures go to Diagnostics.LogDebug.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using TBE.PluginsInterface;
using MIVEFEN.Data;
using MIVEFEN.Utils;

namespace RaceCYMEMEXSelectionsFromURL
{
    public class RaceCYMEMEXSelectionsFromURL : IPreRacePluginInterface
    {
        /// <summary>
        /// Returned by GetName and used as part of every log file name.
        /// </summary>
        private string PluginName = "RaceCYMEMEXSelectionsFromURL";
        private int Sport = 3;
        private int PluginType = 1;
        private bool Configurable = true;

        /// <summary>
        /// Encoded configuration as SaveConfig produces it; Initialise stores the caller's string
        /// here unchanged, while Config and GetConfigDetails rebuild it from TipsURL.
        /// </summary>
        private string PluginParams = string.Empty;

        /// <summary>
        /// Gates GetSelections, which makes no request while this is false. It is set true only
        /// when a non-blank URL is decoded or the config dialog returns OK.
        /// </summary>
        private bool Initialised = false;
        private string TabName = string.Empty;

        /// <summary>
        /// Passed through Utils.ExpandTokens on every request, so the stored value is the
        /// unexpanded form and is what SaveConfig persists.
        /// </summary>
        private string TipsURL = string.Empty;

        /// <summary>
        /// Recreated on each Initialise and attached to every request, so cookies set by one
        /// download are sent with the next.
        /// </summary>
        private CookieContainer Cookies;

        /// <summary>
        /// Maps a short course key to the course name written into entries.
        /// </summary>
        private Dictionary<string, string> BetfairCourses;
        /// <summary>
        /// Maps a lowercased provider course name to a short key of BetfairCourses.
        /// </summary>
        private Dictionary<string, string> CYMEMEXCourses;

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

        /// <summary>
        /// Clears Initialised first, rebuilds both course maps, then decodes sParameters and takes
        /// its first '|'-separated field as the URL. A call with a blank URL therefore leaves the
        /// plugin uninitialised even if it was ready before.
        /// </summary>
        public bool Initialise(string sTabName, string sParameters)
        {
            Initialised = false;

            // Keep tab name
            TabName = sTabName;

            // Initialise our cookies
            Cookies = new CookieContainer();

            BetfairCourses = new Dictionary<string, string>();
            CYMEMEXCourses = new Dictionary<string, string>();
            InitialiseCourses();
            InitialiseCYMEMEXCourses();

            PluginParams = sParameters;

            // String.Split always yields at least one element, so the length check passes even for
            // an empty string; only a blank first field keeps Initialised false. A decoded
            // "url|extra" sets TipsURL to "url" and ignores the rest.
            string[] pParams = Utils.EDCode(sParameters, false).Split('|');

            if (pParams.Length >= 1)
            {
                if (pParams[0].Trim() != string.Empty)
                {
                    TipsURL = pParams[0].Trim();

                    Initialised = true;
                }
            }

            return Initialised;
        }

        public bool IsConfigurable()
        {
            return Configurable;
        }

        /// <summary>
        /// Opens the settings dialog modally, prefilled from current state. On OK the new URL
        /// replaces TipsURL, PluginParams is re-encoded and the plugin is marked initialised; on
        /// any other result nothing changes. Either way the encoded parameters are returned and the
        /// form is disposed.
        /// </summary>
        public string Config()
        {
            RaceCYMEMEXSelectionsFromURLConfig configForm = new RaceCYMEMEXSelectionsFromURLConfig();
            configForm.TabName = this.TabName;
            configForm.PluginParams = this.PluginParams;
            configForm.TipsURL = this.TipsURL;

            if (configForm.ShowDialog() == DialogResult.OK)
            {
                TipsURL = configForm.TipsURL;
                PluginParams = SaveConfig();
                Initialised = true;
            }

            configForm.Dispose();

            return PluginParams;
        }

        /// <summary>
        /// Re-encodes the current TipsURL first, so the result reflects a URL changed through
        /// Config.
        /// </summary>
        public string GetConfigDetails()
        {
            PluginParams = SaveConfig();
            return PluginParams;
        }

        /// <summary>
        /// Returns an empty list when not initialised, null when downloading or parsing threw
        /// (errorMsg then holds a message), and otherwise every entry ExtractSelections parsed from
        /// the feed. The start time is reduced to HH:mm before being passed on.
        /// </summary>
        public List<SelectionFileEntry> GetSelections(DateTime ukStartTime, string sCourse, int fieldSeparator, string decimalSeparator, out string errorMsg)
        {
            List<SelectionFileEntry> selections = new List<SelectionFileEntry>();

            errorMsg = string.Empty;

            // With mustRun, excludeWin and excludePlace all false, GetEntry gives every entry
            // MustRun false, Selected true and Market "x".
            bool shortData = false;
            bool adjustTimes = false;
            bool ukTime = true;
            bool mustRun = false;
            bool excludeWin = false;
            bool excludePlace = false;

            if (Initialised)
            {
                selections = GetSelectionsFromURL(ukStartTime.ToString("HH:mm"), sCourse, fieldSeparator, decimalSeparator, shortData, adjustTimes, ukTime, mustRun, excludeWin, excludePlace, out errorMsg);

                // DEBUG
                if (selections == null || selections.Count == 0)
                {
                    Diagnostics.LogDebug(TabName, PluginName, "No selections retrieved");
                }
                else
                {
                    // Logs the count, then one line per entry with its converted time, mapped
                    // course and cleaned name.
                    Diagnostics.LogDebug(TabName, PluginName, string.Format("{0} selection(s) retrieved", selections.Count));
                    foreach (SelectionFileEntry entry in selections)
                    {
                        Diagnostics.LogDebug(TabName, PluginName, string.Format("{0} {1} {2}", entry.Time, entry.Course, entry.Name));
                    }
                }
            }

            return selections;
        }

        /// <summary>
        /// Any exception, from the network or from parsing a single line in ExtractSelections, ends
        /// up in the catch below: it is logged with the URL and message, the result becomes null
        /// and errorMsg gets a fixed text. One unreadable line thus loses the whole batch.
        /// </summary>
        private List<SelectionFileEntry> GetSelectionsFromURL(string raceTime, string raceCourse, int fieldSeparator, string decimalSeparator, bool shortData, bool adjustTimes, bool ukTime, bool mustRun, bool excludeWin, bool excludePlace, out string errorMsg)
        {
            List<SelectionFileEntry> selections = new List<SelectionFileEntry>();

            string csvData = string.Empty;
            errorMsg = string.Empty;

            try
            {
                // Send request to GET webpage containing the CSV
                HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(Utils.ExpandTokens(TipsURL));
                httpRequest.Method = "GET";
                httpRequest.CookieContainer = Cookies;

                // Extract the CSV from the response
                using (StreamReader sr = new StreamReader(httpRequest.GetResponse().GetResponseStream(),
                                     System.Text.Encoding.UTF8))
                { 
                    csvData = sr.ReadToEnd();
                    sr.Close();
                }

                // Extract the selections from the response
                selections = ExtractSelections(raceTime, raceCourse, csvData, fieldSeparator, decimalSeparator, shortData, adjustTimes, ukTime, mustRun, excludeWin, excludePlace, out errorMsg);
            }
            catch (Exception ex)
            {
                Diagnostics.LogDebug(TabName, PluginName, string.Format("{0} => {1}", TipsURL, ex.Message));
                selections = null;
                errorMsg = "PLUGIN: RaceCYMEMEXSelectionsFromURL - cannot retrieve selections";
            }

            return selections;
        }

        /// <summary>
        /// Blank text, or text containing "No Tips Today" or "No Selections" anywhere, gives an
        /// empty list. Otherwise each non-blank line before the first one containing "[SETTINGS]"
        /// is logged and tried as comma-separated, then tab-separated, then as an HTML row; a line
        /// giving fewer than three fields in all three forms is skipped.
        /// </summary>
        private List<SelectionFileEntry> ExtractSelections(string raceTime, string raceCourse, string csvData, int fieldSeparator, string decimalSeparator, bool shortData, bool bAdjustTimes, bool ukTime, bool mustRun, bool excludeWin, bool excludePlace, out string errorMsg)
        {
            string[] fields;
            bool settings = false;
            SelectionFileEntry entry = null;

            errorMsg = string.Empty;

            List<SelectionFileEntry> selections = new List<SelectionFileEntry>();

            if(csvData.Trim() == string.Empty)
            {
                return selections;
            }

            if (csvData.Contains("No Tips Today"))
            {
                return selections; // No selections for today
            }

            if (csvData.Contains("No Selections"))
            {
                return selections; // No selections for today
            }

            // Replace occurances of </tr> with </tr>\n
            if (csvData.Contains("</tr>"))
            {
                // Puts each HTML table row on its own line so the per-line parsing sees one row at
                // a time.
                csvData = csvData.Replace("</tr>", "</tr>\n");
            }

            // Normalise line feeds and split the CSV into individual lines
            csvData = csvData.Replace("\r\n", "\n");
            string[] lines = csvData.Split('\n');            

            // Work through each selection
            for (int i = 0; i < lines.Length && !settings; i++)
            {
                if (lines[i].Trim() != string.Empty)
                {
                    // If we have hit the summary & settings section then stop parsing
                    if (!lines[i].Contains("[SETTINGS]"))
                    {
                        Diagnostics.LogDebug(TabName, PluginName, string.Format("Retrieved: {0}", lines[i]));

                        // Split out the fields, looking for commas
                        fields = lines[i].Split(',');

                        // Test our entry - no point in carrying on if we can't get all the basic info from the first 3 fields
                        entry = GetEntry(fields, mustRun, excludeWin, excludePlace);
                        // GetEntry returns non-null for any split with three or more fields, so a
                        // line with two or more commas is always taken here, and the tab and HTML
                        // attempts only see lines with at most one comma. Example:
                        // "14:30,Ascot,Chaos Over You (9)" is taken on this path.
                        if (entry != null)
                        {
                            selections.Add(entry);

                            continue;
                        }

                        // Look for tab
                        fields = lines[i].Split('\t');

                        // Test our entry - no point in carrying on if we can't get all the basic info from the first 3 fields
                        entry = GetEntry(fields, mustRun, excludeWin, excludePlace);
                        if (entry != null)
                        {
                            selections.Add(entry);

                            continue;
                        }

                        // Assuming we have stumbled across HTML
                        fields = GetEntryFromHTML(lines[i]).Split('|');

                        // Test our entry
                        entry = GetEntry(fields, mustRun, excludeWin, excludePlace);
                        // Example: "<tr><td>14:30</td><td>Ascot</td><td>Chaos</td></tr>" becomes
                        // "14:30|Ascot|Chaos|", four fields with an empty last one, of which only
                        // the first three are used.
                        if (entry != null)
                        {
                            selections.Add(entry);
                        }
                    }
                    else
                    {
                        // Ends the loop, so lines from the [SETTINGS] marker onward are never
                        // parsed.
                        settings = true;
                    }
                }
            }

            return selections;
        }

        /// <summary>
        /// Takes the first three fields as time, course and horse and ignores any further fields;
        /// fewer than three gives null. A first field that Convert.ToDateTime cannot read throws
        /// rather than returning null.
        /// </summary>
        private SelectionFileEntry GetEntry(string[] fields, bool mustRun,
            bool excludeWin, bool excludePlace)
        {
            string sDate;
            string sTime;
            string sCourse;
            string sHorse;
            string sShortHorse;
            SelectionFileEntry entry = null;

            if (fields.Length >= 3)
            {   // Time, Course, Horse
                GetDateTime(fields[0].Trim(), out sDate, out sTime);
                sCourse = GetCourse(fields[1].Trim());
                GetHorse(fields[2].Trim(), out sHorse, out sShortHorse);

                entry = new SelectionFileEntry();
                entry.Date = sDate;
                entry.Time = sTime;
                entry.Course = sCourse;
                entry.Name = sHorse;
                entry.ShortName = sShortHorse;
                entry.MustRun = mustRun;
                // Selected is false only when both markets are excluded, and then none of the
                // Market branches runs, so Market is not assigned here. Example: excludeWin true
                // and excludePlace false give Selected true and Market "P".
                entry.Selected = !excludeWin || !excludePlace;
                if (excludeWin == false && excludePlace == false)
                {   // Not set and not excluded so set as defined by provider
                    entry.Market = "x";
                }
                if (excludeWin == true && excludePlace == false)
                {   // Specifically excluded from WIN market
                    entry.Market = "P";
                }
                if (excludeWin == false && excludePlace == true)
                {   // Specifically excluded from PLACE market
                    entry.Market = "W";
                }
            }

            return entry;
        }

        /// <summary>
        /// Marks the end of each cell with '|' before the tags are stripped, so cell texts stay
        /// apart in the result.
        /// </summary>
        private string GetEntryFromHTML(string input)
        {
            string sInput = input.Replace("</td>", "</td>|");
            sInput = StripHTML(sInput);
            return sInput;
        }

        /// <summary>
        /// The lazy match removes each '&lt;...&gt;' tag separately, including tags that span a
        /// newline; text between tags, such as entities like &amp;amp;, is left as it is.
        /// </summary>
        private string StripHTML(string htmlString)
        {
            return Regex.Replace(htmlString, "<(.|\\n)*?>", string.Empty);
        }

        /// <summary>
        /// Reads sData as a time of day on today's date, runs it through
        /// Utils.ConvertFromUKTimeToLocalTime and then ToUniversalTime, and writes the date and
        /// HH:mm of that last value: the variable ukTime holds the first result and localTime the
        /// second. sDate can differ from today when the shift crosses midnight. Convert.ToDateTime
        /// uses the current culture and throws FormatException on text such as a header cell.
        /// </summary>
        private void GetDateTime(string sData, out string sDate, out string sTime)
        {
            sDate = string.Empty;
            sTime = string.Empty;

            DateTime ukTime = Utils.ConvertFromUKTimeToLocalTime(Convert.ToDateTime(string.Format("{0:yyyy-MM-dd} {1}", DateTime.Today, sData)));
            DateTime localTime = ukTime.ToUniversalTime();

            sDate = string.Format("{0:yyyy-MM-dd}", localTime);
            sTime = string.Format("{0:HH:mm}", localTime);
        }

        /// <summary>
        /// Returns dateInput unchanged unless shortData is true; then it appends midnight, parses
        /// with Convert.ToDateTime and reformats as yyyy-MM-dd, keeping the input if parsing
        /// throws.
        /// </summary>
        private string GetDate(bool shortData, string dateInput)
        {
            string sTime = dateInput;

            if (shortData)
            {
                try
                {
                    sTime = Convert.ToDateTime(string.Format("{0} 00:00:00", dateInput)).ToString("yyyy-MM-dd");
                }
                catch
                {
                }
            }

            return sTime;
        }

        /// <summary>
        /// Any text double.TryParse rejects under the current culture, including null or empty,
        /// yields defaultValue; for example "abc" with a default of 0 gives 0.
        /// </summary>
        private double GetDouble(string input, double defaultValue)
        {
            double result;

            if (!double.TryParse(input, out result))
            {
                result = defaultValue;
            }

            return result;
        }

        /// <summary>
        /// Apostrophes go first, so "Sailor's Dream (9)" becomes "Sailors Dream (9)" before
        /// Utils.StripNumber and Utils.RemoveBrackets run and the result is trimmed. ShortName
        /// comes from Utils.GetShortName on that cleaned name, not on the raw field.
        /// </summary>
        private void GetHorse(string sHorseData, out string sHorse, out string sShortHorse)
        {
            // Chaos Over You (9)

            sHorse = sHorseData.Replace("'", "");
            sHorse = Utils.StripNumber(sHorse);            
            sHorse = Utils.RemoveBrackets(sHorse).Trim();
            sShortHorse = Utils.GetShortName(sHorse);
        }

        /// <summary>
        /// Removes any "(Place)" tag and trims, then maps the lowercased whole name through
        /// CYMEMEXCourses and BetfairCourses; names that are not keys come back cleaned but in
        /// their original case. "Chelmsford" lowercases to "chelmsford", maps to "chelmc" and
        /// returns "Chelmsford City", while "Chelmsford City" lowercases to a string that is not a
        /// key and is returned unchanged.
        /// </summary>
        private string GetCourse(string sShortCourse)
        {
            string sCourse = string.Empty;

            sShortCourse = sShortCourse.Replace("(Place)", "").Trim();

            if (CYMEMEXCourses.ContainsKey(sShortCourse.ToLower()))
            {
                // Two-step lookup: provider name to short key, then short key to exchange name.
                // For example, "Newton Abbot" becomes "newton abbot", then "newt", then "Newton
                // Abbot". Every value in CYMEMEXCourses must also be a key in BetfairCourses, or
                // this indexer throws KeyNotFoundException.
                sCourse = BetfairCourses[CYMEMEXCourses[sShortCourse.ToLower()]];
            }
            else
            {
                sCourse = sShortCourse;
            }

            return sCourse;
        }

        /// <summary>
        /// Expects exactly two ';'-separated parts, a "DD/MM/YYYY HH:MM" date-time and a course
        /// name; any other count leaves all outputs empty. Day, month, year and time are cut by
        /// fixed positions and rebuilt as year-month-day, so a first part shorter than 16
        /// characters throws ArgumentOutOfRangeException. Time conversion and course mapping then
        /// work as in GetDateTime and GetCourse.
        /// </summary>
        private void GetDateTimeAndCourse(string sData, out string sDate, out string sTime, out string sCourse)
        {
            sDate = string.Empty;
            sTime = string.Empty;
            sCourse = string.Empty;

            string[] components = sData.Split(';');

            if(components.Length == 2)
            {
                DateTime ukTime = Utils.ConvertFromUKTimeToLocalTime(Convert.ToDateTime(string.Format("{0}-{1}-{2} {3}", components[0].Substring(6, 4), components[0].Substring(3, 2), components[0].Substring(0, 2), components[0].Substring(11, 5))));
                DateTime localTime = ukTime.ToUniversalTime();

                sDate = string.Format("{0:yyyy-MM-dd}", localTime);
                sTime = string.Format("{0:HH:mm}", localTime);
                sCourse = GetCourse(components[1].Trim());
            }
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException on a repeated key, so each key may appear once;
        /// the values are the course names GetCourse returns.
        /// </summary>
        private void InitialiseCourses()
        {
            BetfairCourses.Clear();

            // Flat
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
            // Irish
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

        /// <summary>
        /// Keys must be lowercase because GetCourse lowercases its input before the lookup, and
        /// each key may appear only once for Add to succeed.
        /// </summary>
        private void InitialiseCYMEMEXCourses()
        {
            CYMEMEXCourses.Clear();

            CYMEMEXCourses.Add("aintree", "aint");
            CYMEMEXCourses.Add("ascot", "ascot");
            CYMEMEXCourses.Add("ayr", "ayr");
            CYMEMEXCourses.Add("bangor", "bang");
            CYMEMEXCourses.Add("bath", "bath");
            CYMEMEXCourses.Add("beverley", "bev");
            CYMEMEXCourses.Add("brighton", "brig");
            CYMEMEXCourses.Add("carlisle", "carl");
            CYMEMEXCourses.Add("cartmel", "cart");
            CYMEMEXCourses.Add("catterick", "catt");
            CYMEMEXCourses.Add("chelmsford", "chelmc");
            CYMEMEXCourses.Add("cheltenham", "chelt");
            CYMEMEXCourses.Add("chepstow", "chep");
            CYMEMEXCourses.Add("chester", "chest");
            CYMEMEXCourses.Add("doncaster", "donc");
            CYMEMEXCourses.Add("epsom", "epsm");
            CYMEMEXCourses.Add("exeter", "extr");
            CYMEMEXCourses.Add("fakenham", "fake");
            CYMEMEXCourses.Add("ffos", "ffosl");
            CYMEMEXCourses.Add("folkestone", "folk");
            CYMEMEXCourses.Add("fontwell", "font");
            CYMEMEXCourses.Add("goodwood", "good");
            CYMEMEXCourses.Add("great leighs", "glghs");
            CYMEMEXCourses.Add("hamilton", "ham");
            CYMEMEXCourses.Add("haydock", "hayd");
            CYMEMEXCourses.Add("hereford", "here");
            CYMEMEXCourses.Add("hexham", "hex");
            CYMEMEXCourses.Add("huntingdon", "hunt");
            CYMEMEXCourses.Add("kelso", "kelso");
            CYMEMEXCourses.Add("kempton", "kemp");
            CYMEMEXCourses.Add("leicester", "leic");
            CYMEMEXCourses.Add("lingfield", "ling");
            CYMEMEXCourses.Add("ludlow", "ludl");
            CYMEMEXCourses.Add("market", "mrktr");
            CYMEMEXCourses.Add("musselburgh", "muss");
            CYMEMEXCourses.Add("newbury", "newb");
            CYMEMEXCourses.Add("newcastle", "newc");
            CYMEMEXCourses.Add("newmarket", "newm");
            CYMEMEXCourses.Add("newton abbot", "newt");
            CYMEMEXCourses.Add("nottingham", "nott");
            CYMEMEXCourses.Add("perth", "perth");
            CYMEMEXCourses.Add("plumpton", "plump");
            CYMEMEXCourses.Add("pontefract", "ponte");
            CYMEMEXCourses.Add("redcar", "redc");
            CYMEMEXCourses.Add("ripon", "ripon");
            CYMEMEXCourses.Add("salisbury", "salis");
            CYMEMEXCourses.Add("sandown", "sand");
            CYMEMEXCourses.Add("sedgefield", "sedge");
            CYMEMEXCourses.Add("southwell", "sthl");
            CYMEMEXCourses.Add("stratford", "strat");
            CYMEMEXCourses.Add("taunton", "taun");
            CYMEMEXCourses.Add("thirsk", "thirsk");
            CYMEMEXCourses.Add("towcester", "towc");
            CYMEMEXCourses.Add("uttoxeter", "uttox");
            CYMEMEXCourses.Add("warwick", "warw");
            CYMEMEXCourses.Add("wetherby", "weth");
            CYMEMEXCourses.Add("wincanton", "winc");
            CYMEMEXCourses.Add("windsor", "wind");
            CYMEMEXCourses.Add("wolverhampton", "wolv");
            CYMEMEXCourses.Add("worcester", "worc");
            CYMEMEXCourses.Add("yarmouth", "yarm");
            CYMEMEXCourses.Add("york", "york"); 
            // Irish
            CYMEMEXCourses.Add("ballinrobe", "ballin");
            CYMEMEXCourses.Add("bellewstown", "belle");
            CYMEMEXCourses.Add("clonmel", "clon");
            CYMEMEXCourses.Add("cork", "cork");
            CYMEMEXCourses.Add("curragh", "curr");
            CYMEMEXCourses.Add("down royal", "downr");
            CYMEMEXCourses.Add("downpatrick", "downp");
            CYMEMEXCourses.Add("dundalk", "dund");
            CYMEMEXCourses.Add("fairyhouse", "fairy");
            CYMEMEXCourses.Add("galway", "gal");
            CYMEMEXCourses.Add("gowran park", "gowp");
            CYMEMEXCourses.Add("kilbeggan", "kilb");
            CYMEMEXCourses.Add("killarney", "killar");
            CYMEMEXCourses.Add("laytown", "layt");
            CYMEMEXCourses.Add("leopardstown", "leop");
            CYMEMEXCourses.Add("limerick", "lim");
            CYMEMEXCourses.Add("listowel", "list");
            CYMEMEXCourses.Add("naas", "naas");
            CYMEMEXCourses.Add("navan", "navan");
            CYMEMEXCourses.Add("punchestown", "punch");
            CYMEMEXCourses.Add("roscommon", "rosc");
            CYMEMEXCourses.Add("shelbourne", "shelb");
            CYMEMEXCourses.Add("sligo", "sligo");
            CYMEMEXCourses.Add("thurles", "thurl");
            CYMEMEXCourses.Add("tipperary", "tipp");
            CYMEMEXCourses.Add("tralee", "tral");
            CYMEMEXCourses.Add("tramore", "tram");
            CYMEMEXCourses.Add("wexford", "wex");
        }

        /// <summary>
        /// Encodes TipsURL with the true flag; Initialise reads it back with the false flag and
        /// takes field 0 of the '|'-split, so the URL must remain the first field if more are
        /// added.
        /// </summary>
        private string SaveConfig()
        {
            return Utils.EDCode(string.Format("{0}", TipsURL), true);
        }
    }
}
