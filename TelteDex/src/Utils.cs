/*
 * Static helpers that parse numbers with fallbacks, map market-type strings to integer codes,
 * reduce names to uppercase letters, digits and underscores, and test strings and lists for
 * emptiness. The methods are independent, except that GetShortName calls IsBlank first.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections;

namespace TelteDex
{
	public class Utils
	{
		public static double GetDouble(string input, double defaultValue)
		{
			double result = defaultValue;
			// TryParse sets result to zero when parsing fails, so the early return is what
			// actually delivers defaultValue; parsing follows the current culture.
			if(!Double.TryParse(input, out result))
				return defaultValue;
			else
				return result;
		}

		public static int GetInt(string input, int defaultValue)
		{
			int result = defaultValue;
			if(!Int32.TryParse(input, out result))
				return defaultValue;
			else
				return result;
		}

		public static int GetMarketType(string input)
		{
			// Matching is case-insensitive through ToLower, so "Over_Under_25" gives 7; both
			// correct_score spellings give 4, and any non-empty unrecognised string keeps -1, just
			// as null or empty input does.
			int iType = -1;
			if(string.IsNullOrEmpty(input))
				return -1;
			else
			{
				if (input.ToLower() == "win")
					iType = 1;
				if (input.ToLower() == "place")
					iType = 2;
				if (input.ToLower() == "match_odds")
					iType = 3;
				if (input.ToLower() == "correct_score" || input.ToLower() == "correct_score_new")
					iType = 4;
				if (input.ToLower() == "over_under_05")
					iType = 5;
				if (input.ToLower() == "over_under_15")
					iType = 6;
				if (input.ToLower() == "over_under_25")
					iType = 7;
				if (input.ToLower() == "over_under_35")
					iType = 8;
				if (input.ToLower() == "over_under_45")
					iType = 9;
				if (input.ToLower() == "over_under_55")
					iType = 10;
				if (input.ToLower() == "over_under_65")
					iType = 11;
				if (input.ToLower() == "half_time")
					iType = 12;
				if (input.ToLower() == "first_half_goals_05")
					iType = 13;
				if (input.ToLower() == "first_half_goals_15")
					iType = 14;
				if (input.ToLower() == "half_time_score")
					iType = 15;
				if (input.ToLower() == "match_odds_unmanaged")
					iType = 16;
				if (input.ToLower() == "forecast")
					iType = 17;
				if (input.ToLower() == "odd_or_even")
					iType = 18;
				if (input.ToLower() == "both_teams_to_score")
					iType = 19;
				if (input.ToLower() == "draw_no_bet")
					iType = 20;
				if (input.ToLower() == "other_place")
					iType = 21;
				if (input.ToLower() == "first_half_goals_25")
					iType = 22;
				if (input.ToLower() == "each_way")
					iType = 23;
				if (input.ToLower() == "half_time_full_time")
					iType = 24;
				if (input.ToLower() == "sending_off")
					iType = 25;

				return iType;
			}
		}

		public static string GetShortName(string input)
		{
			// Null, empty or whitespace-only input comes back unchanged, so null stays null.
			if (IsBlank(input))
				return input;
			else
			{
				// \W removes everything except letters, digits and underscores before uppercasing,
				// so "St. Mary's FC" becomes "STMARYSFC" and "half_time" becomes "HALF_TIME".
				string sResult = Regex.Replace(input, @"[\W]", "").ToUpper();
				sResult = sResult.Replace("$", "");
				sResult = sResult.Replace("^", "");
				sResult = sResult.Replace("+", "");
				sResult = sResult.Replace("|", "");
				sResult = sResult.Replace("<", "");
				sResult = sResult.Replace(">", "");
				sResult = sResult.Replace("=", "");
				sResult = sResult.Replace("–", "");
				sResult = sResult.Replace(" ", "");

				return sResult;
			}
		}

		/// <summary>
		/// True only for a non-null list holding at least one element.
		/// </summary>
		public static bool HasData(IList input)
		{
			if (input == null) 
				return false;
			if (input.Count == 0) 
				return false;
			return true; 
		}

		public static bool IsBlank(string input)
		{
			// Whitespace-only strings count as blank, so "   " returns true.
			if (string.IsNullOrEmpty(input))
				return true;
			else
				if (input.Trim() == string.Empty)
				return true;
			else
				return false;
		}

		public static string RemoveSpaces(string input)
		{
			// Input must be non-null, because Replace is called on it directly.
			return input.Replace(" ", "");
		}

		public static string StripHTML(string htmlString)
		{
			// The lazy match removes each tag from "<" to the nearest ">", even across newlines,
			// so "<b>Hi</b>" becomes "Hi"; entities such as &amp; are left as they are.
			return Regex.Replace(htmlString, "<(.|\\n)*?>", string.Empty);
		}
	}
}
