/*
 * Loads racing selections from a delimited text file into SelectionFileEntry objects for a plugin
 * host. Settings for the file path, system name, 1-based column positions, date and time formats,
 * a UTC flag and a header row count come either from Initialise, which splits a twelve-field '|'
 * string, or from the Config dialog; SaveConfig writes them back in the same order. Once
 * initialised, GetSelections hands off to GetSelectionsFromFile. That method rewrites each line's
 * separators, skips header and short rows, filters rows by system name and uses the private
 * helpers to build each entry. Any exception while reading gives a null list and a fixed error
 * message.
 */
using System.Collections.Generic;
using System.IO;
using System;
using TBE.PluginsInterface;
using MIVEFEN.Data;
using MIVEFEN.Utils;

namespace LoadSelectionsFromFormattedCSV
{
    public class LoadSelectionsFromFormattedCSV : IOneOffPluginInterface
    {
        private string PluginName = "LoadSelectionsFromFormattedCSV";
        private int Sport = 1;
        private bool Configurable = true;
        private int PluginType;
		private bool Initialised = false;
		private string TabName;
		private string PluginParams = string.Empty;

		/// <summary>
		/// Path of the selections file. Initialise or Config sets it, and GetSelections reads it
		/// only when Initialised is true.
		/// </summary>
		private string TipsFile = string.Empty;
        private string SystemName = string.Empty;

        /// <summary>
        /// Column settings are 1-based. Initialise falls back to these defaults (date 1, course 1,
        /// name 2) when a parameter is not a whole number.
        /// </summary>
        private int DateField = 1;
        private int CourseField = 1;
        private int NameField = 2;

        private Dictionary<string, string> BetfairCourses;

        private int TimeField;
        private int UnitsField;
        private int SystemNameField;
        private int DateFormat;
        private int TimeFormat;
        /// <summary>
        /// When true, the file's date and time are parsed as they stand. When false, they are taken
        /// as UK time, moved to local time and then to universal time.
        /// </summary>
        private bool UTC;
        /// <summary>
        /// Number of leading lines to skip. Every line counts, including blank ones.
        /// </summary>
        private int HeaderRows;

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
        /// Succeeds only when the parameter string splits into exactly twelve '|' parts and the
        /// first part, the file path, is not blank. TabName, PluginParams and the course table are
        /// set even when it fails, and Initialised then stays false.
        /// </summary>
        public bool Initialise(string sTabName, string sParameters)
		{
            Initialised = false;

			TabName = sTabName;

            // A new dictionary is built on each call, so calling Initialise again starts from a
            // fresh table.
            BetfairCourses = new Dictionary<string, string>();
            InitialiseCourses();

            PluginParams = sParameters;

            // The string goes through Utils.EDCode with false. SaveConfig calls it with true
            // before storing, so the parts here follow SaveConfig's field order.
            string[] sArray = Utils.EDCode(sParameters, false).Split('|');
		    
            // With any other count, all settings keep their previous values.
            if (sArray.Length == 12 && sArray[0].Trim() != string.Empty)
		    {
                TipsFile = sArray[0].Trim();
                SystemName = sArray[1].Trim();

                DateField = GetInt(sArray[2].Trim(), 1);
                TimeField = GetInt(sArray[3].Trim(), 0);
                CourseField = GetInt(sArray[4].Trim(), 1);
                NameField = GetInt(sArray[5].Trim(), 2);

                UnitsField = GetInt(sArray[6].Trim(), 0);
                SystemNameField = GetInt(sArray[7].Trim(), 0);
                DateFormat = GetInt(sArray[8].Trim(), 0);
                TimeFormat = GetInt(sArray[9].Trim(), 0);
                // Only the exact text "Y" or "True" counts as true. SaveConfig writes the bool as
                // "True" or "False", so its output reads back correctly.
                UTC = sArray[10].Trim() == "Y" || sArray[10].Trim() == bool.TrueString ? true : false;
                HeaderRows = GetInt(sArray[11].Trim(), 0);

                Initialised = true;
		    }

            return Initialised;
		}

        public bool IsConfigurable()
        {
            return Configurable;
        }

        /// <summary>
        /// The dialog is prefilled with only the tab name, stored parameters, file path and system
        /// name. On OK, all twelve settings are copied back and re-serialised, and the plugin is
        /// marked initialised. On cancel, the previous PluginParams string is returned unchanged.
        /// </summary>
        public string Config()
		{            
			LoadSelectionsFromFormattedCSVConfig Config = new LoadSelectionsFromFormattedCSVConfig();

            Config.TabName = TabName;
			Config.PluginParams = PluginParams;
            Config.TipsFile = TipsFile;
            Config.SystemName = SystemName;

			if (Config.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
                TipsFile = Config.TipsFile;
                SystemName = Config.SystemName;
                DateField = Config.DateField;
                TimeField = Config.TimeField;
                CourseField = Config.CourseField;
                NameField = Config.NameField;
                UnitsField = Config.UnitsField;
                SystemNameField = Config.SystemNameField;
                DateFormat = Config.DateFormat;
                TimeFormat = Config.TimeFormat;
                UTC = Config.UTC;
                HeaderRows = Config.HeaderRows;
                
                // PluginParams must be rebuilt after the copy so that the string returned to the
                // host matches the new settings.
                PluginParams = SaveConfig();
				Initialised = true;
			}
			
            // The form is disposed whatever the dialog result, after its values have been read.
            Config.Dispose();

            return PluginParams;
		}

        /// <summary>
        /// Re-serialises the current settings and also overwrites the stored PluginParams with the
        /// result.
        /// </summary>
        public string GetConfigDetails()
        {
            PluginParams = SaveConfig();

            return PluginParams;
        }

        /// <summary>
        /// If the plugin is not initialised, this returns an empty list with an empty error message
        /// rather than null. Only the mustRun and exclude flags are passed through to the reader.
        /// </summary>
        public List<SelectionFileEntry> GetSelections(int fieldSeparator, string decimalSeparator, bool mustRun, bool excludeWin, bool excludePlace, out string errorMsg)
        {
            List<SelectionFileEntry> lSelections = new List<SelectionFileEntry>();
            errorMsg = string.Empty;

            if (Initialised)
            {
                lSelections = GetSelectionsFromFile(TipsFile, SystemName, mustRun, excludeWin, excludePlace, out errorMsg);
            }

            return lSelections;
        }

        /// <summary>
        /// Column settings are 1-based with 0 meaning "not present".
        /// </summary>
        public List<SelectionFileEntry> GetSelectionsFromFile(string fileName, string systemName, bool mustRun, bool excludeWin, bool excludePlace, out string errorMsg)
        {
            string sLine;
            string sDate;
            string sTime;
            string sCourse;
            string sHorse;
            string sShortHorse;

            string sSelectionSystemName = Utils.GetShortName(systemName);

            List<SelectionFileEntry> lSelections = new List<SelectionFileEntry>();
            errorMsg = string.Empty;

            // Minimum column count a row needs before it is processed. Example: Date 1, Time 2,
            // Course 3, Name 4, Units 5, System 0 gives max(0, 1, 2, 3, 4, -1) = 4, so rows need
            // at least 5 columns. Shorter rows are skipped silently.
            int iMaxItems = Math.Max(0, DateField - 1);
            iMaxItems = Math.Max(iMaxItems, TimeField - 1);
            iMaxItems = Math.Max(iMaxItems, CourseField - 1);
            iMaxItems = Math.Max(iMaxItems, NameField - 1);
            iMaxItems = Math.Max(iMaxItems, UnitsField - 1);
            iMaxItems = Math.Max(iMaxItems, SystemNameField - 1);

            try
            {
                // The shortened system name is split on colons, so a row is kept when its system
                // column matches any one of the resulting names.
                List<string> names = new List<string>(sSelectionSystemName.Split(':'));

                // FileShare.ReadWrite allows the file to be opened while another process still has
                // it open for writing. The path goes through Utils.ExpandTokens before it is
                // opened.
                using (StreamReader sr = new StreamReader(new FileStream(Utils.ExpandTokens(fileName), FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    try
                    {
                        int iRow = 0;
                        while ((sLine = sr.ReadLine()) != null)
                        {
                            // Tabs become commas, quote-comma-quote runs become '|', the remaining
                            // quotes are dropped and the remaining commas become '|'. For example,
                            // 12/05/24,2:30,"Ascot" ends up as 12/05/24|2:30|Ascot.
                            sLine = sLine.Trim().Replace("\t", ",");
                            sLine = sLine.Replace("\",\"", "|");
                            sLine = sLine.Replace("\"", "");
                            sLine = sLine.Replace(",", "|");

                            string[] sItems = sLine.Trim().Split('|');
                            // Row indexes start at 0, so with HeaderRows 2 the rows at index 0 and
                            // 1 are skipped. Rows with fewer columns than the highest configured
                            // column are dropped silently.
                            if (iRow > HeaderRows - 1 && sItems.Length >= iMaxItems + 1)
                            {

                                bool bKeepLine = true;
                                // A SystemNameField of 0 turns the filter off and keeps every row.
                                if (SystemNameField > 0)
                                {
                                    if (!names.Contains(GetSystemName(sItems[SystemNameField - 1].Trim())))
                                    {
                                        bKeepLine = false;
                                    }
                                }

                                if (bKeepLine)
                                {
                                    SelectionFileEntry OneEntry = new SelectionFileEntry();

                                    // Date and Time are filled in only when both the date and time
                                    // columns are configured. Otherwise they are left unset on the
                                    // entry.
                                    if (DateField != 0 && TimeField != 0)
                                    {
                                        if (DateField == 0)
                                        {
                                            sDate = string.Format("{0:yyyy-MM-dd}", DateTime.Now);
                                        }
                                        else
                                        {
                                            sDate = GetDate(sItems[DateField - 1].Trim(), DateFormat);
                                        }

                                        if (TimeField == 0)
                                        {
                                            sTime = string.Empty;
                                        }
                                        else
                                        {
                                            sTime = GetTime(sItems[TimeField - 1].Trim(), TimeFormat);
                                        }

                                        DateTime dt;
                                        // Convert.ToDateTime parses the joined "date time" text
                                        // using the current culture. If parsing fails, the
                                        // exception reaches the catch below and the whole result
                                        // becomes null.
                                        if (UTC)
                                        {
                                            dt = Convert.ToDateTime(string.Format("{0} {1}", sDate, sTime));
                                        }
                                        else
                                        {
                                            // The parsed value is treated as UK time, moved to
                                            // local time and then to universal time. The entry
                                            // therefore holds universal date and time in both
                                            // branches.
                                            dt = Utils.ConvertFromUKTimeToLocalTime(Convert.ToDateTime(string.Format("{0} {1}", sDate, sTime))).ToUniversalTime();
                                        }

                                        OneEntry.Date = dt.ToString("yyyy-MM-dd");
                                        OneEntry.Time = dt.ToString("HH:mm");
                                    }

                                    if (CourseField == 0)
                                    {
                                        sCourse = string.Empty;
                                    }
                                    else
                                    {
                                        sCourse = GetCourse(sItems[CourseField - 1].Trim());
                                    }
                                    OneEntry.Course = sCourse;

                                    // The name column is always read, whatever the other settings.
                                    GetHorse(sItems[NameField - 1].Trim(), out sHorse, out sShortHorse);
                                    OneEntry.Name = sHorse;
                                    OneEntry.ShortName = sShortHorse;

                                    // Units default to 1.0 when there is no units column or when
                                    // its text does not parse as a double.
                                    if (UnitsField == 0)
                                    {
                                        OneEntry.Units = 1.0;
                                    }
                                    else
                                    {
                                        OneEntry.Units = GetDouble(sItems[UnitsField - 1].Trim(), 1.0);
                                    }

                                    OneEntry.MustRun = mustRun;

                                    // An entry is marked as not selected only when both win and
                                    // place are excluded. In that case none of the market
                                    // assignments below runs.
                                    OneEntry.Selected = !excludeWin || !excludePlace;

                                    // The flags map to markets as follows: neither excluded gives
                                    // "x", win excluded gives "P", place excluded gives "W".
                                    if (!excludeWin && !excludePlace)
                                    {
                                        OneEntry.Market = "x";
                                    }

                                    if (excludeWin && !excludePlace)
                                    {
                                        OneEntry.Market = "P";
                                    }

                                    if (!excludeWin && excludePlace)
                                    {
                                        OneEntry.Market = "W";
                                    }

                                    lSelections.Add(OneEntry);
                                }
                            }

                            iRow++;
                        }
                    }
                    catch
                    {
                        // An exception on any row discards every selection read so far. The caller
                        // gets null, not a partial list.
                        lSelections = null;
                        errorMsg = "PLUGIN: LoadSelectionsFromFormattedCSV - cannot retrieve selections";
                    }
                }
            }
            catch
            {
                // This catch covers failures before reading starts, such as a file that cannot be
                // opened. It gives the same null result and message.
                lSelections = null;
                errorMsg = "PLUGIN: LoadSelectionsFromFormattedCSV - cannot retrieve selections";
            }

            return lSelections;
        }

        /// <summary>
        /// The default is returned when TryParse fails. Parsing follows the current culture's
        /// number format.
        /// </summary>
        private double GetDouble(string input, double defaultValue)
        {
            double newDouble = defaultValue;

            if (!double.TryParse(input, out newDouble))
            {
                return defaultValue;
            }

            return newDouble;
        }

        /// <summary>
        /// Returns the default for any text that is not a whole number, including empty text.
        /// </summary>
        private int GetInt(string input, int defaultValue)
        {
            int newInt = defaultValue;

            if (!int.TryParse(input, out newInt))
            {
                return defaultValue;
            }

            return newInt;
        }

        /// <summary>
        /// All spaces are removed before shortening, so "My System" and "MySystem" give the same
        /// key. That lets either spelling in the file match the configured names.
        /// </summary>
        private string GetSystemName(string input)
        {
            string sSystemName;

            if (!input.Contains(" "))
            {
                sSystemName = Utils.GetShortName(input);
            }
            else
            {
                string compact = string.Empty;

                string[] names = input.Split(' ');
                for (int i = 0; i < names.Length; i++)
                {
                    compact += names[i];
                }

                sSystemName = Utils.GetShortName(compact);
            }

            return sSystemName;
        }

        /// <summary>
        /// Apostrophes are removed first. The text then goes through Utils.StripNumber and
        /// Utils.RemoveBrackets and is trimmed, and ShortName is derived from that cleaned name.
        /// </summary>
        private void GetHorse(string sHorseData, out string sHorse, out string sShortHorse)
        {
            sHorse = sHorseData.Replace("'", "");
            sHorse = Utils.StripNumber(sHorse);
            sHorse = Utils.RemoveBrackets(sHorse).Trim();
            sShortHorse = Utils.GetShortName(sHorse);
        }

        /// <summary>
        /// Parentheses are removed, the name is shortened and normalised by Utils, and the result
        /// is upper-cased.
        /// </summary>
        private string GetCourse(string sInputCourse)
        {
            string sCourse;
            
            sCourse = Utils.GetShortName(sInputCourse.Replace("(", "").Replace(")", ""));

            sCourse = Utils.NormaliseCourseName(sCourse).ToUpper();

            return sCourse;
        }

        /// <summary>
        /// Formats 1 and any unlisted value read day/month/year. Formats 2 and 3 read
        /// month/day/year. Format 4 returns the text trimmed but otherwise unchanged. One-digit
        /// parts get a leading zero and two-digit years get "20" in front, so with format 1,
        /// "3/7/24" becomes "2024-07-03".
        /// </summary>
        private string GetDate(string sInputDate, int dateFormat)
        {
            string[] sParts;
            switch (dateFormat)
            {
                case 1:
                    sParts = sInputDate.Split('/');
                    if (sParts.Length == 3)
                    {
                        sParts[0] = sParts[0].Trim().Length == 1 ? string.Format("0{0}", sParts[0].Trim()) : sParts[0].Trim();
                        sParts[1] = sParts[1].Trim().Length == 1 ? string.Format("0{0}", sParts[1].Trim()) : sParts[1].Trim();
                        sParts[2] = sParts[2].Trim().Length == 2 ? string.Format("20{0}", sParts[2].Trim()) : sParts[2].Trim();

                        return string.Format("{0}-{1}-{2}", sParts[2], sParts[1], sParts[0]);
                    }
                    break;
                case 2:
                    sParts = sInputDate.Split('/');
                    if (sParts.Length == 3)
                    {
                        sParts[0] = sParts[0].Trim().Length == 1 ? string.Format("0{0}", sParts[0].Trim()) : sParts[0].Trim();
                        sParts[1] = sParts[1].Trim().Length == 1 ? string.Format("0{0}", sParts[1].Trim()) : sParts[1].Trim();
                        sParts[2] = sParts[2].Trim().Length == 2 ? string.Format("20{0}", sParts[2].Trim()) : sParts[2].Trim();

                        return string.Format("{0}-{1}-{2}", sParts[2], sParts[0], sParts[1]);
                    }
                    break;
                case 3:
                    sParts = sInputDate.Split('/');
                    if (sParts.Length == 3)
                    {
                        sParts[0] = sParts[0].Trim().Length == 1 ? string.Format("0{0}", sParts[0].Trim()) : sParts[0].Trim();
                        sParts[1] = sParts[1].Trim().Length == 1 ? string.Format("0{0}", sParts[1].Trim()) : sParts[1].Trim();
                        sParts[2] = sParts[2].Trim().Length == 2 ? string.Format("20{0}", sParts[2].Trim()) : sParts[2].Trim();

                        return string.Format("{0}-{1}-{2}", sParts[2], sParts[0], sParts[1]);
                    }
                    break;
                case 4:
                    // Format 4 does no checks, so the text must already be in a form that
                    // Convert.ToDateTime can parse.
                    return sInputDate.Trim();
                default:
                    sParts = sInputDate.Split('/');
                    if (sParts.Length == 3)
                    {
                        sParts[0] = sParts[0].Trim().Length == 1 ? string.Format("0{0}", sParts[0].Trim()) : sParts[0].Trim();
                        sParts[1] = sParts[1].Trim().Length == 1 ? string.Format("0{0}", sParts[1].Trim()) : sParts[1].Trim();
                        sParts[2] = sParts[2].Trim().Length == 2 ? string.Format("20{0}", sParts[2].Trim()) : sParts[2].Trim();

                        return string.Format("{0}-{1}-{2}", sParts[2], sParts[1], sParts[0]);
                    }
                    break;
            }

            // When the text does not split into three '/' parts, today's local date is used
            // instead.
            return string.Format("{0:yyyy-MM-dd}", DateTime.Now);
        }

        /// <summary>
        /// Only the hour and minute parts are kept, so "14:30:00" gives "14:30". Text without a
        /// colon is returned as it is.
        /// </summary>
        private string GetTime(string sInputTime, int timeFormat)
        {
            string[] sParts;

            switch (timeFormat)
            {
                case 0:
                    sParts = sInputTime.Split(':');
                    if (sParts.Length >= 2)
                    {
                        int hours = GetInt(sParts[0], 0);
                        // Format 0 treats early hours as afternoon times. "2:30" becomes "14:30"
                        // and "10:00" becomes "22:00", while "11:05" stays as it is.
                        if (hours < 11)
                        {
                            hours += 12;
                        }

                        return string.Format("{0}:{1}", hours, sParts[1]);
                    }
                    break;
                default:
                    // Any other format value keeps the hour as written in the file.
                    sParts = sInputTime.Split(':');
                    if (sParts.Length >= 2)
                    {
                        return string.Format("{0}:{1}", sParts[0], sParts[1]);
                    }
                    break;
            }

            return sInputTime;
        }

        private void GetDateAndTime(string sInputTime, out string sDate, out string sTime)
        {
            if (sInputTime.Contains("."))
            {
                if (sInputTime[sInputTime.Length - 1] == '.')
                {
                    sInputTime = sInputTime.Substring(0, sInputTime.Length - 1);
                }

                sInputTime = sInputTime.Replace('.', ':');
            }

            string[] sTimeParts = sInputTime.Split(':');

            if (sTimeParts[0].Length == 1)
            {
                try
                {
                    int newTime = Convert.ToInt32(sTimeParts[0]);
                    if (newTime < 12)
                    {
                        newTime = newTime + 12;
                    }

                    sTimeParts[0] = newTime.ToString();
                }
                catch
                {
                }
            }

            DateTime dt = Utils.ConvertFromUKTimeToLocalTime(Convert.ToDateTime(string.Format("{0:yyyy-MM-dd} {1}:{2}", Utils.ConvertFromLocalTimeToUKTime(DateTime.Now), sTimeParts[0], sTimeParts[1]))); 
            DateTime newdt = dt.ToUniversalTime();

            sDate = string.Format("{0:yyyy-MM-dd}", newdt);
            sTime = string.Format("{0:HH:mm}", newdt);
        }

        /// <summary>
        /// Fills the course table, which maps short codes to full course names. Clear runs first
        /// because Dictionary.Add throws on a duplicate key.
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
        /// Writes the twelve settings in the same order that Initialise reads them. The bool UTC is
        /// written as "True" or "False", and the joined string goes through Utils.EDCode with true.
        /// </summary>
        private string SaveConfig()
        {
            return Utils.EDCode(string.Format("{0}|{1}|{2}|{3}|{4}|{5}|{6}|{7}|{8}|{9}|{10}|{11}",
                TipsFile, SystemName, DateField, TimeField, CourseField, NameField, UnitsField, SystemNameField, DateFormat, TimeFormat, UTC, HeaderRows), true);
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
}
