/*
 * Implements a pre-race plugin that downloads a text file of selections from a configured URL and
 * returns the rows that match one race. Initialise decodes the stored parameter string into the
 * URL and three flags, and Config and GetConfigDetails re-encode those settings through
 * SaveConfig. GetSelections fetches only once Initialised is true. GetSelectionsFromURL issues an
 * HTTP GET, reusing one cookie container across calls, and hands the body to ExtractSelections.
 * ExtractSelections splits the body into lines and either parses short rows itself or passes each
 * line to Utils.ProcessSelectionFileLine, keeping entries whose time and normalised course match
 * the race.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using TBE.PluginsInterface;
using MIVEFEN.Data;
using MIVEFEN.Utils;

namespace RaceSelectionsFromURL
{
    public class RaceSelectionsFromURL: IPreRacePluginInterface
    {
        private string PluginName = "RaceSelectionsFromURL";
        private int Sport = 3;
        private int PluginType = 1;
        /// <summary>
        /// Set only by a successful Initialise or by an OK result from the Config dialog; while it
        /// is false, GetSelections returns an empty list without fetching anything.
        /// </summary>
        private bool Initialised = false;

        private bool Configurable = true;

        /// <summary>
        /// Encoded parameter string, either as received by Initialise or as last produced by
        /// SaveConfig; Config and GetConfigDetails return it to the caller.
        /// </summary>
        private string PluginParams = string.Empty;

        /// <summary>
        /// TipsURL passes through Utils.ExpandTokens before each request. ShortData picks the row
        /// format, AdjustTimes reaches only Utils.ProcessSelectionFileLine, and UKTime applies to
        /// both row formats.
        /// </summary>
        private string TipsURL = string.Empty;
        private bool ShortData;
        private bool AdjustTimes;
        private bool UKTime;

        private string TabName;

        /// <summary>
        /// Created anew on each Initialise and attached to every request, so cookies set by the
        /// server carry over between GetSelections calls until the next Initialise.
        /// </summary>
        private CookieContainer Cookies;

        /// <summary>
        /// Maps lower-case course abbreviations to full names; it is filled by InitialiseCourses
        /// and read only by GetCourse.
        /// </summary>
        private Dictionary<string, string> BetfairCourses;

        public String GetName()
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
            // Cleared first, so a call with unusable parameters reports not initialised even after
            // an earlier successful call. The previous URL and flags are left in place in that
            // case.
            Initialised = false;

            TabName = sTabName;

            Cookies = new CookieContainer();

            BetfairCourses = new Dictionary<string, string>();
            InitialiseCourses();

            PluginParams = sParameters;
            // Passing false here reverses the SaveConfig call, which passes true. The decoded text
            // is expected as URL|ShortData|AdjustTimes|UKTime.
            string sValue = Utils.EDCode(sParameters, false);
            string[] param = sValue.Split('|');

            // Fewer than two fields or a blank URL makes Initialise return false without touching
            // the URL or the flags.
            if ((param.Length >= 2) && (param[0].Trim() != string.Empty ))
            {
                TipsURL = param[0].Trim();

                try
                {
                    ShortData = Convert.ToBoolean(param[1].Trim());

                    // Each optional flag has its own try, so a missing third or fourth field
                    // (IndexOutOfRangeException) or unreadable text defaults only that flag. For
                    // example, "url|True" gives ShortData true and the other two false.
                    try
                    {
                        AdjustTimes = Convert.ToBoolean(param[2].Trim());
                    }
                    catch
                    {
                        AdjustTimes = false;
                    }

                    try
                    {
                        UKTime = Convert.ToBoolean(param[3].Trim());
                    }
                    catch
                    {
                        UKTime = false;
                    }
                }
                catch
                {
                    // Reached only when the second field is not a boolean (Convert.ToBoolean
                    // accepts "True"/"False" in any case). All flags fall back to false, but the
                    // plugin still counts as initialised because a URL is present.
                    ShortData = false;
                    AdjustTimes = false;
                    UKTime = false;
                }

                Initialised = true;
            }

            return Initialised;
        }

        public bool IsConfigurable()
        {
            return Configurable;
        }

        public string Config()
        {
            // The dialog is seeded with the current values; only an OK result copies the edited
            // values back, re-encodes PluginParams and marks the plugin initialised, while Cancel
            // returns PluginParams unchanged.
            RaceSelectionsFromURLConfig configForm = new RaceSelectionsFromURLConfig();

            configForm.TabName = TabName;
            configForm.PluginParams = PluginParams;

            configForm.TipsURL = TipsURL;
            configForm.ShortData = ShortData;
            configForm.AdjustTimes = AdjustTimes;
            configForm.UKTime = UKTime;

            if (configForm.ShowDialog() == DialogResult.OK)
            {
                TipsURL = configForm.TipsURL;
                ShortData = configForm.ShortData;
                AdjustTimes = configForm.AdjustTimes;
                UKTime = configForm.UKTime;

                PluginParams = SaveConfig();
                Initialised = true;
            }

            // Required because a form shown with ShowDialog is not disposed when it closes.
            configForm.Dispose();

            return PluginParams;
        }

        public string GetConfigDetails()
        {
            // Re-encodes the in-memory settings instead of returning the string Initialise
            // received, so the result reflects any values changed through Config.
            PluginParams = SaveConfig();

            return PluginParams;
        }

        /// <summary>
        /// Only the HH:mm text of ukStartTime is used as the match key, and the date is not
        /// compared. When the plugin is not initialised, the result is an empty list with an empty
        /// errorMsg. A null result from a failed fetch or parse is logged the same way as an empty
        /// list.
        /// </summary>
        public List<SelectionFileEntry> GetSelections(DateTime ukStartTime, string sCourse, int fieldSeparator, string decimalSeparator, out string errorMsg)
        {
            List<SelectionFileEntry> Selections = new List<SelectionFileEntry>();
            errorMsg = string.Empty;

            // These three stay false, so every short-format entry gets MustRun false, Selected
            // true and Market "x". They are also passed through to Utils.ProcessSelectionFileLine
            // for full-format rows.
            bool mustRun = false;
            bool excludeWin = false;
            bool excludePlace = false;

            if (Initialised)
            {
                Selections = GetSelectionsFromURL(ukStartTime.ToString("HH:mm"), sCourse, fieldSeparator, decimalSeparator, ShortData, AdjustTimes, UKTime, mustRun, excludeWin, excludePlace, out errorMsg);

                if ((Selections == null) || (Selections.Count == 0))
                {
                    Diagnostics.LogDebug(TabName, PluginName, "No selections retrieved");
                }
                else
                {
                    Diagnostics.LogDebug(TabName, PluginName, string.Format("{0} selection(s) retrieved", Selections.Count));

                    foreach(SelectionFileEntry Entry in Selections)
                    {
                        Diagnostics.LogDebug(TabName, PluginName, string.Format("{0} {1} {2}", Entry.Time, Entry.Course, Entry.Name));
                    }
                }
            }

            return Selections;
        }

        /// <summary>
        /// Any exception from creating the request, downloading or extracting produces null, a
        /// fixed error message and a log line with the URL and the exception text. Parse failures
        /// caught inside ExtractSelections come back through its own errorMsg instead.
        /// </summary>
        private List<SelectionFileEntry> GetSelectionsFromURL(string raceTime, string raceCourse, int fieldSeparator, string decimalSeparator, bool shortData, bool adjustTimes, bool ukTime, bool mustRun, bool excludeWin, bool excludePlace, out string errorMsg)
        {
            List<SelectionFileEntry> Selections = new List<SelectionFileEntry>();
            string results = string.Empty;
            errorMsg = string.Empty;

            try
            {
                // The URL is expanded on every call rather than once in Initialise, so the request
                // target is recomputed for each race.
                HttpWebRequest Request = (HttpWebRequest)HttpWebRequest.Create(Utils.ExpandTokens(TipsURL));
                Request.Method = "GET";
                Request.CookieContainer = Cookies;

                // The body is decoded as UTF-8 whatever charset the response declares.
                using (StreamReader Stream = new StreamReader(Request.GetResponse().GetResponseStream(), System.Text.Encoding.UTF8))
                {
                    results = Stream.ReadToEnd();
                    Stream.Close();
                }

                Selections = ExtractSelections(raceTime, raceCourse, results, fieldSeparator, decimalSeparator, shortData, adjustTimes, ukTime, mustRun, excludeWin, excludePlace, out errorMsg);
            }
            catch (Exception ex)
            {
                Diagnostics.LogDebug(TabName, PluginName, string.Format("{0} => {1}", TipsURL, ex.Message));

                Selections = null;

                errorMsg = "PLUGIN: RaceSelectionsFromURL - cannot retrieve selections";
            }

            return Selections;
        }

        private List<SelectionFileEntry> ExtractSelections(string raceTime, string raceCourse, string csvData, int fieldSeparator, string decimalSeparator, bool shortData, bool bAdjustTimes, bool ukTime, bool mustRun, bool excludeWin, bool excludePlace, out string errorMsg)
        {
            List<SelectionFileEntry> Selections = new List<SelectionFileEntry>();
            errorMsg = string.Empty;

            // A blank body yields an empty list, not null, so GetSelections logs it simply as no
            // selections.
            if (csvData.Trim() == string.Empty)
            {
                return Selections;
            }

            // A fieldSeparator of 1 selects '|'; any other value selects ','.
            char cFieldSeparator = fieldSeparator == 1 ? '|' : ',';

            // Converting CRLF first means that splitting on '\n' leaves no trailing '\r' on
            // Windows-style lines. A lone '\r' is not treated as a line break.
            csvData = csvData.Replace("\r\n", "\n");
            string[] lines = csvData.Split('\n');

            // The loop stops at the first line that sets errorMsg, whether it comes from
            // ProcessSelectionFileLine or from the catch below.
            for (int i = 0; ((errorMsg == string.Empty) && (i < lines.Length)); i++)
            {
                if (lines[i].Trim() != string.Empty)
                {
                    Diagnostics.LogDebug(TabName, PluginName, string.Format("Retrieved: {0}", lines[i]));

                    try
                    {
                        if (shortData)
                        {
                            string[] fields = lines[i].Split(cFieldSeparator);

                            // Date, time, course and horse are all needed; shorter rows are skipped.
                            if (fields.Length > 3)
                            {
                                // If the date field cannot be parsed, it is kept as written and
                                // parsed again with the time further down, where a failure throws
                                // into the catch.
                                string date = GetDate(shortData, fields[0].Trim());

                                string time = fields[1].Trim();
                                string course = fields[2].Trim();
                                string horse = fields[3].Trim();
                                string shortHorse;
                                GetHorse(horse, out horse, out shortHorse);

                                double units = 1.0;
                                // The optional fifth field gives the units. Units stay 1.0 when
                                // that field is missing or when its converted text still fails
                                // Double.TryParse.
                                if (fields.Length > 4) units = GetDouble(Utils.ConvertDoubleString(fields[4].Trim(), decimalSeparator, false), units);

                                // The raw time text is compared before any UK-time conversion, so
                                // it must match the HH:mm race time exactly. For example, "14:05"
                                // matches a 14:05 race, but "2:05" or "14:05:00" does not. Courses
                                // are compared after Utils.NormaliseCourseName has been applied to
                                // both sides.
                                if ((raceTime == time) && (Utils.NormaliseCourseName(raceCourse) == Utils.NormaliseCourseName(course)))
                                {
                                    // convert from UK time if required
                                    DateTime betfairTime = Convert.ToDateTime(string.Format("{0} {1}", date, time));
                                    // Convert.ToDateTime returns an unspecified-kind value that
                                    // ToUniversalTime treats as local time. So with UKTime set,
                                    // the value is first shifted from UK time to local time to
                                    // make the UTC result correct.
                                    if (ukTime) betfairTime = Utils.ConvertFromUKTimeToLocalTime(betfairTime);

                                    // convert to UTC
                                    DateTime utcTime = betfairTime.ToUniversalTime();

                                    SelectionFileEntry Entry = new SelectionFileEntry();
                                    // The entry is stored in UTC, so Entry.Time can differ from
                                    // the time it matched; a 14:05 UK-time row during British
                                    // summer time becomes 13:05.
                                    Entry.Date = utcTime.ToString("yyyy-MM-dd");
                                    Entry.Time = utcTime.ToString("HH:mm");
                                    Entry.Course = course;
                                    Entry.Name = horse;
                                    Entry.ShortName = shortHorse;
                                    Entry.Units = units;
                                    Entry.MustRun = mustRun;
                                    // When both markets are excluded, Selected is false and Market
                                    // stays unset; otherwise Market records which of win and place
                                    // remain.
                                    Entry.Selected = (!excludeWin || !excludePlace);
                                    if (!excludeWin && !excludePlace) Entry.Market = "x";
                                    if (excludeWin && !excludePlace) Entry.Market = "P";
                                    if (!excludeWin && excludePlace) Entry.Market = "W";
                                    Selections.Add(Entry);

                                }
                            }
                        }
                        else
                        {
                            // Full-format rows are parsed entirely by
                            // Utils.ProcessSelectionFileLine. If it sets errorMsg, the loop ends
                            // after this line, although a non-null matching entry is still added.
                            SelectionFileEntry Entry = Utils.ProcessSelectionFileLine(cFieldSeparator, decimalSeparator, ukTime, bAdjustTimes, false, lines[i], excludeWin, excludePlace, out errorMsg);

                            if ((Entry != null) && (raceTime == Entry.Time) && (Utils.NormaliseCourseName(raceCourse) == Utils.NormaliseCourseName(Entry.Course)))
                            {
                                Selections.Add(Entry);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // An exception on the first line is ignored, so a first line that cannot
                        // be parsed, such as a header, is skipped. On any later line the whole
                        // result becomes null, and the loop stops because errorMsg is now set.
                        if (i > 0)
                        {
                            Diagnostics.LogDebug(TabName, PluginName, ex.Message);

                            Selections = null;
                            errorMsg = "PLUGIN: RaceSelectionsFromURL - cannot retrieve selections";
                        }
                    }
                }
            }

            return Selections;
        }

        /// <summary>
        /// A midnight time is appended so that Convert.ToDateTime accepts a bare date, and the
        /// result is then reformatted as yyyy-MM-dd. Unparsable input, or any input when shortData
        /// is false, is returned unchanged.
        /// </summary>
        private string GetDate(bool shortData, string dateInput)
        {
            string date = dateInput;

            if (shortData)
            {
                try
                {
                    date = Convert.ToDateTime(string.Format("{0} 00:00:00", dateInput)).ToString("yyyy-MM-dd");
                }
                catch {}
            }

            return date;
        }

        private double GetDouble(string input, double defaultValue)
        {
            double result;

            // Double.TryParse here uses the current culture's number format.
            if (!Double.TryParse(input, out result))
            {
                result = defaultValue;
            }

            return result;
        }

        private void GetHorse(string sHorseData, out string sHorse, out string sShortHorse)
        {
            // Apostrophes are removed before Utils.StripNumber and Utils.RemoveBrackets run, and
            // the short name is built from the cleaned name rather than from the raw field.
            sHorse = sHorseData.Replace("'", "");
            sHorse = Utils.StripNumber(sHorse);
            sHorse = Utils.RemoveBrackets(sHorse).Trim();
            sShortHorse = Utils.GetShortName(sHorse);
        }

        private string GetCourse(string sShortCourse)
        {
            string Result = string.Empty;

            // The lookup ignores case only because the abbreviation is lower-cased and every key
            // is lower case. An unknown abbreviation returns an empty string rather than throwing.
            if (BetfairCourses.ContainsKey(sShortCourse.ToLower()))
            {
                Result = BetfairCourses[sShortCourse.ToLower()];
            }

            return Result;
        }

        private void GetDateTimeAndCourse(string sData, out string sDate, out string sTime, out string sCourse)
        {
            string[] Fields;
            DateTime UKTime;
            DateTime BetTime;

            sDate = string.Empty;
            sTime = string.Empty;
            sCourse = string.Empty;

            // Expects "date time;course" and reads fixed positions: day at 0-1, month at 3-4, year
            // at 6-9 and HH:mm at 11-15. These are rebuilt as yyyy-MM-dd HH:mm, treated as UK
            // time, and converted to local time and then to UTC. Anything other than exactly two
            // ';'-separated parts leaves all three outputs empty, and a first part shorter than 16
            // characters throws.
            Fields = sData.Split(';');
            if (Fields.Length == 2)
            {
                UKTime = Utils.ConvertFromUKTimeToLocalTime(Convert.ToDateTime(string.Format("{0}-{1}-{2} {3}", Fields[0].Substring(6, 4), Fields[0].Substring(3, 2), Fields[0].Substring(0, 2), Fields[0].Substring(11, 5))));
                BetTime = UKTime.ToUniversalTime();

                sDate = string.Format("{0:yyyy-MM-dd}", BetTime);
                sTime = string.Format("{0:HH:mm}", BetTime);
                sCourse = GetCourse(Fields[1].Trim());
            }
        }

        private void InitialiseCourses()
        {
            // Add throws on a duplicate key, so every abbreviation below must be unique, and it
            // must be lower case for GetCourse to find it.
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
            string encoded;

            // Booleans format as "True"/"False", which Convert.ToBoolean in Initialise reads back.
            // The URL must not contain '|', because Initialise splits the decoded text on it.
            string sParameters = string.Format("{0}|{1}|{2}|{3}", TipsURL, ShortData, AdjustTimes, UKTime);

            encoded = Utils.EDCode(sParameters, true);

            return encoded;
        }
    }

    /// <summary>
    /// Plain holder for a row's date, time, course, full horse name and short horse name.
    /// </summary>
    public class Runner
    {
        public string Date { get; set; }
        public string Time { get; set; }
        public string Course { get; set; }
        public string Horse { get; set; }
        public string ShortName { get; set; }
    }
}
