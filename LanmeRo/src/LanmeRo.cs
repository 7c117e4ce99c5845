/*
 * Fetches a daily tips CSV over HTTP and turns each line into a SelectionFileEntry for the host
 * through the one-off plugin interface. Initialise decodes the stored credentials and builds the
 * course-name table. Config and GetConfigDetails encode the credentials back into the parameter
 * string the host keeps. GetSelections needs a prior successful Initialise or Config, runs the
 * subscription check through LanmeRoUtils, then has GetSelectionsFromURL download the feed with
 * the shared cookie container. ExtractSelections then parses the text, either passing each line to
 * Utils.ProcessSelectionFileLine or, in short mode, splitting it with GetDateTimeAndCourse,
 * GetCourse and GetHorse.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;

using TBE.PluginsInterface;
using MIVEFEN.Utils;
using MIVEFEN.Data;

namespace LanmeRo
{
    public class LanmeRo: IOneOffPluginInterface
    {
        string PluginName = "LanmeRo";
        int Sport = 1;
        /// <summary>
        /// Never assigned, so GetType always reports 0.
        /// </summary>
        int PluginType;
        bool Configurable = true;
        /// <summary>
        /// Set only by a successful Initialise or an accepted Config dialog; GetSelections fetches
        /// nothing until it is true.
        /// </summary>
        bool Initialised;
        string TabName;
        /// <summary>
        /// Holds the encoded credential string in the form SaveConfig produces; Config and
        /// GetConfigDetails return it to the host.
        /// </summary>
        string PluginParams = string.Empty;
        /// <summary>
        /// Read from the LanmeRoTipsURL app setting, falling back to a built-in address; its tokens
        /// are replaced by Utils.ExpandTokens before each request.
        /// </summary>
        string TipsURL = ConfigurationManager.AppSettings["LanmeRoTipsURL"] ?? "http://www.tipsfeed.example/dailytips/Selections $d-BE.csv";

        /// <summary>
        /// Shared by every download after Initialise, so cookies set by the tips server are sent
        /// back on later requests; Initialise replaces it with an empty container.
        /// </summary>
        CookieContainer Cookies;

        /// <summary>
        /// Maps lower-case short course codes from the feed to full course names; filled by
        /// InitialiseCourses and read by GetCourse.
        /// </summary>
        Dictionary<string, string> BetfairCourses;

        string GARRERIAUsername;
        string GARRERIAPassword;

        #region "IPluginInterface methods"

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
        /// Accepts sParameters only if the decoded text splits on '|' into exactly two parts that
        /// are non-empty after trimming. For example "user|secret" succeeds, while "user|" or a
        /// password containing '|' (three parts) fails. The outcome is logged and returned either
        /// way.
        /// </summary>
        public bool Initialise(string sTabName, string sParameters)
        {
            // Cleared first, so a repeat call with unusable parameters leaves the plugin
            // uninitialised even if an earlier call succeeded.
            Initialised = false;
            string initMessage = "LanmeRo plugin not initialised";

            TabName = sTabName;

            Cookies = new CookieContainer();
            BetfairCourses = new Dictionary<string, string>();
            InitialiseCourses();

            // Stored before validation, so the Config dialog receives these parameters even when
            // they were rejected.
            PluginParams = sParameters;

            string[] sParms = Utils.EDCode(sParameters, false).Split('|');

            if (sParms.Length == 2)
            {
                GARRERIAUsername = sParms[0].Trim();
                GARRERIAPassword = sParms[1].Trim();
  
                if (!string.IsNullOrEmpty(GARRERIAUsername) && !string.IsNullOrEmpty(GARRERIAPassword))
                {
                    Initialised = true;
                    initMessage = "LanmeRo plugin - initialised successfully";
                }
            }

            Diagnostics.LogDebug(PluginName, TabName, initMessage);

            return Initialised;
        }

        public bool IsConfigurable()
        {
            return Configurable;
        }

        /// <summary>
        /// Fills the dialog with the current values. Only on OK are the credentials adopted,
        /// re-encoded and Initialised set; any other result keeps the previous state. The returned
        /// string is what the host should store in both cases.
        /// </summary>
        public string Config()
        {
            LanmeRoConfig config = new LanmeRoConfig();

            config.TabName = TabName;

            config.PluginParams = PluginParams;

            config.GARRERIAUsername = GARRERIAUsername;
            config.GARRERIAPassword = GARRERIAPassword;

            if (config.ShowDialog() == DialogResult.OK)
            {
                GARRERIAUsername = config.GARRERIAUsername;
                GARRERIAPassword = config.GARRERIAPassword;

                PluginParams = SaveConfig();

                Initialised = true;
            }

            config.Dispose();

            return PluginParams;
        }

        /// <summary>
        /// Recomputes the string from the current credentials instead of returning the stored one,
        /// so it reflects values set through Config or Initialise.
        /// </summary>
        public string GetConfigDetails()
        {
            PluginParams = SaveConfig();

            return PluginParams;
        }

        /// <summary>
        /// Returns an empty list when not initialised or when the check does not yield userID 1,
        /// and null when the download fails. errorMsg carries the reason from whichever step ran
        /// last.
        /// </summary>
        public List<SelectionFileEntry> GetSelections(int fileSeparator, string decimalSeparator, bool mustRun, bool excludeWin, bool excludePlace, out string errorMsg)
        {
            List<SelectionFileEntry> selEntries = new List<SelectionFileEntry>();

            errorMsg = string.Empty;

            if (Initialised)
            {
                int userID;
                DateTime membershipExpiry;

                // Only the userID output decides access here; membershipExpiry is not read
                // afterwards.
                LanmeRoUtils.IsUserSubscribed(GARRERIAUsername, out userID, out membershipExpiry, out errorMsg);

                // Any userID other than 1 takes the error branch, which logs the message the check
                // returned.
                if (userID == 1)
                {
                    // The feed is always read as a comma separator, "." decimals and the long
                    // line format; the caller's filter arguments are passed on.
                    selEntries = GetSelectionsFromURL(0, ".", false, false, mustRun, excludeWin, excludePlace, out errorMsg);

                    if (selEntries == null || selEntries.Count == 0)
                    {
                        Diagnostics.LogDebug(PluginName, TabName, "PLUGIN: LanmeRo - No Selections returned");
                    }
                }
                else
                {
                    Diagnostics.LogDebug(PluginName, TabName, $"PLUGIN: LanmeRo - Error - {errorMsg}");
                }           
            }
            else
            {
                Diagnostics.LogDebug(PluginName, TabName, $"PLUGIN: LanmeRo - Not initialised");
            }

            return selEntries;
        }        

        #endregion

        /// <summary>
        /// Any exception from building the request, connecting or reading the response yields null
        /// plus a fixed error message; the real cause appears only in the debug log. Parsing errors
        /// are handled inside ExtractSelections and do not reach this catch.
        /// </summary>
        private List<SelectionFileEntry> GetSelectionsFromURL(int fieldSeparator, string decimalSeparator, bool shortData, bool adjustTimes, bool mustRun, bool excludeWin, bool excludePlace, out string errorMsg)
        {
            List<SelectionFileEntry> selEntries = new List<SelectionFileEntry>();
            string selText = string.Empty;

            errorMsg = string.Empty;

            try
            {
                //Get data from the tips site
                HttpWebRequest getFile = (HttpWebRequest)WebRequest.Create(Utils.ExpandTokens(TipsURL));
                getFile.Method = "GET";
                getFile.CookieContainer = Cookies;

                // The body is decoded as UTF-8 whatever charset the server declares.
                using (StreamReader sr = new StreamReader(getFile.GetResponse().GetResponseStream(), Encoding.UTF8))
                {
                    selText = sr.ReadToEnd();

                    sr.Close();
                }

                // Reached only after the whole body was read; the parser gets the same separator
                // and filter flags this method received.
                selEntries = ExtractSelections(selText, fieldSeparator, decimalSeparator, shortData, adjustTimes, mustRun, excludeWin, excludePlace, out errorMsg);
            }
            catch (Exception ex)
            {
                Diagnostics.LogDebug(PluginName, TabName, $"{TipsURL} => {ex.Message}");

                selEntries = null;

                errorMsg = "PLUGIN: LanmeRo - cannot retrieve selections";
            }

            return selEntries;
        }

        /// <summary>
        /// Returns an empty list for blank input, otherwise one entry per usable non-blank line.
        /// Processing stops at the first line that sets errorMsg. That happens through
        /// ProcessSelectionFileLine's out parameter or through an exception after the first line;
        /// in the exception case the whole result is null.
        /// </summary>
        private List<SelectionFileEntry> ExtractSelections(string csvData, int fieldSeparator, string decimalSeparator, bool shortData, bool bAdjustTimes, bool bMustRun, bool excludeWin, bool excludePlace, out string errorMsg)
        {
            List<SelectionFileEntry> dwSelEntries = new List<SelectionFileEntry>();
            errorMsg = string.Empty;

            if (csvData.Trim() == string.Empty)
            {
                return dwSelEntries;
            }

            // 1 selects '|'; every other value, including the 0 passed by GetSelections, selects
            // ','.
            char sepChar = (fieldSeparator != 1 ? ',' : '|');

            // Normalising CRLF lets a single split on '\n' handle both Windows and Unix line
            // endings.
            csvData = csvData.Replace("\r\n", "\n");

            string[] lines = csvData.Split('\n');

            // The errorMsg test ends the loop as soon as any line reports an error, so the lines
            // after it are never parsed.
            for (int line = 0; errorMsg == string.Empty && line < lines.Length; line++)
            {
                if (lines[line].Trim() != string.Empty)
                {
                    // Every non-blank line is logged raw before parsing, including lines that
                    // later fail.
                    Diagnostics.LogDebug(PluginName, TabName, $"Retrieved: {lines[line]}");
          
                    try
                    {
                        if (shortData)
                        {
                            // Short format: field 0 holds date, time and course, and field 1 the
                            // horse. At least three fields are required, although only the first
                            // two are read.
                            string[] fields = lines[line].Split(sepChar);

                            if (fields.Length > 2)
                            {
                                string date, time, course;
                                string selName, selShortName;

                                GetDateTimeAndCourse(fields[0].Trim(), out date, out time, out course);

                                GetHorse(fields[1].Trim(), out selName, out selShortName);

                                SelectionFileEntry selEntry = new SelectionFileEntry();

                                selEntry.Date = date;
                                selEntry.Time = time;
                                selEntry.Course = course;
                                selEntry.Name = selName;
                                selEntry.ShortName = selShortName;
                                selEntry.MustRun = bMustRun;

                                // The entry is selected unless both markets are excluded.
                                selEntry.Selected = !excludeWin || !excludePlace;

                                // These checks map the flags to a market. Neither excluded gives
                                // "x", only win excluded gives "P", and only place excluded gives
                                // "W". With both excluded none matches, so Market is not set here.
                                if (!excludeWin && !excludePlace)
                                {
                                    selEntry.Market = "x";
                                }

                                if (excludeWin && !excludePlace)
                                {
                                    selEntry.Market = "P";
                                }

                                if (!excludeWin)
                                {
                                    if (excludePlace)
                                    {
                                        selEntry.Market = "W";
                                    }
                                }

                                dwSelEntries.Add(selEntry);
                            }
                        }
                        else
                        {
                            // Long format: the line is handed to Utils.ProcessSelectionFileLine,
                            // which may return null to skip the line or set errorMsg, which ends
                            // the loop.
                            SelectionFileEntry selEntry = Utils.ProcessSelectionFileLine(sepChar, decimalSeparator, true, bAdjustTimes, bMustRun, lines[line], excludeWin, excludePlace, out errorMsg);

                            if (selEntry != null)
                            {
                                dwSelEntries.Add(selEntry);
                            }
                        }
                    }
                    catch(Exception ex)
                    {
                        // An exception on the first line is dropped without logging and parsing
                        // continues. On any later line it is logged, the list becomes null and
                        // errorMsg is set; that stops the loop before anything is added to the
                        // null list.
                        if(line > 0)
                        {
                            Diagnostics.LogDebug(PluginName, TabName, ex.Message);
                            dwSelEntries = null;
                            errorMsg = "PLUGIN: LoadSelectionsFromURL cannot retrieve selections";
                        }
                    }
                }
            }

            return dwSelEntries;
        }

        /// <summary>
        /// Removes apostrophes before Utils.StripNumber, then derives the short name from the
        /// cleaned name, so both outputs come from the same text.
        /// </summary>
        private void GetHorse(string sHorseData, out string sHorse, out string sShortHorse)
        {
            sHorse = sHorseData.Replace("'", "");

            sHorse = Utils.StripNumber(sHorse);

            sShortHorse = Utils.GetShortName(sHorse);
        }

        /// <summary>
        /// The code is lowercased to match the table's keys; an unknown code yields an empty course
        /// rather than an error.
        /// </summary>
        private string GetCourse(string sShortCourse)
        {
            string sCourse = string.Empty;

            if (BetfairCourses.ContainsKey(sShortCourse.ToLower()))
            {
                sCourse = BetfairCourses[sShortCourse.ToLower()];
            }

            return sCourse;
        }

        /// <summary>
        /// Expects exactly one ';'. The left part is read by position: characters 0-1 day, 3-4
        /// month, 6-9 year, 11-15 time as HH:mm. It is rebuilt as yyyy-MM-dd HH:mm before parsing,
        /// so the separators at positions 2, 5 and 10 are ignored. Without exactly one ';' all
        /// three outputs stay empty. A left part shorter than 16 characters or an invalid date
        /// throws, and ExtractSelections catches that.
        /// </summary>
        private void GetDateTimeAndCourse(string sData, out string sDate, out string sTime, out string sCourse)
        {
            sDate = string.Empty;
            sTime = string.Empty;
            sCourse = string.Empty;

            string[] sParts = sData.Split(';');

            if (sParts.Length == 2)
            {
                DateTime dtRace = Convert.ToDateTime($"{sParts[0].Substring(6, 4)}-{sParts[0].Substring(3, 2)}-{sParts[0].Substring(0, 2)} {sParts[0].Substring(11, 5)}");

                // Formatting through DateTime gives a fixed yyyy-MM-dd date and a 24-hour HH:mm
                // time.
                sDate = $"{dtRace:yyyy-MM-dd}";
                sTime = $"{dtRace:HH:mm}";

                sCourse = GetCourse(sParts[1].Trim());
            }
        }

        /// <summary>
        /// Clears first so the Add calls cannot hit duplicate keys when Initialise runs again.
        /// Every key must be unique and lower case, since GetCourse lowercases the code before
        /// lookup.
        /// </summary>
        private void InitialiseCourses()
        {
            BetfairCourses.Clear();

            //UK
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
            // EIRE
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
        /// Joins username and password with '|' before encoding; Initialise splits on the same
        /// character after decoding with the false flag.
        /// </summary>
        private string SaveConfig()
        {
            return Utils.EDCode($"{GARRERIAUsername}|{GARRERIAPassword}", true);
        }
    }
}
