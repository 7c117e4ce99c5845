/*
 * Static helpers for staking-plan classification, UK and local time conversion, an odds tick
 * ladder with rank lookups, name and course normalisation, reading race, selection and ratings
 * files, resetting runner data and fetching version information. The file loaders expand date
 * tokens in the path, read non-blank lines and hand each one to a per-line parser. The parsers run
 * dates through GetSelectionFileDateAndTime to get UTC date and time strings, courses through
 * RemoveBrackets and NormaliseCourseName, and runner names through StripNumber and GetShortName,
 * so keys built from different sources come out in the same form. The only shared state is the
 * public static plan arrays. InitialiseTicks must fill a ticks array before GetTickOddsByRank can
 * find anything in it. The loaders catch every exception and return an empty list, and GetVersions
 * reports failure through its return flag.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using MIVEFEN.Data;

namespace MIVEFEN.Utils
{
    /// <summary>
    /// Every member is static except IsValidURL, which needs an instance of the class.
    /// </summary>
    public class Utils
    {
        /// <summary>
        /// The field separator setting of selection and race files: 1 is '|', anything else ','.
        /// </summary>
        public enum FieldSeparatorType { Comma = 0, Pipe = 1 }

        /// <summary>
        /// The arrays are public and mutable, so a caller that changes them also changes what
        /// IsRecoveryStakingPlan reports. Each non-recovery list holds only names that also appear
        /// in its matching all-plan list.
        /// </summary>
        public static string[] backAllStakingPlans = new string[]{ "Level", "Fixed %", "Fixed Profit", "% Profit", "Kelly", "Secure", "Banded", "% Recovery", "Fibonacci", "1326", "XYZ",
                                                                    "Bookies Bank", "LP28", "Square Root", "Pro","D'alembert", "Labouchere", "Price Divisor", "% Up Down", "Rolling", "1-4", "XYZ Threshold", "Single Strike"
                                                                    , "1 Point", "Retirement", "Platinum"};                                                                  //26

        /// <summary>
        /// IsRecoveryStakingPlan treats only these back-bet names as non-recovery. Names compare
        /// exactly and case-sensitively, so "level" would count as a recovery plan.
        /// </summary>
        public static string[] backNonRecoveryStakingPlans = new string[]{ "Level", "Fixed %", "Fixed Profit", "% Profit", "Kelly",
                                                                            "Secure", "Banded"};                                            //  7

        public static string[] layAllStakingPlans = new string[]{ "Level", "Fixed %", "Fixed Liability", "% Liability", "Mixed", "Ratchet", "Kelly", "Banded",
                                                                    "Lay Formula", "Ladder", "% Recovery", "Fibonacci", "1-4", "XYZ", "Labouchere", "HiPro86", "% Up Down", "Rolling", "Lay Target", "Single Strike"
                                                                    ,"1 Point", "Recovery XYZ"};                                            //  22
        /// <summary>
        /// This is the lay-bet counterpart of backNonRecoveryStakingPlans, used by the lay branch
        /// of IsRecoveryStakingPlan.
        /// </summary>
        public static string[] layNonRecoveryStakingPlans = new string[]{ "Level", "Fixed %", "Fixed Liability", "% Liability", "Mixed",
                                                                            "Ratchet", "Kelly", "Banded"};                                  //  8

        /// <summary>
        /// System bets offer only Level, and that plan is also their only non-recovery plan.
        /// </summary>
        public static string[] systemAllStakingPlans = new string[] { "Level" };
        public static string[] systemNonRecoveryStakingPlans = new string[] { "Level" };

        /// <summary>
        /// Treats dtTime as a wall-clock time in the UK zone and returns the same instant in the
        /// machine's local zone. If the zone lookup fails with either caught exception, the input
        /// comes back unchanged, so callers always get a value.
        /// </summary>
        public static DateTime ConvertFromUKTimeToLocalTime(DateTime dtTime)
        {
            DateTime returnValue = dtTime;

            try
            {
                // This is the Windows zone id for UK time, which covers both GMT and summer time.
                // A missing id throws TimeZoneNotFoundException and is handled by the catch below.
                TimeZoneInfo ukZone = TimeZoneInfo.FindSystemTimeZoneById("GMT Standard Time");

                // ConvertTime applies the offset that is in force on that date in each zone, so
                // the hour difference varies through the year.
                returnValue = TimeZoneInfo.ConvertTime(dtTime, ukZone, TimeZoneInfo.Local);
            }
            catch (TimeZoneNotFoundException)
            { 
            }
            catch (InvalidTimeZoneException)
            {
            }

            return returnValue;
        }


        /// <summary>
        /// Does the reverse of ConvertFromUKTimeToLocalTime: it reads dtTime as local and returns
        /// UK wall-clock time. ExpandTokens uses it for the $u and $U tokens, and it falls back to
        /// returning the input the same way.
        /// </summary>
        public static DateTime ConvertFromLocalTimeToUKTime(DateTime dtTime)
        {
            DateTime returnValue = dtTime;

            try
            {
                TimeZoneInfo ukZone = TimeZoneInfo.FindSystemTimeZoneById("GMT Standard Time");

                returnValue = TimeZoneInfo.ConvertTime(dtTime, TimeZoneInfo.Local, ukZone);
                
            }
            catch (TimeZoneNotFoundException)
            {
            }
            catch (InvalidTimeZoneException)
            {
            }

            return returnValue;
        }

        /// <summary>
        /// Encodes Text as Base64 of its UTF-16 little-endian bytes when Encode is true, and
        /// decodes such Base64 back to text when it is false. For example, "A" encodes to "QQA=".
        /// Null or empty input returns an empty string in both directions. Input that is not valid
        /// Base64 makes Convert.FromBase64String throw a FormatException, which is not caught here.
        /// </summary>
        public static string EDCode(string Text, bool Encode)
        {
            if (string.IsNullOrEmpty(Text))
            {
                return string.Empty;
            }
            if (!Encode)
            {
                // The bytes must be decoded as Encoding.Unicode, the same encoding used on the
                // encode side. Any other encoding would give different text.
                return Encoding.Unicode.GetString(Convert.FromBase64String(Text));
            }
            return Convert.ToBase64String(Encoding.Unicode.GetBytes(Text));
        }

        /// <summary>
        /// nRank and dOdds are parallel arrays. The method finds the first position holding
        /// nRankValue and returns the odds at that same position. For example, with ranks {3,1,2}
        /// and odds {5.0,2.5,4.0}, rank 1 is at index 1 and the result is 2.5. A missing rank gives
        /// 0.
        /// </summary>
        public static double GetPointOddsByRank(double[] dOdds, int[] nRank, int nRankValue)
        {
            double dReturnValue = 0;
            int nRankIndex = Array.IndexOf(nRank, nRankValue);

            if (nRankIndex >= 0)
            {
                dReturnValue = dOdds[nRankIndex];
            }

            return dReturnValue;
        }

        /// <summary>
        /// Returns false only when activePlan is one of the non-recovery plans for betType, or when
        /// it is XYZ and its on-win and on-loss settings are equal. Any other plan name, and any
        /// betType outside the three cases, returns true. theParameters is read only when
        /// activePlan is XYZ on a back or lay bet.
        /// </summary>
        public static bool IsRecoveryStakingPlan(int betType, string activePlan, BetParameters theParameters)
        {
            bool bReturnValue = true;

            switch (betType)
            {
                case (int)eMIVEFENBetType.ettMIVEFENBackBet:
                    // The loop condition ends the scan as soon as a match sets the result to
                    // false. XYZ is not in the list, so its parameter test runs on every pass
                    // until it turns the result false.
                    for (int nIndex = 0; (nIndex < backNonRecoveryStakingPlans.Length) && (bReturnValue != false); nIndex++)
                    {
                        if (activePlan == backNonRecoveryStakingPlans[nIndex])
                        {
                            bReturnValue = false;
                        }
                        else if (activePlan == "XYZ")
                        {
                            // When the XYZ progression has the same setting after a win as after a
                            // loss, stakes never change after a loss. The plan is then treated
                            // like a non-recovery plan.
                            if (theParameters.Back_XYZ_OnWin == theParameters.Back_XYZ_OnLoss)
                            {
                                bReturnValue = false;
                            }
                        }
                    }
                    break;

                case (int)eMIVEFENBetType.ettMIVEFENLayBet:
                    for (int nIndex = 0; (nIndex < layNonRecoveryStakingPlans.Length) && (bReturnValue != false); nIndex++)
                    {
                        if (activePlan == layNonRecoveryStakingPlans[nIndex])
                        {
                            bReturnValue = false;
                        }
                        else if (activePlan == "XYZ")
                        {
                            if (theParameters.Lay_XYZ_OnWin == theParameters.Lay_XYZ_OnLoss)
                            {
                                bReturnValue = false;
                            }
                        }
                    }
                    break;

                // System bets have no XYZ exception, so only a plan named exactly Level is
                // non-recovery.
                case (int)eMIVEFENBetType.ettMIVEFENSystemBet:
                    for (int nIndex = 0; (nIndex < systemNonRecoveryStakingPlans.Length) && (bReturnValue != false); nIndex++)
                    {
                        if (activePlan == systemNonRecoveryStakingPlans[nIndex])
                        {
                            bReturnValue = false;
                        }
                    }
                    break;
            }

            // An unrecognised betType skips every case and keeps the initial true.
            return bReturnValue;
        }

        /// <summary>
        /// Each-way betting is allowed only with the Level and Fixed % plans. The comparison is
        /// exact and case-sensitive.
        /// </summary>
        public static bool IsAllowableEWStakingPlan(string activePlan)
        {
            bool bReturnValue = false;

            if ((activePlan == "Level") || (activePlan == "Fixed %"))
            {
                bReturnValue = true;
            }

            return bReturnValue;

        }

        /// <summary>
        /// Builds a comparison key by removing apostrophes, backticks and spaces and then
        /// upper-casing. For example, "Bangor-on-Dee" becomes "BANGOR-ON-DEE", and hyphens survive
        /// here. Null input throws.
        /// </summary>
        public static string GetShortName(string longName)
        {
            return longName.Replace("'", "").Replace("`", "").Replace(" ", "").Trim().ToUpper();
        }

        /// <summary>
        /// Returns the position in the tick ladder dTicks of the odds held for nRankValue, or -1 if
        /// the rank is missing. Array.IndexOf uses exact double equality, so the odds must equal a
        /// ladder value as InitialiseTicks rounded it. For example, odds 2.04 are at position 101.
        /// </summary>
        public static int GetTickOddsByRank(double[] dOdds, double[] dTicks, int[] nRank, int nRankValue)
        {
            int nReturnValue = -1;
            int nRankIndex = Array.IndexOf(nRank, nRankValue);

            if (nRankIndex >= 0)
            {
                // Any odds that are not on the ladder, such as 2.03 in the 0.02 band, give a
                // negative index here, and the method returns -1.
                nReturnValue = Array.IndexOf(dTicks, dOdds[nRankIndex]);
                if (nReturnValue >= 0)
                {
                    // Got the tick position - just return it
                }
                else
                {
                    // Shouldnt reach here as should always have a tick value
                    nReturnValue = -1;
                }
            }

            return nReturnValue;
        }

        /// <summary>
        /// Int32 parsing accepts surrounding whitespace and a sign, so " 3 " and "-1" count as
        /// numeric. An empty string, letters or a value outside the int range make it return false.
        /// </summary>
        private static bool IsNumeric(string sInput)
        {
            bool bReturnValue = true;

            try
            {
                Convert.ToInt32(sInput);
            }
            catch
            {
                bReturnValue = false;
            }

            return bReturnValue;
        }

        /// <summary>
        /// The pattern is anchored at both ends, so the whole string must match. It allows only
        /// http, https, ftp and ftps schemes, a host that starts and ends with a letter or digit,
        /// an optional port and a limited set of path characters. A null URL throws from
        /// Regex.IsMatch.
        /// </summary>
        public bool IsValidURL(string URL)
        {
            string Pattern = @"^(ht|f)tp(s?)\:\/\/[0-9a-zA-Z]([-.\w]*[0-9a-zA-Z])*(:[0-9]*)*(\/?)([a-zA-Z0-9\-\.\?\,\'\/\\\+&amp;%\$#_]*)?$";
            Regex Rgx = new Regex(Pattern);
            return Rgx.IsMatch(URL);
        }


        /// <summary>
        /// Reads a leading trap number from a name such as "3.Name" or "3A.Name" and returns 3 for
        /// both. It returns -1 for null or empty input, for input with no dot, and when the text
        /// before the first dot is not an integer once A and a are removed. For example, "Mr.Smith"
        /// returns -1.
        /// </summary>
        public static int GetTrapNumber(string sInput)
        {
            int nReturnValue = -1;

            if (!string.IsNullOrEmpty(sInput))
            {
                string[] sSplits = sInput.Split(new char[] { '.' });

                if (sSplits.Length > 1)
                {
                    // Greyhound names may carry trap numbers e.g. (1.Name and 2.Name)
                    // Sub numbers may carry a letter suffix
                    sSplits[0] = sSplits[0].Replace("A", "");
                    sSplits[0] = sSplits[0].Replace("a", "");

                    // Only the part before the first dot is tested, so a name like "1.St.Elmo"
                    // still yields trap 1.
                    if (IsNumeric(sSplits[0]))
                    {
                        nReturnValue = Convert.ToInt32(sSplits[0].Trim());
                    }
                }
            }

            return nReturnValue;
        }

        /// <summary>
        /// Works like GetPointOddsByRank for any parallel value array. It returns the value at the
        /// first index whose rank equals nRankValue, or 0 if there is none.
        /// </summary>
        public static double GetValueByRank(double[] dValues, int[] nRank, int nRankValue)
        {
            double dReturnValue = 0;
            int nRankIndex = Array.IndexOf(nRank, nRankValue);

            if (nRankIndex >= 0)
            {
                dReturnValue = dValues[nRankIndex];
            }

            return dReturnValue;
        }

        /// <summary>
        /// Fills the first 350 entries of Ticks with an increasing price ladder whose step widens
        /// with price. The caller must pass an array of at least 350 elements, or the loop throws
        /// IndexOutOfRangeException. Each band starts one step above the last value of the band
        /// before it. For example, index 99 holds 2.00 and index 100 holds 2.02, so the ladder has
        /// no duplicate values.
        /// </summary>
        public static void InitialiseTicks(double[] Ticks)
        {
            for (int i = 0; i < 350; i++)
            {
                if (i < 100)
                {
                    // Indexes 0 to 99 run from 1.01 to 2.00 in steps of 0.01. Rounding to two
                    // places removes floating-point noise, so index 4 stores 1.05 and not a value
                    // slightly off it, and GetTickOddsByRank can match it exactly.
                    Ticks[i] = Math.Round(1.01 + (.01 * (i)), 2, MidpointRounding.AwayFromZero);
                }
                if ((i >= 100) && (i < 150))
                {
                    Ticks[i] = Math.Round(2.0 + (.02 * ((i - 100) + 1)), 2, MidpointRounding.AwayFromZero);
                }
                if ((i >= 150) && (i < 170))         //20
                {
                    Ticks[i] = Math.Round(3.0 + (.05 * ((i - 150) + 1)), 2, MidpointRounding.AwayFromZero);
                }
                if ((i >= 170) && (i < 190))
                {
                    Ticks[i] = Math.Round(4.0 + (.1 * ((i - 170) + 1)), 2, MidpointRounding.AwayFromZero);
                }
                if ((i >= 190) && (i < 210))
                {
                    Ticks[i] = Math.Round(6.0 + (.2 * ((i - 190) + 1)), 2, MidpointRounding.AwayFromZero);
                }
                if ((i >= 210) && (i < 230))        //20
                {
                    Ticks[i] = Math.Round(10.0 + (.5 * ((i - 210) + 1)), 2, MidpointRounding.AwayFromZero);
                }
                if ((i >= 230) && (i < 240))        //10
                {
                    Ticks[i] = Math.Round(20.0 + (1.0 * ((i - 230) + 1)), 2, MidpointRounding.AwayFromZero);
                }
                if ((i >= 240) && (i < 250))      //10
                {
                    Ticks[i] = Math.Round(30.0 + (2.0 * ((i - 240) + 1)), 2, MidpointRounding.AwayFromZero);
                }
                if ((i >= 250) && (i < 260))      //10
                {
                    Ticks[i] = Math.Round(50.0 + (5.0 * ((i - 250) + 1)), 2, MidpointRounding.AwayFromZero);
                }
                // Indexes 260 to 349 step by 10, from 110 up to 1000 at index 349, which is the
                // highest tick.
                if ((i >= 260) && (i < 350))      //90
                {
                    Ticks[i] = Math.Round(100.0 + (10.0 * ((i - 260) + 1)), 2, MidpointRounding.AwayFromZero);
                }
                //350 ticks
            }//loop
        }

        /// <summary>
        /// Removes every "(...)" section, including the brackets, then trims the result. For
        /// example, "Ascot (GB)" becomes "Ascot". A "(" with no later ")" removes everything from
        /// it to the end. Each pass pairs the first "(" with the next ")", so "A (b (c) d) e"
        /// becomes "A  d) e".
        /// </summary>
        public static string RemoveBrackets(string sInput)
        {
            int nOpenBracketIndex, nCloseBracketIndex;
            string sReturnString = sInput;

            nOpenBracketIndex = sReturnString.IndexOf("(");
            while (nOpenBracketIndex >= 0)
            {
                // The search for ")" starts at the "(" just found, so a ")" that comes before it
                // is never paired with it and stays in the text.
                nCloseBracketIndex = sReturnString.IndexOf(")", nOpenBracketIndex);
                if (nCloseBracketIndex >= 0)
                {
                    sReturnString = sReturnString.Remove(nOpenBracketIndex, nCloseBracketIndex - nOpenBracketIndex + 1);
                }
                else
                {
                    sReturnString = sReturnString.Remove(nOpenBracketIndex, sReturnString.Length - nOpenBracketIndex);
                }
                nOpenBracketIndex = sReturnString.IndexOf("(");
            }
            sReturnString = sReturnString.Trim();

            return sReturnString;
        }

        /// <summary>
        /// Removes every run from "&lt;" to the nearest following "&gt;", even across line breaks,
        /// because of the lazy quantifier. For example, "&lt;b&gt;Hi&lt;/b&gt;" becomes "Hi". A
        /// "&lt;" with no closing "&gt;" is left in place.
        /// </summary>
        public static string StripHTML(string htmlString) 
        {
            string pattern = @"<(.|\n)*?>";

            return Regex.Replace(htmlString, pattern, string.Empty);
        }
        /// <summary>
        /// Removes a leading number prefix such as "2." or "2B." and returns the trimmed text after
        /// the first dot. For example, "2B. Fast Dog" becomes "Fast Dog". The letter suffixes
        /// removed before the numeric test are A, B and C in either case. If the prefix is not
        /// numeric, or there is no dot, the input comes back unchanged. Null input throws.
        /// </summary>
        public static string StripNumber(string sInput)
        {
            string sReturnString = sInput;
            string[] sSplits = sInput.Split(new char[] { '.' });

            if (sSplits.Length > 1)
            {
                // Greyhound names may carry trap numbers e.g. 1.Name and 2.Name
                // Sub numbers may carry a letter suffix
                sSplits[0] = sSplits[0].Replace("A", "");
                sSplits[0] = sSplits[0].Replace("a", "");
                sSplits[0] = sSplits[0].Replace("B", "");
                sSplits[0] = sSplits[0].Replace("b", "");
                sSplits[0] = sSplits[0].Replace("C", "");
                sSplits[0] = sSplits[0].Replace("c", "");

                if (IsNumeric(sSplits[0]))
                {
                    // The substring is taken from the original input after its first dot, so the
                    // removed letters only affect the test and later dots in the name are kept.
                    int nDotIndex = sInput.IndexOf('.');
                    if (nDotIndex >= 0)
                    {
                        nDotIndex++;
                        sReturnString = sInput.Substring(nDotIndex, sInput.Length - nDotIndex).Trim();
                    }
                }
            }

            return sReturnString;
        }

        /// <summary>
        /// Replaces a date token in a file name or URL. Lower-case d is today's local date, D is
        /// today in UTC, e is tomorrow local, E is tomorrow in UTC, u is today's UK date and U is
        /// tomorrow's UK date. A trailing "-" selects the yyyy-MM-dd form and is consumed. For
        /// example, "tips$d-x.csv" becomes "tips" + yyyy-MM-dd + "x.csv", and "tips$d.csv" puts an
        /// eight-digit yyyyMMdd date in place of "$d".
        /// </summary>
        public static string ExpandTokens(string sInput)
        {
            string new_FileName = sInput;
            // The chain stops at the first token kind found, so only one kind is expanded per
            // call, although Replace changes every occurrence of that kind. The dashed forms are
            // tested first because "$d" is also a prefix of "$d-".
            if (sInput.Contains("$d-"))
            {
                new_FileName = new_FileName.Replace("$d-", DateTime.Now.ToString("yyyy-MM-dd"));
            }
            else if (sInput.Contains("$D-"))
            {
                new_FileName = new_FileName.Replace("$D-", DateTime.Now.ToUniversalTime().ToString("yyyy-MM-dd"));
            }
            else if (sInput.Contains("$e-"))
            {
                new_FileName = new_FileName.Replace("$e-", DateTime.Now.AddDays(1).ToString("yyyy-MM-dd"));
            }
            else if (sInput.Contains("$E-"))
            {
                new_FileName = new_FileName.Replace("$E-", DateTime.Now.AddDays(1).ToUniversalTime().ToString("yyyy-MM-dd"));
            }
            else if (sInput.Contains("$u-"))
            {
                // Today's date is converted to UK time before formatting. Near midnight this can
                // give a different calendar date from the local one.
                new_FileName = new_FileName.Replace("$u-", ConvertFromLocalTimeToUKTime(DateTime.Now).ToString("yyyy-MM-dd"));
            }
            else if (sInput.Contains("$U-"))
            {
                new_FileName = new_FileName.Replace("$U-", ConvertFromLocalTimeToUKTime(DateTime.Now.AddDays(1)).ToString("yyyy-MM-dd"));
            }
            else if (sInput.Contains("$d"))
            {
                // These undashed checks are reached only when no dashed token is present anywhere
                // in the input.
                new_FileName = new_FileName.Replace("$d", DateTime.Now.ToString("yyyyMMdd"));
            }
            else if (sInput.Contains("$D"))
            {
                new_FileName = new_FileName.Replace("$D", DateTime.Now.ToUniversalTime().ToString("yyyyMMdd"));
            }
            else if (sInput.Contains("$e"))
            {
                new_FileName = new_FileName.Replace("$e", DateTime.Now.AddDays(1).ToString("yyyyMMdd"));
            }
            else if (sInput.Contains("$E"))
            {
                new_FileName = new_FileName.Replace("$E", DateTime.Now.AddDays(1).ToUniversalTime().ToString("yyyyMMdd"));
            }
            else if (sInput.Contains("$u"))
            {
                new_FileName = new_FileName.Replace("$u", ConvertFromLocalTimeToUKTime(DateTime.Now).ToString("yyyyMMdd"));
            }
            else if (sInput.Contains("$U"))
            {
                new_FileName = new_FileName.Replace("$U", ConvertFromLocalTimeToUKTime(DateTime.Now.AddDays(1)).ToString("yyyyMMdd"));
            }
            return new_FileName;
        }

        public static string ConvertDoubleString(string sDouble, string separator, bool oddsValue)
        {
            if ((sDouble == "Infinity") || (sDouble == "-Infinity") || (sDouble == "NaN"))
            {
                // Odds fields get 1001.0, a value beyond the top ladder tick of 1000. Other fields
                // get zero.
                sDouble = oddsValue ? "1001.0" : "0.00";
            }

            if (separator != ".")
            {
                // Must convert the '.' to separator
                return sDouble.Replace(".", separator);
            }

            return sDouble;
        }

        /// <summary>
        /// Boolean.TryParse accepts only "true" or "false", ignoring case and surrounding
        /// whitespace. Input such as "1", "yes" or null returns defaultValue.
        /// </summary>
        public static bool GetBoolean(string input, bool defaultValue)
        {
            bool val;
            if (!Boolean.TryParse(input, out val))
            {
                val = defaultValue;
            }
            return val;
        }

        /// <summary>
        /// Parses with the current culture's number format. Null or unparsable input returns
        /// defaultValue.
        /// </summary>
        public static double GetDouble(string input, double defaultValue)
        {
            double val;
            if (!Double.TryParse(input, out val))
            {
                val = defaultValue;
            }
            return val;
        }

        /// <summary>
        /// Returns defaultValue for null, for non-integer text, and for values outside the int
        /// range.
        /// </summary>
        public static int GetInt(string input, int defaultValue)
        {
            int val;
            if (!Int32.TryParse(input, out val))
            {
                val = defaultValue;
            }
            return val;
        }

        /// <summary>
        /// Negative numbers, which an unsigned type cannot hold, return defaultValue along with
        /// null, text that is not a whole number and values that overflow.
        /// </summary>
        public static ulong GetUInt64(string input, ulong defaultValue)
        {
            ulong val;
            if (!UInt64.TryParse(input, out val))
            {
                val = defaultValue;
            }
            return val;
        }

        /// <summary>
        /// Builds race keys from a race list read either from an http or https URL or from a local
        /// file. Each usable line adds two keys, one ending in _W and one ending in _P. Any
        /// exception, such as a network error, a missing file or a bad line, empties the list, so
        /// the caller gets all keys or none.
        /// </summary>
        public static List<string> LoadRaceFile(string fileName, int fieldSeparator, string decimalSeparator, bool bUseUKTime, bool bAdjustTimes)
        {
            string fileContent = string.Empty;
            CookieContainer cookies = new CookieContainer();
            Uri result;
            char separatorChar;
            List<string> theLineDetails;
            string line;

            // Field separator setting 1 means '|'; every other value means ','.
            separatorChar = (fieldSeparator == 1) ? '|' : ',';

            theLineDetails = new List<string>();

            string expandedFileName = ExpandTokens(fileName);

            // The scheme test runs on the unexpanded name. That is enough because tokens only
            // replace date text and cannot change the scheme.
            bool isHttp = Uri.TryCreate(fileName, UriKind.Absolute, out result)
                            && (result.Scheme == Uri.UriSchemeHttp || result.Scheme == Uri.UriSchemeHttps);
            try
            {

                if (isHttp)
                {
                    // A new cookie container is created on each call, so cookies from the response
                    // are not kept between loads.
                    HttpWebRequest request = (HttpWebRequest)WebRequest.Create(expandedFileName);
                    request.Method = "GET";
                    request.CookieContainer = cookies;

                    using (StreamReader responseReader = new StreamReader(request.GetResponse().GetResponseStream(), Encoding.UTF8))
                    {
                        fileContent = responseReader.ReadToEnd();
                        responseReader.Close();
                    }

                    // Downloaded content is split into lines by ExtractRaces, which treats every
                    // line as UK time whatever bUseUKTime says. The local-file branch below passes
                    // bUseUKTime through.
                    theLineDetails = ExtractRaces(fileContent, fieldSeparator, decimalSeparator, bUseUKTime, bAdjustTimes);
                }
                else
                {
                    using (StreamReader fileReader = new StreamReader(expandedFileName))
                    {
                        while ((line = fileReader.ReadLine()) != null)
                        {
                            if (line.Trim() != string.Empty)
                            {
                                // A line with fewer than three fields returns null and adds no
                                // key.
                                string key = ProcessRaceFileLine(separatorChar, decimalSeparator, bUseUKTime, bAdjustTimes, line);
                                if (key != null)
                                {
                                    theLineDetails.Add(string.Format("{0}_W", key));
                                    theLineDetails.Add(string.Format("{0}_P", key));
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                // Keys added before the failure are discarded here as well.
                theLineDetails.Clear();
            }

            return theLineDetails;
        }

        /// <summary>
        /// Splits text into lines and returns a _W and a _P key for each line that has at least
        /// three fields. Blank or whitespace-only content gives an empty list. Null content throws.
        /// </summary>
        public static List<string> ExtractRaces(string csvData, int fieldSeparator, string decimalSeparator, bool useUKTime, bool bAdjustTimes)
        {

            List<string> theList = new List<string>();

            if (csvData.Trim() == string.Empty)
            {
                return theList;
            }

            char theFieldSeparator = (fieldSeparator == 1) ? '|' : ',';
            // Converting Windows line endings first means each line has no trailing carriage
            // return when it is split on the newline.
            csvData = csvData.Replace("\r\n", "\n");
            string[] theLines = csvData.Split(new char[] { '\n' });
            for (int index = 0; index < theLines.Length; index++)
            {
                if (theLines[index].Trim() != string.Empty)
                {
                    // The UK-time flag is passed as true on every line here, so the useUKTime
                    // argument is not used.
                    string key = ProcessRaceFileLine(theFieldSeparator, decimalSeparator, true, bAdjustTimes, theLines[index]);
                    if (key != null)
                    {
                        theList.Add(string.Format("{0}_W", key));
                        theList.Add(string.Format("{0}_P", key));
                    }
                }
            }

            return theList;
        }

        /// <summary>
        /// Reads date, time and course from the first three fields and builds a key of the UTC
        /// date, the time and the normalised course name, stripped of spaces and upper-cased. For
        /// example, a line with course "Ascot (GB)" gives a key that ends in "ASCOT". A line with
        /// fewer than three fields returns null, and fields after the third are ignored.
        /// </summary>
        public static string ProcessRaceFileLine(char theFieldSeparator, string decimalSeparator, bool bUseUKTime, bool bAdjustTimes, string inputLine)
        {
            string sDate, sTime;
            string sReturnKey = null;
            // Double quotes are removed from the whole line before splitting, so quoted fields
            // lose their quotes. A separator inside quotes still splits the field.
            inputLine = inputLine.Replace("\"", "");
            string[] sSplitArray = inputLine.Trim().Split(new char[] { theFieldSeparator });
            if (sSplitArray.Length >= 3)
            {
                GetSelectionFileDateAndTime(sSplitArray[0].Trim(), sSplitArray[1].Trim(), bUseUKTime, bAdjustTimes, out sDate, out sTime);
                string sCourse = NormaliseCourseName(RemoveBrackets(sSplitArray[2].Trim()));
                // sTime is already a string, so the HH:mm format has no effect and the text from
                // GetSelectionFileDateAndTime is used as it is. The final GetShortName upper-cases
                // course names that NormaliseCourseName mapped to mixed case, so every key has the
                // same case.
                sReturnKey = Utils.GetShortName(string.Format("{0}{1:HH:mm}{2}", sDate, sTime, sCourse));
            }

            return sReturnKey;
        }

        /// <summary>
        /// Reads a selection file into entries, skipping blank lines and lines that
        /// ProcessSelectionFileLine returns as null. Any exception, including a conversion failure
        /// in one of the first 20 fields of a single line, discards every entry and puts a message
        /// with the unexpanded file name in errorMsg.
        /// </summary>
        public static List<SelectionFileEntry> LoadSelectionFile(string fileName, int fieldSeparator, string decimalSeparator, bool bUseUKTime, bool bAdjustTimes, 
            bool bMustRun, bool excludeWin, bool excludePlace, out string errorMsg)
        {
            char theFieldSeparator = (fieldSeparator == 1) ? '|' : ',';
            errorMsg = string.Empty;
            List<SelectionFileEntry> theSelectionFileEntries = new List<SelectionFileEntry>();

            try
            {
                // FileShare.ReadWrite lets the file be read while another process has it open for
                // writing.
                using (StreamReader tipFile = new StreamReader(new FileStream(ExpandTokens(fileName), FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    string inputLine;
                    while ((inputLine = tipFile.ReadLine()) != null)
                    {
                        if (inputLine.Trim() != string.Empty)
                        {
                            // Each call overwrites errorMsg. ProcessSelectionFileLine always sets
                            // it to empty, so the only non-empty message comes from the catch
                            // below.
                            SelectionFileEntry aFileEntry = ProcessSelectionFileLine(theFieldSeparator, decimalSeparator, bUseUKTime, bAdjustTimes, bMustRun, inputLine, excludeWin, excludePlace, out errorMsg);
                            if (aFileEntry != null)
                            {
                                theSelectionFileEntries.Add(aFileEntry);
                            }
                        }
                    }
                }
            }
            catch
            {
                errorMsg = string.Format("Failed to load selections from specifed location ({0})", fileName);
                theSelectionFileEntries.Clear();
            }

            return theSelectionFileEntries;
        }

        /// <summary>
        /// Like LoadSelectionFile, but each line goes through ProcessRatingsFileLine, and a failure
        /// returns an empty list without any message.
        /// </summary>
        public static List<SelectionFileEntry> LoadRatingsFile(string fileName, int fieldSeparator, string decimalSeparator, bool bUseUKTime, bool bAdjustTimes)
        {
            char theFieldSeparator = (fieldSeparator == 1) ? '|' : ',';
            List<SelectionFileEntry> theSelectionFileEntries = new List<SelectionFileEntry>();

            try
            {
                using (StreamReader ratingsFile = new StreamReader(new FileStream(ExpandTokens(fileName), FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    string inputLine;
                    while ((inputLine = ratingsFile.ReadLine()) != null)
                    {
                        if (inputLine.Trim() != string.Empty)
                        {
                            SelectionFileEntry aFileEntry = ProcessRatingsFileLine(theFieldSeparator, decimalSeparator, bUseUKTime, bAdjustTimes, inputLine);
                            if (aFileEntry != null)
                            {
                                theSelectionFileEntries.Add(aFileEntry);
                            }
                        }
                    }
                }
            }
            catch
            {
                theSelectionFileEntries.Clear();
            }

            return theSelectionFileEntries;
        }

        /// <summary>
        /// Parses one selection line into an entry using one of three layouts, chosen by field
        /// count. Twenty or more fields is the full layout. Four to nineteen fields is the short
        /// layout: date, time, course, name and an optional units field. Exactly one field is a
        /// bare name. Two or three fields return null. Conversion errors in the first 20
        /// full-layout fields are not caught here and reach the caller.
        /// </summary>
        public static SelectionFileEntry ProcessSelectionFileLine(char theFieldSeparator, string decimalSeparator, bool bUseUKTime, bool bAdjustTimes, bool bMustRun, string inputLine, 
            bool excludeWin, bool excludePlace, out string errorMsg)
        {
            SelectionFileEntry theSelectionFileEntry = null;
            string sDate, sTime, sName, sShortName;
            errorMsg = string.Empty;

            inputLine = inputLine.Replace("\"", "");
            string[] sSplitArray = inputLine.Trim().Split(new char[] { theFieldSeparator });
            // In the full layout, date and time only have their format tidied. They do not go
            // through the UK-time or UTC conversion that the short layout uses.
            if (sSplitArray.Length >= 20)
            {
                // Full format         
                theSelectionFileEntry = new SelectionFileEntry();

                // CorrectDateFormat turns DD/MM/YY into 20YY-MM-DD and leaves other forms as they
                // are.
                theSelectionFileEntry.Date = CorrectDateFormat(sSplitArray[0].Trim());
                theSelectionFileEntry.Time = CorrectTimeFormat(sSplitArray[1].Trim());
                theSelectionFileEntry.Course = NormaliseCourseName(RemoveBrackets(sSplitArray[2].Trim()));
                theSelectionFileEntry.Sport = Convert.ToInt32(sSplitArray[3].Trim());
                theSelectionFileEntry.Country = Convert.ToInt32(sSplitArray[4].Trim());
                theSelectionFileEntry.Market = sSplitArray[5].Trim();
                theSelectionFileEntry.Name = sSplitArray[6].Trim();
                theSelectionFileEntry.ShortName = GetShortName(StripNumber(sSplitArray[6].Trim()));
                theSelectionFileEntry.Selected = (sSplitArray[7].Trim() == "1");
                // The bMustRun argument forces MustRun on for every line. Otherwise field 8 must
                // be exactly "1".
                theSelectionFileEntry.MustRun = bMustRun ? true : (sSplitArray[8].Trim() == "1");
                // For each numeric field below, a blank value means 0 and anything else must
                // convert, or an exception reaches the caller.
                theSelectionFileEntry.Reserve = (sSplitArray[9].Trim() == "") ? 0 : Convert.ToInt32(sSplitArray[9]);
                theSelectionFileEntry.Stake = (sSplitArray[10].Trim() == "") ? 0 : Convert.ToDouble(ConvertDoubleString(sSplitArray[10], decimalSeparator, false));
                theSelectionFileEntry.Units = (sSplitArray[11].Trim() == "") ? 0 : Convert.ToDouble(ConvertDoubleString(sSplitArray[11], decimalSeparator, false));
                theSelectionFileEntry.MinRunners = (sSplitArray[12].Trim() == "") ? 0 : Convert.ToInt32(sSplitArray[12]);
                theSelectionFileEntry.MaxRunners = (sSplitArray[13].Trim() == "") ? 0 : Convert.ToInt32(sSplitArray[13]);
                // Odds fields pass true to ConvertDoubleString, so Infinity or NaN becomes 1001.
                // Stake and units pass false and get 0 instead.
                theSelectionFileEntry.MinOdds = (sSplitArray[14].Trim() == "") ? 0 : Convert.ToDouble(ConvertDoubleString(sSplitArray[14], decimalSeparator, true));
                theSelectionFileEntry.MaxOdds = (sSplitArray[15].Trim() == "") ? 0 : Convert.ToDouble(ConvertDoubleString(sSplitArray[15], decimalSeparator, true));
                theSelectionFileEntry.LiveOdds = (sSplitArray[16].Trim() == "1");
                theSelectionFileEntry.UseOdds = (sSplitArray[17].Trim() == "") ? 0 : Convert.ToInt32(sSplitArray[17]);
                theSelectionFileEntry.ReversePrices = (sSplitArray[18].Trim() == "1");
                theSelectionFileEntry.BSPOddsLimit = (sSplitArray[19].Trim() == "") ? 0 : Convert.ToDouble(ConvertDoubleString(sSplitArray[19], decimalSeparator, true));

                // Lines with fewer fields throw IndexOutOfRangeException part way through this
                // block. Values assigned before that point are kept and the rest keep their
                // defaults. For example, a 24-field line sets Rating, Rank, MinWinOdds and
                // MaxWinOdds only. A bad number in any of these fields is also caught here.
                try
                {
                    theSelectionFileEntry.Rating = (sSplitArray[20].Trim() == "") ? 0 : Convert.ToInt32(sSplitArray[20]);
                    theSelectionFileEntry.Rank = sSplitArray[21].Trim();
                    theSelectionFileEntry.MinWinOdds = (sSplitArray[22].Trim() == "") ? 0 : Convert.ToDouble(ConvertDoubleString(sSplitArray[22], decimalSeparator, true));
                    theSelectionFileEntry.MaxWinOdds = (sSplitArray[23].Trim() == "") ? 0 : Convert.ToDouble(ConvertDoubleString(sSplitArray[23], decimalSeparator, true));
                    theSelectionFileEntry.MinPlaceOdds = (sSplitArray[24].Trim() == "") ? 0 : Convert.ToDouble(ConvertDoubleString(sSplitArray[24], decimalSeparator, true));
                    theSelectionFileEntry.MaxPlaceOdds = (sSplitArray[25].Trim() == "") ? 0 : Convert.ToDouble(ConvertDoubleString(sSplitArray[25], decimalSeparator, true));
                    theSelectionFileEntry.ConditionalSelection = sSplitArray[26].Trim();
                    theSelectionFileEntry.Sub = (sSplitArray[27].Trim() == "") ? 0 : Convert.ToInt32(sSplitArray[27]);
                }
                catch
                {
                    // Old format selections
                }

                // Liability and BSP liability are read in their own try block, so a line that has
                // them still loads even if an earlier optional field failed.
                try
                {
                    theSelectionFileEntry.Liability = (sSplitArray[28].Trim() == "") ? 0 : Convert.ToDouble(ConvertDoubleString(sSplitArray[28], decimalSeparator, false));
                    theSelectionFileEntry.BSPLiability = (sSplitArray[29].Trim() == "") ? 0 : Convert.ToDouble(ConvertDoubleString(sSplitArray[29], decimalSeparator, false));
                }
                catch
                {
                    //old format selections
                }

                // Field 30 is optional and gets its own try block, so a line without it still
                // loads.
                try
                {
                    theSelectionFileEntry.ExactOdds = (sSplitArray[30].Trim() == "") ? 0 : Convert.ToDouble(ConvertDoubleString(sSplitArray[30], decimalSeparator, false));
                }
                catch
                {
                    //old format selections
                }

                // Field 31 is the last optional field. A missing or bad value leaves UserFC at its
                // default.
                try
                {
                    theSelectionFileEntry.UserFC = (sSplitArray[31].Trim() == "") ? 0 : Convert.ToDouble(ConvertDoubleString(sSplitArray[31], decimalSeparator, false));
                }
                catch
                {
                    //old format selections
                }
            }
            else if (sSplitArray.Length >= 4)
            {
                // Short format, field 5 is an optional units: Date, Time, Course, Selection
                theSelectionFileEntry = new SelectionFileEntry();

                // In the short layout, date and time go through GetSelectionFileDateAndTime. The
                // stored strings are therefore in UTC, and they become the fallback placeholders
                // if parsing fails.
                GetSelectionFileDateAndTime(sSplitArray[0].Trim(), sSplitArray[1].Trim(), bUseUKTime, bAdjustTimes, out sDate, out sTime);

                theSelectionFileEntry.Date = sDate;
                theSelectionFileEntry.Time = sTime;
                theSelectionFileEntry.Course = NormaliseCourseName(RemoveBrackets(sSplitArray[2].Trim()));
                GetSelectionFileSelectionName(sSplitArray[3].Trim(), out sName, out sShortName);
                theSelectionFileEntry.Name = sName;
                theSelectionFileEntry.ShortName = sShortName;

                // Option Units field in short file format
                if (sSplitArray.Length >= 5)
                {
                    Console.WriteLine("Short format - Units field detected. Units set to {0}", sSplitArray[4].Trim());
                    // An unparsable units value becomes 1. When the field is absent, Units keeps
                    // the default of SelectionFileEntry.
                    theSelectionFileEntry.Units = GetDouble(ConvertDoubleString(sSplitArray[4].Trim(), decimalSeparator, false), 1);
                }

                theSelectionFileEntry.MustRun = bMustRun;
                // The entry is selected when at least one of the win and place markets is kept.
                theSelectionFileEntry.Selected = (excludeWin == false) || (excludePlace == false);

                
                // The market code follows the two exclusion flags: "x" when both markets are kept,
                // "P" when only win is excluded and "W" when only place is excluded. When both are
                // excluded, Market is not assigned and Selected is false.
                if ((excludeWin == false) && (excludePlace == false))
                {
                    theSelectionFileEntry.Market = "x";
                }
                if ((excludeWin == true) && (excludePlace == false))
                {
                    theSelectionFileEntry.Market = "P";
                }
                if (excludeWin == false)
                {
                    if (excludePlace == true)
                    {
                        theSelectionFileEntry.Market = "W";
                    }
                }
                
            }
            else if (sSplitArray.Length == 1)
            {
                // Short format, just the selection name on a single line
                theSelectionFileEntry = new SelectionFileEntry();

                // A bare-name line sets no date, time or course. It only carries the name, MustRun
                // and the same market choice as the short layout.
                GetSelectionFileSelectionName(sSplitArray[0].Trim(), out sName, out sShortName);

                theSelectionFileEntry.Name = sName;
                theSelectionFileEntry.ShortName = sShortName;
                theSelectionFileEntry.MustRun = bMustRun;
                theSelectionFileEntry.Selected = (excludeWin == false) || (excludePlace == false);


                if ((excludeWin == false) && (excludePlace == false))
                {
                    theSelectionFileEntry.Market = "x";
                }
                if ((excludeWin == true) && (excludePlace == false))
                {
                    theSelectionFileEntry.Market = "P";
                }
                if (excludeWin == false)
                {
                    if (excludePlace == true)
                    {
                        theSelectionFileEntry.Market = "W";
                    }
                }

            }

            return theSelectionFileEntry;
        }

        /// <summary>
        /// Parses a ratings line of at least five fields: date, time, course, name and rating.
        /// Shorter lines return null. The market is always "x".
        /// </summary>
        public static SelectionFileEntry ProcessRatingsFileLine(char theFieldSeparator, string decimalSeparator, bool bUseUKTime, bool bAdjustTimes, string inputLine)
        {
            SelectionFileEntry theSelectionFileEntry =  null;
            string sDate, sTime, sName, sShortName;

            inputLine = inputLine.Replace("\"", "");
            string[] sSplitArray = inputLine.Trim().Split(new char[] { theFieldSeparator });
            if (sSplitArray.Length >= 5)
            {
                // Short format, field 5 is then the rating: Date, Time, Course, Selection, Rating         
                theSelectionFileEntry = new SelectionFileEntry();

                GetSelectionFileDateAndTime(sSplitArray[0].Trim(), sSplitArray[1].Trim(), bUseUKTime, bAdjustTimes, out sDate, out sTime);

                theSelectionFileEntry.Date = sDate;
                theSelectionFileEntry.Time = sTime;
                theSelectionFileEntry.Course = NormaliseCourseName(RemoveBrackets(sSplitArray[2].Trim()));
                GetSelectionFileSelectionName(sSplitArray[3].Trim(), out sName, out sShortName);
                theSelectionFileEntry.Name = sName;
                theSelectionFileEntry.ShortName = sShortName;

                theSelectionFileEntry.Market = "x";

                // A rating that is missing or not an integer becomes 0. A runner is selected only
                // when its rating is above zero.
                theSelectionFileEntry.Rating = GetInt(sSplitArray[4].Trim(), 0);
                theSelectionFileEntry.Selected = theSelectionFileEntry.Rating > 0;
            }

            return theSelectionFileEntry;
        }

        /// <summary>
        /// Only a date with exactly two slashes is rewritten, read as day/month/year with a
        /// two-digit year prefixed by "20". Parts are not padded, so 1/2/YY becomes 20YY-2-1. Any
        /// other input is returned unchanged.
        /// </summary>
        private static string CorrectDateFormat(string dateStr)
        {
            string returnDateStr = dateStr;

            if (dateStr.Contains("/"))
            {
                string[] theSplit = dateStr.Split(new char[] { '/' });

                if (theSplit.Length == 3)       //assume dd/mm/yy(yy)
                {
                    if (theSplit[2].Length == 2)
                    {
                        theSplit[2] = "20" + theSplit[2];
                    }
                    returnDateStr = string.Format("{0}-{1}-{2}", theSplit[2], theSplit[1], theSplit[0]);
                }
            }

            return returnDateStr;
        }

        /// <summary>
        /// Pads each side of an H:M time to two digits, so "9:5" becomes "09:05". A value without
        /// exactly one colon, such as "14:30:00", is returned unchanged. The hours and minutes are
        /// not range-checked.
        /// </summary>
        private static string CorrectTimeFormat(string timeStr)
        {
            string[] theSplit = timeStr.Split(new char[] { ':' });

            if (theSplit.Length != 2)
            {
                return timeStr;
            }

            theSplit[0] = theSplit[0].Trim();
            if (theSplit[0].Length == 1)
            {
                theSplit[0] = "0" + theSplit[0];
            }

            theSplit[1] = theSplit[1].Trim();
            if (theSplit[1].Length == 1)
            {
                theSplit[1] = "0" + theSplit[1];
            }
            
            return string.Format("{0}:{1}", theSplit[0], theSplit[1]);
        }

        /// <summary>
        /// Reduces a course name to its upper-cased short form with hyphens removed, then maps the
        /// listed long forms to one shorter name. For example, "Bangor-on-Dee" becomes
        /// "BANGORONDEE" and then "Bangor". Names that are not in the list come back upper-cased,
        /// so callers that compare courses should apply GetShortName to the result.
        /// </summary>
        public static string NormaliseCourseName(string course)
        {
            string normCourseName = Utils.GetShortName(course.Trim()).Replace("-", "");

            // Case labels must be in the stripped upper-case form, because normCourseName has no
            // spaces, hyphens or apostrophes when it reaches the switch.
            switch (normCourseName)
            { 
                case "BANGORONDEE":
                    normCourseName = "Bangor";
                    break;
                case "CATTERICKBRIDGE":
                    normCourseName = "Catterick";
                    break;
                case "CHELMSFORD":
                    normCourseName = "Chelmsford City";
                    break;
                case "EPSOMDOWNS":
                    normCourseName = "Epsom";
                    break;
                case "FONTWELLPARK":
                    normCourseName = "Fontwell";
                    break;
                case "GREATYARMOUTH":
                    normCourseName = "Yarmouth";
                    break;
                case "HAMILTONPARK":
                    normCourseName = "Hamilton";
                    break;
                case "HAYDOCKPARK":
                    normCourseName = "Haydock";
                    break;
                case "KEMPTONPARK":
                    normCourseName = "Kempton";
                    break;
                case "LINGFIELDPARK":
                    normCourseName = "Lingfield";
                    break;
                case "NEWMARKETJULY":
                    normCourseName = "Newmarket";
                    break;
                case "NEWMARKETROWLEY":
                    normCourseName = "Newmarket";
                    break;
                case "ROYALASCOT":
                    normCourseName = "Ascot";
                    break;
                case "SANDOWNPARK":
                    normCourseName = "Sandown";
                    break;
                case "STRATFORDONAVON":
                    normCourseName = "Stratford";
                    break;
                case "STRATFORDUPONAVON":
                    normCourseName = "Stratford";
                    break;
                case "THECURRAGH":
                    normCourseName = "Curragh";
                    break;
            }

            return normCourseName;
        }

        /// <summary>
        /// Resets selection data for every runner of every race. A null or empty list does nothing.
        /// Races whose Runners list is null are skipped, and their Reserves and SelectedRunners are
        /// left as they are.
        /// </summary>
        public static void ClearAllRunnerData(List<MonitoredRaces> Races)
        {
            if ((Races == null) || (Races.Count == 0))
            {
                return;
            }

            for (int raceIndex = 0; raceIndex < Races.Count; raceIndex++)
            {
                if (Races[raceIndex].Runners != null)
                {
                    // The reserve and selected-runner lists are set to null and not emptied, so
                    // later code must handle null.
                    Races[raceIndex].Reserves = null;
                    Races[raceIndex].SelectedRunners = null;

                    for (int runnerIndex = 0; runnerIndex < Races[raceIndex].Runners.Count; runnerIndex++)
                    {
                        ClearSingleRunner(Races[raceIndex].Runners[runnerIndex]);
                    }
                }
            }
        }

        /// <summary>
        /// Returns one runner's selection-file fields to their empty state: false, zero or an empty
        /// string. Only the fields assigned here are reset. A null runner throws.
        /// </summary>
        public static void ClearSingleRunner(MonitoredRunners theRunner)
        {
            theRunner.Selected = false;
            theRunner.MustRun = false;
            theRunner.Reserve = 0;
            theRunner.Stake = 0;
            theRunner.Liability = 0;
            theRunner.BSPLiability = 0;
            theRunner.Units = 0;
            theRunner.MinRunners = 0;
            theRunner.MaxRunners = 0;
            theRunner.MinOdds = 0;
            theRunner.MaxOdds = 0;
            theRunner.Rating = 0;
            theRunner.Rank = string.Empty;
            theRunner.MinWinOdds = 0;
            theRunner.MaxWinOdds = 0;
            theRunner.MinPlaceOdds = 0;
            theRunner.MaxPlaceOdds = 0;
            theRunner.ConditionalSelection = string.Empty;
            theRunner.Sub = 0;
            theRunner.LiveOdds = false;
            theRunner.UseOdds = 0;
            theRunner.ReversePrices = false;
            theRunner.BSPOddsLimit = 0;
            theRunner.ExactOdds = 0;
            theRunner.Commentary = string.Empty;
            theRunner.SDIndicator = string.Empty;
            theRunner.CheckedOdds = 0;
            theRunner.BetPlacementOddsWin = 0;
            theRunner.BetPlacementOddsPlace = 0;
            // UnitsByRank goes back to 1 rather than 0, unlike the other numeric fields.
            theRunner.UnitsByRank = 1;
        }

        /// <summary>
        /// Produces UTC date (yyyy-MM-dd) and time (HH:mm) strings from a selection file's date and
        /// time. With bUseUKTime, the input is read as DD/MM/YY or DD/MM/YYYY in UK wall-clock
        /// time. Otherwise it is parsed with the current culture and treated as local time. For
        /// example, on a machine in the UK zone during summer time, 14:30 becomes 13:30. With
        /// bAdjustTimes it becomes 01:30 on the next day. Any parse failure gives the fallback
        /// placeholder strings.
        /// </summary>
        private static void GetSelectionFileDateAndTime(string sInputDate, string sInputTime, bool bUseUKTime, bool bAdjustTimes, out string sDate, out string sTime)
        {
            try
            {
                DateTime localTime;

                if (bUseUKTime == true)
                {
                    // Assume date is DD/MM/YY or DD/MM/YYYY
                    string[] sDateSplitArray = sInputDate.Split(new char[]{'/'});

                    if (sDateSplitArray.Length == 3)
                    {
                        string yyyymmdd;

                        if (sDateSplitArray[2].Trim().Length == 2)
                        {
                            // The date is rebuilt year first, so Convert.ToDateTime reads day and
                            // month correctly whatever the machine's culture.
                            yyyymmdd = string.Format("20{0}-{1}-{2} {3}", sDateSplitArray[2].Trim(), sDateSplitArray[1].Trim(), sDateSplitArray[0].Trim(), sInputTime); 
                        }
                        else
                        {
                            yyyymmdd = string.Format("{0}-{1}-{2} {3}", sDateSplitArray[2].Trim(), sDateSplitArray[1].Trim(), sDateSplitArray[0].Trim(), sInputTime);
                        }

                        // The parsed value is a UK wall-clock time, and it is moved to local time
                        // here so that ToUniversalTime below can treat it as local.
                        localTime = ConvertFromUKTimeToLocalTime(Convert.ToDateTime(yyyymmdd));
                    }
                    else
                    {
                        sDate = "1900-01-01";
                        sTime = "00:00";
                        localTime  = new DateTime(1900, 01, 01, 0, 0, 0);
                    }
                }
                else
                {
                    // Without the UK flag, the date and time are parsed with the current culture.
                    // The day/month order then depends on the machine's settings.
                    localTime = Convert.ToDateTime(string.Format("{0} {1}", sInputDate, sInputTime));
                }

                if (bAdjustTimes == true)
                {
                    // The 12 hours are added before the UTC conversion, so the date can move to
                    // the next day.
                    localTime = localTime.AddHours(12);
                }                

                // The value is read as local time when converted, so the result depends on the
                // machine's time zone.
                DateTime utcTime = localTime.ToUniversalTime();

                sDate = string.Format("{0:yyyy-MM-dd}", utcTime);
                sTime = string.Format("{0:HH:mm}", utcTime);
            }
            catch
            {
                // Any exception from parsing or conversion ends up here, so the method never
                // throws to its callers.
                sDate = "1900-01-01";
                sTime = "00:00";
            }
        }

        /// <summary>
        /// Cleans a raw selection name by removing apostrophes, a leading number prefix and
        /// bracketed text. For example, "1. Blue's Dream (IRE)" gives the name "Blues Dream" and
        /// the short name "BLUESDREAM".
        /// </summary>
        public static void GetSelectionFileSelectionName(string sSelection, out string sName, out string sShortName)
        {
            sName = sSelection.Replace("'", "");
            sName = Utils.StripNumber(sName);
            sName = Utils.RemoveBrackets(sName).Trim();
            sShortName = Utils.GetShortName(sName);
        }

        /// <summary>
        /// Reads version information from the configured update site, or a built-in default, and
        /// tries the mirror site once if that fails. The return value is the first attempt's error
        /// flag. When it is true, version holds the mirror attempt's result, which is null if that
        /// failed too, and site names the mirror.
        /// </summary>
        public static bool GetVersions(out MIVEFENVersionInfo version, out string site)
        {
            //return true if there was an error getting versions.
            site = ConfigurationManager.AppSettings["UpdateSite"] ?? "www.updates-primary.example";
            bool error = GetVersionsFromSite(site, out version);
            if (error)
            {
                site = ConfigurationManager.AppSettings["UpdateMirrorSite"] ?? "www.updates-mirror.example";
                GetVersionsFromSite(site, out version);
            }

            return error;
        }

        /// <summary>
        /// Downloads and deserializes the version JSON from one site and returns true on any
        /// failure. version is set to null first, so a failed request or parse leaves it null.
        /// </summary>
        private static bool GetVersionsFromSite(string site, out MIVEFENVersionInfo version)
        {
            bool error = false;
            version = null;

            // The configured URL template must contain a {0} placeholder for the site name.
            string url = string.Format(ConfigurationManager.AppSettings["UpdateVersionsURL"] ?? "https://{0}/downloads/silent/versions.json", site);
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "GET";
                // A 60-second timeout stops an unresponsive site from holding up the fallback to
                // the mirror indefinitely.
                request.Timeout = 60000;

                using (StreamReader responseReader = new StreamReader(request.GetResponse().GetResponseStream(), Encoding.UTF8))
                {
                    try
                    {
                        string fileContent = responseReader.ReadToEnd();
                        // Deserialization errors are caught by this inner catch and set the error
                        // flag. Network errors are caught by the outer one.
                        version = Newtonsoft.Json.JsonConvert.DeserializeObject<MIVEFENVersionInfo>(fileContent);
                    }
                    catch
                    {
                        error = true;
                    }
                    finally
                    {
                        responseReader.Close();
                    }
                }
            }
            catch
            {
                error = true;
            }

            return error;
        }
    }
}
