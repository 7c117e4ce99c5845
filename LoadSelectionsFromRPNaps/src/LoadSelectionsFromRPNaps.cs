/*
 * Builds selection lists for IOneOffPluginInterface from one of two sources: a downloaded tips
 * table, or a delimited file fetched by URL. Initialise or the Config dialog fills the shared
 * state, which is the authorisation key, the market, the tipster text and the TipsterList derived
 * from it. SaveConfig packs the same three values back into the encoded parameter string.
 * GetSelections needs an accepted configuration and a key whose MD5 matches a fixed hash, then
 * keeps only rows whose tipster is in TipsterList. GetSelectionsFromURL treats the tipster text as
 * an address and passes the body to ExtractSelections, which maps course abbreviations through the
 * table built by InitialiseCourses.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Windows.Forms;
using System.Net;
using System.IO;
using HtmlAgilityPack;
using System.Security.Cryptography;

using MIVEFEN.Utils;
using MIVEFEN.Data;
using TBE.PluginsInterface;

namespace LoadSelectionsFromRPNaps
{   
    public class LoadSelectionsFromRPNaps : IOneOffPluginInterface
    {
        #region Data Members

        private string PluginName = "LoadSelectionsFromRPNaps";
        /// <summary>
        /// PluginType is left at its default of 0; only Sport gets the value 3, which GetSport
        /// reports.
        /// </summary>
        private int PluginType, Sport = 3;

        /// <summary>
        /// Only Configurable starts true; Initialised starts false and is set by Initialise or by a
        /// confirmed Config.
        /// </summary>
        private bool Initialised, Configurable = true;
        private string PluginParams = string.Empty, TabName;

        /// <summary>
        /// Initialise turns the stored placeholder "[]" back into an empty string here.
        /// </summary>
        private string AuthCode = string.Empty;
        /// <summary>
        /// The dialog offers WIN and PLACE; GetSelections maps only "PLACE" to place and treats
        /// anything else as win.
        /// </summary>
        private string Market = "WIN";
        /// <summary>
        /// Raw tipster text: colon-separated names for GetSelections, or an address with tokens for
        /// GetSelectionsFromURL.
        /// </summary>
        private string Tipsters = string.Empty;
        /// <summary>
        /// Normalised short names derived from Tipsters; it must be rebuilt whenever Tipsters
        /// changes, as Initialise and Config do.
        /// </summary>
        List<string> TipsterList = new List<string>();

        /// <summary>
        /// A new container is made by each Initialise and reused by every request in
        /// GetSelectionsFromURL, so cookies set by one response go out with the next.
        /// </summary>
        private CookieContainer Cookies;
        /// <summary>
        /// Maps lowercased course abbreviations to full names; GetCourse looks keys up in lower
        /// case, so every key must be lower case.
        /// </summary>
        private Dictionary<string, string> BetfairCourses;

        #endregion

        #region IOneOffPlugInInterface Implementation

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

        //Format of sParameters:
		//[AuthCode]|[Market]|[Tipsters]
        //Tipster names separated as diplayed below the predictions
        //Backwards compatable - original plugin had only one tipster as a parameter
        //[Tipster]
        public bool Initialise(string sTabName, string sParameters)
        {
            // Reset first, so a parameter string that matches neither layout leaves the plugin
            // uninitialised and GetSelections returns an empty list.
            Initialised = false;
            TabName = sTabName;

            // A new cookie store and course table are made on every call, and InitialiseCourses
            // clears the table as well, so repeated Initialise calls cannot hit duplicate keys.
            Cookies = new CookieContainer();
            BetfairCourses = new Dictionary<string, string>();
            InitialiseCourses();

            PluginParams = sParameters;

            // Example: a decoded "[]|PLACE|Tipster A:Tipster B" gives an empty key, market PLACE
            // and two tipsters, while a two-field "key|Tipster A" takes the older layout with
            // market WIN. A blank first field or a single field matches neither branch.
            string[] sParams = sParameters.EDCode(false).Split('|');
            // Three or more fields follow the key|market|tipsters layout; any fields past the
            // third are ignored.
            if (sParams.Length >= 3 && sParams[0].Trim() != string.Empty)
            {
                AuthCode = sParams[0].Trim();
                // The dialog stores "[]" for an empty key so that this first field is never blank
                // and the length and blank checks above still pass.
                if (AuthCode == "[]")
                {
                    AuthCode = string.Empty;
                }

                Market = sParams[1].Trim();
                Tipsters = sParams[2].Trim();
                TipsterList = GetTipsterList();
                Initialised = true;
            }
            else if (sParams.Length >= 2 && sParams[0].Trim() != string.Empty)
            {
                //Backwards compatable - previous version had AuthCode and Tipster only
                AuthCode = sParams[0].Trim();
                if (AuthCode == "[]")
                {
                    AuthCode = string.Empty;
                }

                // The older two-field layout carried no market, so WIN is assumed.
                Market = "WIN";
                Tipsters = sParams[1].Trim();
                TipsterList = GetTipsterList();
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
            // The dialog re-parses PluginParams itself when it loads, so these preset fields only
            // show through if that parse fails.
            LoadSelectionsFromRPNapsConfig dlg = new LoadSelectionsFromRPNapsConfig();
            dlg.TabName = TabName;
            dlg.PluginParams = PluginParams;
            dlg.AuthCode = AuthCode;
            dlg.Market = Market;
            dlg.Tipsters = Tipsters;

            // Only Save returns OK; on Cancel nothing changes and the previous parameter string is
            // returned.
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // An empty key box comes back as "[]" and is kept as is, so SaveConfig writes "[]"
                // and the next Initialise turns it back into an empty key.
                AuthCode = dlg.AuthCode;
                Market = dlg.Market;
                Tipsters = dlg.Tipsters;
                // TipsterList is rebuilt from the new tipster text so the next GetSelections call
                // filters on it.
                TipsterList = GetTipsterList();
                PluginParams = SaveConfig();
                Initialised = true;
            }

            dlg.Dispose();

            return PluginParams;
        }
        public string GetConfigDetails()
        {
            // Rebuilds the string from the current key, market and tipsters rather than echoing
            // the string that was passed to Initialise.
            PluginParams = SaveConfig();
            return PluginParams;
        }

        public List<SelectionFileEntry> GetSelections(int fieldSeparator, string decimalSeparator, 
                                                      bool mustRun, 
                                                      bool excludeWin, bool excludePlace, 
                                                      out string errorMsg)
        {
            // Downloads the tips page and turns each table row whose tipster is configured into a
            // selection for the chosen market. errorMsg stays empty, and download or parse
            // exceptions are not caught here.
            SelectionFileEntry sfe;

            string selectionName, shortName, tipster, html;
            List<SelectionFileEntry> sfes = new List<SelectionFileEntry>();
            errorMsg = string.Empty;

            // Both an accepted configuration and a key whose hash matches are required; otherwise
            // an empty list comes back.
            if (Initialised && IsAuthorisedUser())
            {
                HtmlAgilityPack.HtmlDocument htmlDoc;
                using (WebClient client = new WebClient())
                {
                    // The RPNapsURL app setting, when present, overrides the built-in page
                    // address.
                    html = client.DownloadString(ConfigurationManager.AppSettings["RPNapsURL"] ?? "http://www.racingpost.com/news/tips_home.sd#topHorseTabs=naps_table");
                }

                htmlDoc = new HtmlAgilityPack.HtmlDocument();
                htmlDoc.LoadHtml(html);
                
                if (htmlDoc != null)
                {
                    // Get list of all tipsters and available selections
                    HtmlNodeCollection rows = htmlDoc.DocumentNode.SelectNodes("//table[@class='grid']/tr");
                    // SelectNodes yields null, not an empty collection, when no grid row matches,
                    // so this check avoids a null dereference.
                    if (rows != null)
                    {
                        for (int i = 0; i < rows.Count; i++)
                        {
                            // Rows 0 and 1 are skipped; only rows from index 2 onward are read.
                            if (i > 1)
                            {                                
                                HtmlNodeCollection cells = rows[i].SelectNodes("./td");
                                // Rows with fewer than four cells are ignored because the horse is
                                // read from cell 0 and the tipster from cell 3.
                                if (cells != null && cells.Count >= 4)
                                {
                                    // InnerText keeps HTML entities as written, so &acute; is
                                    // replaced with an apostrophe before the name is split.
                                    string horse = cells[0].InnerText.Replace("&acute;", "'");
                                    sfe = new SelectionFileEntry();

                                    // Splits the cleaned horse text into the selection name and
                                    // its short name.
                                    Utils.GetSelectionFileSelectionName(horse, out selectionName, out shortName);
                                    // The tipster is normalised with the same GetShortName used to
                                    // build TipsterList, so the Contains check compares like with
                                    // like.
                                    tipster = Utils.GetShortName(cells[3].InnerText.Trim().Replace("&acute;", "'"));

                                    if (TipsterList.Contains(tipster))
                                    {
                                        sfe.Name = selectionName;
                                        sfe.ShortName = shortName;
                                        // Lower-case "p" for PLACE, and "w" for any other market
                                        // text.
                                        sfe.Market = (Market == "PLACE" ? "p" : "w");
                                        sfe.Selected = true;
                                        sfe.MustRun = mustRun;
                                        sfes.Add(sfe);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return sfes;
        }

        public List<SelectionFileEntry> GetSelectionsFromURL(int fieldSeparator, string decimalSeparator, 
												             bool shortData, bool adjustTimes,
                                                             bool mustRun, 
                                                             bool excludeWin, bool excludePlace, 
                                                             out string errorMsg)
        {
            // Returns null with a fixed error message on any request or parse failure;
            // ExtractSelections may also return null or set errorMsg itself.
            List<SelectionFileEntry> sfes = new List<SelectionFileEntry>();
            string data = string.Empty;
            errorMsg = string.Empty;

            try
            {
                // The tipster text serves as the address here, with ExpandTokens applied first.
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Tipsters.ExpandTokens());
                request.Method = "GET";
                // The shared container keeps cookies between calls until the next Initialise
                // replaces it.
                request.CookieContainer = Cookies;
                using (StreamReader responseStream = new StreamReader(request.GetResponse().GetResponseStream(), System.Text.Encoding.UTF8))
                {
                    data = responseStream.ReadToEnd();
                    responseStream.Close();
                }

                sfes = ExtractSelections(data, fieldSeparator, decimalSeparator, shortData, adjustTimes, mustRun, excludeWin, excludePlace, out errorMsg);
            }
            catch (Exception ex)
            {
                // The log line records the requested tipster text together with the exception
                // message.
                Diagnostics.LogDebug(TabName, PluginName, string.Format("{0} => {1}", Tipsters, ex.Message));
                sfes = null;
                errorMsg = "PLUGIN: LoadSelectionsFromRPNaps cannot retrieve selections";
            }

            return sfes;
        }

        #endregion

        #region Private Methods
               
        private bool IsAuthorisedUser()
        {
            // Authorised only when the MD5 of AuthCode, as lowercase hex, equals the fixed hash
            // ignoring case; an empty or "[]" key is hashed like any other string.
            bool bIsAuthorised = false;
            using (MD5 md5Hash = MD5.Create())
            {
                // Verify a hash against a string.
                bIsAuthorised = VerifyMd5Hash(md5Hash, AuthCode, "14a475d6ce7ba1a0314984de5f7d6181");
            }

            return bIsAuthorised;
        }
        private List<string> GetTipsterList()
        {
            // Splits the tipster text on ':' and normalises each name. Empty text still yields one
            // entry made from an empty string, and blank segments between colons are kept.
            List<string> tipsters = new List<string>();
            string[] arrTipsters = Tipsters.Split(':');
            for (int i = 0; i < arrTipsters.Length; i++)
            {
                tipsters.Add(Utils.GetShortName(arrTipsters[i]));
            }

            return tipsters;
        }
        
        #region Private Methods - ExtractSelections

        private List<SelectionFileEntry> ExtractSelections(string csvData, int fieldSeparator, string decimalSeparator,
                                                           bool shortData, bool bAdjustTimes,
														   bool bMustRun, 
                                                           bool excludeWin, bool excludePlace,
                                                           out string errorMsg)
        {
            // Parses newline-separated lines, either in the short layout handled here or through
            // Utils.ProcessSelectionFileLine, and stops at the first line that sets errorMsg.
            string[] lines;

            string sDate, sTime, sCourse;
            string sHorse, sShortHorse;
            List<SelectionFileEntry> sfes = new List<SelectionFileEntry>();
            errorMsg = string.Empty;

            // Blank or whitespace-only input returns an empty list, not null.
            if (csvData.Trim() == string.Empty)
            {
                return sfes;
            }

            // Any separator value other than Pipe means comma.
            char fieldSepChar = (fieldSeparator == (int)Utils.FieldSeparatorType.Pipe ? '|' : ',');
            // CRLF is folded to LF before splitting, so Windows line endings leave no stray
            // carriage return on each line.
            csvData = csvData.Replace("\r\n", "\n");
            lines = csvData.Split('\n');			

            // The loop ends as soon as errorMsg is non-empty, whether ProcessSelectionFileLine or
            // the catch below sets it; after the catch nulls sfes, this also stops any further Add
            // on the null list.
            for (int i = 0; errorMsg == string.Empty && i < lines.Length; i++)
            {
                if (lines[i].Trim() != string.Empty)
                {
                    // Each non-blank line is logged before it is parsed, so a failing line can be
                    // found in the debug file.
                    Diagnostics.LogDebug(TabName, PluginName, string.Format("Retrieved: {0}", lines[i]));

                    try
                    {
                        // Short layout: field 0 holds the date, time and course joined as
                        // "dd/MM/yyyy HH:mm;course", and field 1 holds the horse.
                        if (shortData) //Date;Time;Course;Horse;ShortName
                        {
                            string[] fields = lines[i].Split(fieldSepChar);

                            // At least three fields are required even though only the first two
                            // are read; shorter lines are skipped without an error.
                            if (fields.Length > 2)
                            {
                                GetDateTimeAndCourse(fields[0].Trim(), out sDate, out sTime, out sCourse);
                                GetHorse(fields[1].Trim(), out sHorse, out sShortHorse);

                                SelectionFileEntry sfe = new SelectionFileEntry();
                                sfe.Date = sDate;
                                sfe.Time = sTime;
                                sfe.Course = sCourse;
                                sfe.Name = sHorse;
                                sfe.ShortName = sShortHorse;
                                sfe.MustRun = bMustRun;
                                // Selected is false only when both markets are excluded.
                                sfe.Selected = !excludeWin || !excludePlace;

                                // Market codes work as follows: neither market excluded gives "x",
                                // only win excluded gives "P", and only place excluded gives "W".
                                // With both excluded, Market is not assigned and the entry is
                                // added unselected.
                                if (!excludeWin && !excludePlace) { sfe.Market = "x"; }
                                if (excludeWin && !excludePlace) { sfe.Market = "P"; }
                                if (!excludeWin) { if (excludePlace) { sfe.Market = "W"; } }

                                sfes.Add(sfe);
                            }
                        }
                        else
                        {
                            // Full layout: a null result is not added, and any errorMsg the call
                            // sets ends the loop.
                            SelectionFileEntry sfe = Utils.ProcessSelectionFileLine((char)fieldSepChar, decimalSeparator, true, bAdjustTimes,
                                                                                   bMustRun, lines[i],
                                                                                   excludeWin, excludePlace,
                                                                                   out errorMsg);

                            if (sfe != null)
                            {
                                sfes.Add(sfe);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // An exception on the first line (i == 0) is ignored and parsing goes on;
                        // on any later line the whole result becomes null with an error message.
                        if (i > 0)
                        {
                            Diagnostics.LogDebug(TabName, PluginName, ex.Message);
                            sfes = null;
                            errorMsg = "PLUGIN: LoadSelectionsFromRPNaps - cannot retrieve selections";                        
                        }
                    }
                }
            }

            return sfes;
        }

        private void GetHorse(string sHorseData, out string sHorse, out string sShortHorse)
        {
			// Apostrophes are removed first, then Utils.StripNumber and RemoveBrackets clean the
			// text, and the short name is derived from the cleaned result.
			sHorse = sHorseData.Replace("'", "");
			sHorse = Utils.StripNumber(sHorse);
            sHorse = sHorse.RemoveBrackets().Trim();
            sShortHorse = Utils.GetShortName(sHorse);
        }
        private string GetCourse(string sShortCourse)
        {
            // The lookup ignores case because the input is lowercased; an unknown abbreviation
            // gives an empty course rather than an exception.
            string sCourse = string.Empty;
            if (BetfairCourses.ContainsKey(sShortCourse.ToLower()))
            {
                sCourse = BetfairCourses[sShortCourse.ToLower()];
            }

            return sCourse;
        }
        private void GetDateTimeAndCourse(string sData, out string sDate, out string sTime, out string sCourse)
        {
            // All outputs start empty, so input without exactly one ';' yields an empty date, time
            // and course.
            sDate = string.Empty;
            sTime = string.Empty;
            sCourse = string.Empty;

            string[] sFields = sData.Split(';');
            // The substrings take the day from characters 0-1, the month from 3-4, the year from
            // 6-9 and the time from 11-15 to build "yyyy-MM-dd HH:mm". Text shorter than 16
            // characters throws, and ExtractSelections catches it.
            if (sFields.Length == 2)
            {
                //Pass dateTime back as UTC
                DateTime date = Utils.ConvertFromUKTimeToLocalTime( Convert.ToDateTime(sFields[0].Substring(6,4) + "-" +
                                                                   sFields[0].Substring(3,2) + "-" +
                                                                   sFields[0].Substring(0,2) + " " +
                                                                   sFields[0].Substring(11,5)) );
                // The parsed time is taken as UK time, moved to local time and then to UTC, so
                // near midnight the output date can differ from the input date.
                DateTime dateTime = date.ToUniversalTime();
                sDate = dateTime.ToString("yyyy-MM-dd");
                sTime = dateTime.ToString("HH:mm");
                // The course becomes the full name from BetfairCourses, or empty if the
                // abbreviation is unknown.
                sCourse = GetCourse(sFields[1].Trim());
            }
        }

        #endregion

        #region Private Methods - Courses

        private void InitialiseCourses()
        {
            // Cleared first because Dictionary.Add throws on a duplicate key. For the same reason
            // each abbreviation below must appear only once, and keys must be lower case to match
            // GetCourse.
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

            //Ireland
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

        #endregion

        #region Private Methods - HTML

        private string GetMd5Hash(MD5 md5Hash, string input)
        {
            // Convert the input string to a byte array and compute the hash.
            byte[] data = md5Hash.ComputeHash(System.Text.Encoding.UTF8.GetBytes(input));

            // Create a new Stringbuilder to collect the bytes
            // and create a string.
            System.Text.StringBuilder sBuilder = new System.Text.StringBuilder();

            // Loop through each byte of the hashed data 
            // and format each one as a hexadecimal string.
            for (int i = 0; i < data.Length; i++)
            {
                // Each byte becomes two lowercase hex digits, so the 16-byte MD5 digest gives a
                // 32-character string.
                sBuilder.Append(data[i].ToString("x2"));
            }

            // Return the hexadecimal string.
            return sBuilder.ToString();
        }
        private bool VerifyMd5Hash(MD5 md5Hash, string input, string hash)
        {
            // Hash the input.
            string hashOfInput = GetMd5Hash(md5Hash, input);

            // Create a StringComparer an compare the hashes.
            StringComparer comparer = StringComparer.OrdinalIgnoreCase;

            // OrdinalIgnoreCase lets an upper-case stored hash match the lowercase output of
            // GetMd5Hash; Compare returns 0 only when they are equal.
            if (0 == comparer.Compare(hashOfInput, hash))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        #endregion
        
        #region Private Methods - Config

        private string SaveConfig()
        {
            // Fields are joined with '|' in the order that Initialise and the dialog read them, so
            // a '|' inside any value would shift the fields on the next parse. The joined text
            // goes through EDCode(true), while both readers call EDCode(false) before splitting.
            return string.Format("{0}|{1}|{2}", AuthCode, Market, Tipsters).EDCode(true);
        }

        #endregion

        #endregion
    }	
}
