/*
 * Fetches horse-racing tips from one configured URL and turns each row into a SelectionFileEntry
 * for the host through the IOneOffPluginInterface methods. Initialise or Config must run first:
 * either one sets the URL, and Initialise also builds the short-code-to-course table and creates
 * the cookie container that every later request reuses. GetSelections then calls
 * GetSelectionsFromURL, which downloads the text and hands it to ExtractSelections. Each line is
 * tried as comma-separated, then tab-separated, then as an HTML table row, and GetEntry maps its
 * first three fields to time, course and horse. A failure anywhere on that path is caught once,
 * logged through Diagnostics.LogDebug and returned as a null list with an error message.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;      // need for HTTP
using System.IO;
using System.Windows.Forms;
using TBE.PluginsInterface;
using MIVEFEN.Utils;
using MIVEFEN.Data;

namespace LoadCYMEMEXSelectionsFromURL
{
    public class LoadCYMEMEXSelectionsFromURL: IOneOffPluginInterface
    {
        // 
        // Properties
        // 
        private String PluginName     = "LoadCYMEMEXSelectionsFromURL";
        /// <summary>
        /// Never assigned in this class, so GetType always returns 0.
        /// </summary>
        private int    PluginType;
        private int    Sport          = 3;     // Horse Racing
        /// <summary>
        /// Set by Initialise when the parameters hold a non-blank URL, or by Config when its dialog
        /// returns OK; GetSelections returns an empty list while it is false.
        /// </summary>
        private bool   Initialised;
        private bool   Configurable   = true;
        
        /// <summary>
        /// Parameter string in the form the host stores it; SaveConfig rebuilds it from TipsURL.
        /// </summary>
        private string PluginParams   = string.Empty;
        private string TabName;

        // parameters
        private string TipsURL        = string.Empty;

        // cookie container
        private CookieContainer Cookies;

        // short course codes matched to betfair course names
        //    <ShortCourse, Course>
        private Dictionary<string, string> BetfairCourses;

        #region "Plugin Methods"
        // 
        // Plugin Interface Methods
        // 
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
        /// Resets the plugin's state on each call. A new CookieContainer drops any cookies from
        /// earlier requests, and the course table is rebuilt before the parameters are read.
        /// </summary>
        public bool Initialise(string sTabName, string sParameters)
        {
            Initialised   = false;
            TabName       = sTabName;
            Cookies       = new CookieContainer();
            BetfairCourses = new Dictionary<string, string>();
            
            InitialiseCourses();

            PluginParams  = sParameters;
            // The stored string goes through Utils.EDCode with false, which is the opposite flag
            // to SaveConfig, and is then split on '|'. Only the first field, the URL, is used.
            string[] p    = Utils.EDCode(sParameters, false).Split('|');

            if (p.Length >= 1) {
                if (p[0].Trim() != string.Empty) {
                    // A blank or whitespace-only first field leaves Initialised false, so
                    // GetSelections will not make a request.
                    TipsURL    = p[0].Trim();
                    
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
        /// Opens the dialog filled with the current values. Cancel changes nothing and returns the
        /// previous PluginParams.
        /// </summary>
        public string Config()
        {
            LoadCYMEMEXSelectionsFromURLConfig cfg = new LoadCYMEMEXSelectionsFromURLConfig();

            cfg.TabName      = TabName;
            cfg.PluginParams = PluginParams;
            
            // Plugin Parameters
            cfg.TipsURL      = TipsURL;

            // On OK the new URL is stored, re-encoded into PluginParams and the plugin is marked
            // initialised, so selections can be fetched without calling Initialise again.
            if (cfg.ShowDialog() == DialogResult.OK) {
                TipsURL          = cfg.TipsURL;
                
                PluginParams = SaveConfig();

                Initialised  = true;
            }
            // Dispose runs whatever the dialog result was, because a form shown with ShowDialog is
            // not disposed when it closes.
            cfg.Dispose();

            return PluginParams;
        }

        /// <summary>
        /// Rebuilds the parameter string from the current TipsURL on every call, so it reflects
        /// changes made through Config.
        /// </summary>
        public string GetConfigDetails()
        {
            PluginParams = SaveConfig();
            return PluginParams;
        }

        /// <summary>
        /// Returns an empty list when not initialised, and null with errorMsg set when the download
        /// or parsing fails.
        /// </summary>
        public List<SelectionFileEntry> GetSelections(int fieldSeparator, string decimalSeparator, 
                                                      bool mustRun, bool excludeWin, bool excludePlace, 
                                                      out string errorMsg)
        {
            List<SelectionFileEntry> runners = new List<SelectionFileEntry>();
            errorMsg  = string.Empty;

            if (Initialised) {
                runners = GetSelectionsFromURL(mustRun, excludeWin, excludePlace, out errorMsg);

                // A null list and an empty list both log "No selections retrieved", so a failure
                // cannot be told from an empty tip sheet in this log line.
                Diagnostics.LogDebug(TabName, PluginName, ((runners == null) || (runners.Count == 0)) ? "No selections retrieved" : string.Format("{0} selection(s) retrieved", runners.Count));
            }

            return runners;
        }
        #endregion

        /// <summary>
        /// Every exception raised on this path is caught here, including an unparsable time text
        /// from GetDateTime, and the caller gets null plus a fixed message.
        /// </summary>
        public List<SelectionFileEntry> GetSelectionsFromURL(bool mustRun, bool excludeWin, bool excludePlace, out string errorMsg)
        {
            List<SelectionFileEntry> entries = new List<SelectionFileEntry>();

            string responseData = string.Empty;
            errorMsg            = string.Empty;

            try {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(TipsURL);
                request.Method            = "GET";
                // The shared container lets cookies set by the server on one call be sent back on
                // the next call made after the same Initialise.
                request.CookieContainer   = Cookies;

                // The body is always decoded as UTF-8, whatever charset the response declares.
                using (StreamReader sr = new StreamReader(request.GetResponse().GetResponseStream(), System.Text.Encoding.UTF8)) {
                    responseData = sr.ReadToEnd();
                    sr.Close();
                }

                entries = ExtractSelections(responseData, mustRun, excludeWin, excludePlace);

            } catch (Exception ex) {
                // Only the URL and the exception message are logged; the host sees just the
                // generic errorMsg.
                Diagnostics.LogDebug(TabName, PluginName, string.Format("{0} => {1}", TipsURL, ex.Message));
                entries     = null;
                errorMsg    = "PLUGIN: LoadCYMEMEXSelectionsFromURL - cannot retrieve selections";
            }

            return entries;
        }

        /// <summary>
        /// Parses line by line until a line containing "[SETTINGS]". That line and everything after
        /// it are ignored, and blank lines are skipped.
        /// </summary>
        private List<SelectionFileEntry> ExtractSelections(string csvData, bool mustRun, bool excludeWin, bool excludePlace)
        {
            string[] fields;
            bool settingsFound      = false;

            SelectionFileEntry entry = null;
            List<SelectionFileEntry> entries = new List<SelectionFileEntry>();

            if (csvData.Trim() == string.Empty) {
                return entries;
            }

            // If either phrase appears anywhere in the body, the whole response yields no
            // selections, even if other rows are present.
            if (csvData.Contains("No Tips Today")) {
                return entries;
            }

            if (csvData.Contains("No Selections")) {
                return entries;
            }

            // Putting a line break after each closing row tag makes every HTML table row a line of
            // its own, so the row loop below handles both plain-text and HTML responses.
            if (csvData.Contains("</tr>")) {
                csvData     = csvData.Replace("</tr>", "</tr>\n");
            }

            // Normalises Windows line endings before the split so that no line keeps a trailing
            // carriage return.
            csvData         = csvData.Replace("\r\n", "\n");

            string[] lines  = csvData.Split('\n');

            for (int i = 0; (i < lines.Length) && (! settingsFound); i++) {
                if (lines[i].Trim() != string.Empty) {
                    if (! lines[i].Contains("[SETTINGS]")) {
                        Diagnostics.LogDebug(TabName, PluginName, string.Format("Retrieved: {0}", lines[i]));

                        fields      = lines[i].Split(',');

                        // GetEntry accepts any array of three or more fields, so a line with at
                        // least two commas is always taken as comma-separated and never tried as
                        // tab or HTML.
                        entry       = GetEntry(fields, mustRun, excludeWin, excludePlace);

                        if (entry != null) {
                            entries.Add(entry);
                        } else {
                            // Reached only when the comma split gave fewer than three fields.
                            fields  = lines[i].Split('\t');

                            entry   = GetEntry(fields, mustRun, excludeWin, excludePlace);

                            if (entry != null) {
                                entries.Add(entry);
                            }  else {
                                // Example: "<tr><td>14:30</td><td>chelt</td><td>Horse</td></tr>"
                                // becomes "14:30|chelt|Horse||", five fields. A lone "<table>"
                                // line becomes "", one field, and is skipped.
                                fields  = GetEntryFromHTML(lines[i]).Split('|');

                                entry   = GetEntry(fields, mustRun, excludeWin, excludePlace);

                                if (entry != null) {
                                    entries.Add(entry);
                                }
                            }
                        }
                    } else {
                        settingsFound = true;
                    }
                }
            }

            return entries;
        }

        /// <summary>
        /// Returns null only when there are fewer than three fields; otherwise field 0 is the time,
        /// field 1 the course and field 2 the horse, and any further fields are ignored.
        /// </summary>
        private SelectionFileEntry GetEntry(string[] fields, bool mustRun, bool excludeWin, bool excludePlace)
        {
            string sDate, sTime, sCourse, sHorse, sShortHorse;
            SelectionFileEntry entry    = null;

            if (fields.Length >= 3) {
                GetDateTime(fields[0].Trim(), out sDate, out sTime);
                sCourse     = GetCourse(fields[1].Trim());
                GetHorse(fields[2].Trim(), out sHorse, out sShortHorse);

                entry       = new SelectionFileEntry();
                entry.Date  = sDate;
                entry.Time  = sTime;
                entry.Course= sCourse;
                entry.Name  = sHorse;
                entry.ShortName = sShortHorse;
                entry.MustRun   = mustRun;
                // A runner is selected unless both markets are excluded.
                entry.Selected  = (! excludeWin) || (! excludePlace);
                // Market is "x" when neither market is excluded, "P" when only win is excluded and
                // "W" when only place is excluded. When both are excluded Market is left unset and
                // Selected is false.
                if ((! excludeWin) && (! excludePlace)) {
                    entry.Market    = "x";
                }
                if ((excludeWin) && (! excludePlace)) {
                    entry.Market    = "P";
                }
                if ((! excludeWin) && (excludePlace)) {
                    entry.Market    = "W";
                }
            }

            return entry;
        }

        /// <summary>
        /// Appending '|' after each closing cell tag, before the tags are removed, keeps a
        /// separator between the cell texts.
        /// </summary>
        private string GetEntryFromHTML(string input)
        {
            string htmlData     = input.Replace("</td>", "</td>|");
            htmlData            = StripHTML(htmlData);

            return htmlData;
        }

        private string StripHTML(string htmlString)
        {
            // The lazy match removes each tag up to its first '>', including tags that span a line
            // break. The text between tags is kept and entities such as &amp; are not decoded.
            string pattern = @"<(.|\n)*?>";
            return System.Text.RegularExpressions.Regex.Replace(htmlString, pattern, string.Empty);
        }

        /// <summary>
        /// Apostrophes are removed first, then numbers and bracketed text through the Utils
        /// helpers, and the short name is derived from the cleaned name.
        /// </summary>
        private void GetHorse(string sHorseData, out string sHorse, out string sShortHorse)
        {
            sHorse          = sHorseData.Replace("'", "");

            // remove any numbers
            sHorse          = Utils.StripNumber(sHorse);
            
            // remove brackets (and number)
            sHorse          = Utils.RemoveBrackets(sHorse).Trim();

            sShortHorse     = Utils.GetShortName(sHorse);
        }

        /// <summary>
        /// Returns the course name, or an empty string when the text matches neither a short code
        /// nor a full name. Matching ignores case.
        /// </summary>
        private string GetCourse(string sShortCourse)
        {
            string course   = string.Empty;

            // A place-market marker may follow the course, so "Chelt (Place)" is reduced to
            // "Chelt" and then found under the key "chelt" as "Cheltenham".
            sShortCourse    = sShortCourse.Replace("(Place)", "").Trim();

            if (BetfairCourses.ContainsKey(sShortCourse.ToLower())) {
                course      = BetfairCourses[sShortCourse.ToLower()];
            } else {
                course      = string.Empty;
                // Fallback for full names: "ffos las" is not a key but equals the value "Ffos Las"
                // ignoring case, so that value is returned.
                foreach (string value in BetfairCourses.Values) {
                    if (value.ToLower() == sShortCourse.ToLower()) {
                        course  = value;
                    }
                }
            }

            return course;
        }

        /// <summary>
        /// The time text is joined to today's date, so a tip is always taken as today's race.
        /// Convert.ToDateTime parses with the current culture and throws if the text is not a time.
        /// </summary>
        private void GetDateTime(string sData, out string sDate, out string sTime)
        {
            sDate       = string.Empty;
            sTime       = string.Empty;

            // Example: "14:30" becomes "yyyy-MM-dd 14:30" for today and is passed to
            // Utils.ConvertFromUKTimeToLocalTime before being shifted to UTC.
            DateTime dt = Utils.ConvertFromUKTimeToLocalTime(Convert.ToDateTime(string.Format("{0:yyyy-MM-dd} {1}", DateTime.Today, sData)));
            // ToUniversalTime treats a value whose Kind is Unspecified as local time. The date is
            // taken from the UTC value, so it can differ from today's date near midnight.
            DateTime ut = dt.ToUniversalTime();

            sDate       = string.Format("{0:yyyy-MM-dd}", ut);
            sTime       = string.Format("{0:HH:mm}", ut);
        }

        /// <summary>
        /// Keys must be lowercase because GetCourse lowercases its input before the lookup.
        /// Dictionary.Add throws on a duplicate key, so each short code can appear only once.
        /// </summary>
        private void InitialiseCourses()
        {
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

            // Ireland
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
        /// Only the URL is stored; it is passed through Utils.EDCode with true so that Initialise
        /// can read it back with false.
        /// </summary>
        private string SaveConfig()
        {
            return Utils.EDCode(string.Format("{0}", TipsURL), true);
        }
    }

    /// <summary>
    /// Holds a runner's date, time, course, name and short name, the same values GetEntry sets on
    /// SelectionFileEntry.
    /// </summary>
    public class Runner
    {
        public string Date { get; set; }
        public string Time { get; set; }
        public string Course { get; set; }
        public string Horse { get; set; }
        public string ShortName { get; set; }
    }

    //
    // Class that defines Diagnostics
    //
    public static class Diagnostics
    {
        /// <summary>
        /// Appends one time-stamped line to a per-day file named from the tab and the plugin under
        /// the Logs folder beside the executable.
        /// </summary>
        public static void LogDebug(string tabName, string pluginName, string message)
        {
            StreamWriter out1 = null;

            try {
                // The append flag adds to the day's file. If the Logs folder is missing or the
                // file is locked, the constructor throws and the empty catch drops the message.
                out1    = new StreamWriter(string.Format(@"{0}\Logs\{1}_{2}_Debug_{3}.txt", Application.StartupPath, tabName, pluginName, DateTime.Now.ToString("yyyy-MM-dd")), true);
                out1.Write(string.Format("{0:T}: ", DateTime.Now));
                out1.WriteLine(message);
            } catch {
            } finally {
                // Closing in finally flushes the line and releases the file even when a write
                // failed.
                if (out1 != null) {
                    out1.Close();
                }
            }
        }
    }
}
