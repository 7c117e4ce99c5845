/*
 * Loads the day's course, horse and race reference data for GlobalModule.loadDate. It prefers a
 * per-date cache file under the Info folder beside the executable and otherwise queries the
 * database over OLE DB, then rewrites the cache when rows came back. Results land in shared keyed
 * lists: the form's course list and GlobalModule's horse and race lists. The HorseDataLoaded and
 * RaceDataLoaded flags stop horse and race data from loading twice. Once horse data arrives, its
 * tissue prices, FC indexes and official ratings are copied onto today's runners and each betting
 * system is told to refresh; further methods rank one race's runners by weight (two styles) and by
 * DSLR.
 */
using System;
using System.Data.OleDb;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using BitFactory.Logging;
using DevExpress.XtraEditors;
using HtmlAgilityPack;
using Microsoft.Win32;
using MIVEFEN.Utils;

namespace SyveVo
{
	public partial class MainForm
	{
		/// <summary>
		/// Picks the source for course data: the dated cache file when it exists and forcedUpdate
		/// is false, otherwise the database (skipped when bypass is set), after which a non-empty
		/// list is written back to the cache. There is no loaded flag here, so every call loads
		/// again, and the cache path adds to the list without clearing it first. The slCourseData
		/// status item is shown whenever the list ends up null or empty.
		/// </summary>
		private void LoadCourseInfo(bool forcedUpdate)
		{
			bool courseInfoCSVExists;
			// A failing existence check is logged and displayed, then treated as a missing cache
			// file.
			try
			{
				// The file name embeds loadDate as yyyyMMdd, so each load date has its own cache
				// file.
				courseInfoCSVExists = System.IO.File.Exists(string.Format(@"{0}\Info\Courses_{1:yyyyMMdd}.csv", Application.StartupPath, GlobalModule.loadDate));
			}
			catch
			{
				Utils.LogError("Info directory missing");
				DisplayError("Info directory missing", 10);
				courseInfoCSVExists = false;
			}

			// Forcing an update skips the cache and goes to the database, which also rewrites the
			// cache afterwards.
			if (forcedUpdate)
				courseInfoCSVExists = false;

			if( courseInfoCSVExists )
			{
				LoadCourseInfoFromCSV();
			}
			else
			{
				if (!GlobalModule.bypass)
					LoadCourseInfoFromDB();

				// Only a non-empty list is stored, so an empty result never produces an empty
				// cache file.
				if (slistCourseInfo.Count > 0)
					StoreCourseInfoToCSV(GlobalModule.loadDate);
			}

			if (slistCourseInfo == null || slistCourseInfo.Count == 0)
				slCourseData.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
			else
				slCourseData.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
		}

		/// <summary>
		/// Reads the course cache line by line, splitting on '|' when GlobalModule.Separator is 1
		/// and on ',' otherwise. A line must have exactly 6 or 7 fields: name, sport, country,
		/// Flat, NH, AW and an optional meeting time type. Lines with any other field count are
		/// skipped without logging.
		/// </summary>
		private void LoadCourseInfoFromCSV()
		{
			string			line;
			string[]		words;
			CourseData		d;

			// The reader is opened outside the try, so a missing file throws to the caller;
			// LoadCourseInfo only reaches this after seeing the file exists.
			System.IO.StreamReader sr = new System.IO.StreamReader(string.Format(@"{0}\Info\Courses_{1:yyyyMMdd}.csv", Application.StartupPath, GlobalModule.loadDate));
			try
			{
				while ((line = sr.ReadLine()) != null)
				{
					if (GlobalModule.Separator == 1)
						words = line.Trim().Split('|');
					else
						words = line.Trim().Split(',');

					if (words.Length == 6)
					{
						d = new CourseData();
						d.CourseName = words[0].Trim();
						d.Sport = MIVEFEN.Utils.Utils.GetInt(words[1].Trim(), 0);
						d.Country = MIVEFEN.Utils.Utils.GetInt(words[2].Trim(), 0);
						d.Flat = words[3].Trim();
						d.NH = words[4].Trim();
						d.AW = words[5].Trim();
						// Six-field lines carry no meeting time type, so Main is assigned; on
						// seven-field lines Main is passed to GetInt as the fallback.
						d.MeetingTimeType = (int)Enums.RaceTime.Main;

						try
						{
							// The course name is the key; any exception from Add, such as one for
							// a repeated key, is ignored and that line is dropped.
							slistCourseInfo.Add(words[0].Trim(), d);
						}
						catch
						{ }
					}
					else if (words.Length == 7)
					{
						d = new CourseData();
						d.CourseName = words[0].Trim();
						d.Sport = MIVEFEN.Utils.Utils.GetInt(words[1].Trim(), 0);
						d.Country = MIVEFEN.Utils.Utils.GetInt(words[2].Trim(), 0);
						d.Flat = words[3].Trim();
						d.NH = words[4].Trim();
						d.AW = words[5].Trim();
						d.MeetingTimeType = MIVEFEN.Utils.Utils.GetInt(words[6].Trim(), (int)Enums.RaceTime.Main);

						try
						{
							slistCourseInfo.Add(words[0].Trim(), d);
						}
						catch
						{ }
					}
				}
			}

			finally
			{
				if (sr != null) sr.Dispose();
			}
		}

		/// <summary>
		/// Fills the course list from be_courses for loadDateString, ordered by course name. The
		/// connection string is the fixed provider part plus a user ID and password returned by
		/// Utils.Decrypt. Any failure from opening the connection to reading rows is caught and
		/// logged only when LogErrors is set, so the caller just sees whatever the list then holds.
		/// </summary>
		private void LoadCourseInfoFromDB()
		{
			if (!GlobalModule.bypass)
			{
				try
				{
					string		connectionString = @"Provider=SQLOLEDB;Data Source=203.0.113.10;Initial Catalog=BetEngine";

					connectionString = string.Format("{0};User ID={1}", connectionString, Utils.Decrypt(GlobalModule.secureTag1, GlobalModule.programPublisher));
					connectionString = string.Format("{0};Password={1}", connectionString, Utils.Decrypt(GlobalModule.secureTag2, GlobalModule.programPublisher));

					OleDbConnection connection = new OleDbConnection(connectionString);
					try
					{
						connection.Open();
						System.Data.DataSet ds = new System.Data.DataSet();
						// OLE DB binds '?' placeholders by position, so the name "@date" does not
						// link the value; parameters must be added in placeholder order.
						OleDbCommand cmd = new OleDbCommand("SELECT be_course, be_sport, be_country, be_flat, be_nh, be_aw, be_meeting_time_type FROM be_courses WHERE be_date=? ORDER BY be_course", connection);
						cmd.Parameters.AddWithValue("@date", GlobalModule.loadDateString);
						try
						{
							OleDbDataReader reader = cmd.ExecuteReader();
							// The list is cleared only after the query has run, so a failed open
							// or query leaves the previous course list in place.
							slistCourseInfo.Clear();
							while (reader.Read())
							{
								CourseData		d = new CourseData();
								string			eventId = reader.GetString(0);

								d.CourseName = eventId;
								d.Sport = reader.GetInt32(1);
								d.Country = reader.GetInt32(2);
								// NULL text columns become empty strings and a NULL meeting time
								// type becomes Main.
								d.Flat = reader.IsDBNull(3) ? string.Empty : reader.GetString(3);
								d.NH = reader.IsDBNull(4) ? string.Empty : reader.GetString(4);
								d.AW = reader.IsDBNull(5) ? string.Empty : reader.GetString(5);
								d.MeetingTimeType = reader.IsDBNull(6) ? (int)Enums.RaceTime.Main : reader.GetInt32(6);
								try
								{
									slistCourseInfo.Add(eventId, d);
								}
								catch
								{ }
							}
							reader.Close();
						}
						finally
						{
							if (cmd != null) cmd.Dispose();
						}
					}
					finally
					{
						// Close runs in the finally, so the connection is released when the query
						// throws, before the outer catch logs the error.
						connection.Close();
						if (connection != null) connection.Dispose();
					}
				}
				catch(Exception e)
				{
					if (GlobalModule.LogErrors)
						Utils.LogException("Unable to retrieve course information", e);
				}
			}
		}

		/// <summary>
		/// Forwards to each betting system's LoadFirstRace in array order; does nothing when no
		/// systems are set up.
		/// </summary>
		private static void LoadFirstRace()
		{
			if(GlobalModule.bettingSystems == null) return;
			for (int i = 0; i < GlobalModule.bettingSystems.Length; i++ )
			{
				GlobalModule.bettingSystems[i].LoadFirstRace();
			}
		}

		/// <summary>
		/// The horse list is cleared only when horse data is not yet flagged as loaded. If it is
		/// already loaded, the method returns and leaves the list as it is.
		/// </summary>
		private void LoadHorseInfo(bool forcedUpdate)
		{
			bool horseInfoCSVExists;
			try
			{
				horseInfoCSVExists = System.IO.File.Exists(string.Format(@"{0}\Info\Horses_{1:yyyyMMdd}.csv", Application.StartupPath, GlobalModule.loadDate));
				if(GlobalModule.LogErrors)
				{
					Utils.LogDebug(GlobalModule.DebugLog, string.Format("Horse data exists as CSV file is {0}", horseInfoCSVExists));
				}
				
			}
			catch
			{
				Utils.LogError("Info directory missing");
				DisplayError("Info directory missing", 5);
				horseInfoCSVExists = false;
			}

			// forcedUpdate only decides the source; once HorseDataLoaded is true nothing below
			// runs, so a forced reload also needs that flag cleared.
			if (forcedUpdate)
				horseInfoCSVExists = false;

			// The list is emptied before either source is tried, so if loading yields nothing the
			// list stays empty, the HD status item is shown and the flag stays false, letting a
			// later call try again.
			if (!GlobalModule.HorseDataLoaded)
			{
				GlobalModule.slistHorseData.Clear();
				if (GlobalModule.LogErrors)
					Utils.LogDebug(GlobalModule.DebugLog, "Horse data is not already loaded");

				if (horseInfoCSVExists)
				{
					LoadHorseInfoFromCSV();

					// Success means at least one horse was read; only then is the flag set, the
					// status flags refreshed with both loaded states, and prices and ratings
					// pushed to runners by UpdateFCOdds and then UpdateOR.
					if (GlobalModule.slistHorseData.Count > 0)
					{
						slHorseData.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
						GlobalModule.HorseDataLoaded = true;
						SetHorseFlagStatus(GlobalModule.HorseDataLoaded, GlobalModule.RaceDataLoaded);

						if (GlobalModule.LogErrors)
							Utils.LogDebug(GlobalModule.DebugLog, "Horse data successfully loaded from CSV file");

						UpdateFCOdds();
						UpdateOR();
					}
					else
					{
						slHorseData.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
						if (GlobalModule.LogErrors) Utils.LogDebug(GlobalModule.DebugLog, "HD flag displayed");
					}
				}
				else
				{
					if (!GlobalModule.bypass)
					{
						LoadHorseInfoFromDB();
					}
					else
					{
						if (GlobalModule.LogErrors)
							Utils.LogDebug(GlobalModule.DebugLog, "Bypass in operation - no horse data loaded from DB");
					}

					if (GlobalModule.slistHorseData.Count > 0)
					{
						// Database rows are cached to the dated file first, so a later start on
						// the same load date reads the cache instead of querying; the cache path
						// does not write the file back.
						StoreHorseInfoToCSV(GlobalModule.loadDate);

						slHorseData.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
						GlobalModule.HorseDataLoaded = true;
						SetHorseFlagStatus(GlobalModule.HorseDataLoaded, GlobalModule.RaceDataLoaded);

						if (GlobalModule.LogErrors)
							Utils.LogDebug(GlobalModule.DebugLog, "Horse data successfully loaded from database");

						UpdateFCOdds();
						UpdateOR();
					}
					else
					{
						slHorseData.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
						if (GlobalModule.LogErrors) Utils.LogDebug(GlobalModule.DebugLog, "HD flag displayed");
					}
				}

			}
		}

		/// <summary>
		/// Works like LoadHorseInfo for race data, gated by RaceDataLoaded. The list is cleared
		/// here only on the cache path, the database path writes both the race cache and the race
		/// descriptors file, and nothing is pushed to runners after loading.
		/// </summary>
		private void LoadRaceInfo(bool forcedUpdate)
		{
			bool raceInfoCSVExists;
			try
			{
				raceInfoCSVExists = System.IO.File.Exists(string.Format(@"{0}\Info\Races_{1:yyyyMMdd}.csv", Application.StartupPath, GlobalModule.loadDate));
			}
			catch
			{
				Utils.LogError("Info directory missing");
				DisplayError("Info directory missing", 5);
				raceInfoCSVExists = false;
			}

			if (forcedUpdate)
				raceInfoCSVExists = false;

			if (!GlobalModule.RaceDataLoaded)
			{
				if (raceInfoCSVExists)
				{
					GlobalModule.slistRaceData.Clear();

					LoadRaceInfoFromCSV();

					if (GlobalModule.slistRaceData.Count > 0)
					{
						slRaceData.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
						GlobalModule.RaceDataLoaded = true;
						SetHorseFlagStatus(GlobalModule.HorseDataLoaded, GlobalModule.RaceDataLoaded);

						if (GlobalModule.LogErrors)
							Utils.LogDebug(GlobalModule.DebugLog, "Race data successfully loaded from CSV file");
					}
					else
						slRaceData.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
				}
				else
				{
					// With bypass set or a failed query, any entries already in the list remain
					// and, if there are some, are stored to the cache and counted as loaded.
					if (!GlobalModule.bypass)
						LoadRaceInfoFromDB();

					if (GlobalModule.slistRaceData.Count > 0)
					{
						StoreRaceInfoToCSV(GlobalModule.loadDate);
						StoreRaceDescriptorsToCSV(GlobalModule.loadDate);

						slRaceData.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
						GlobalModule.RaceDataLoaded = true;
						SetHorseFlagStatus(GlobalModule.HorseDataLoaded, GlobalModule.RaceDataLoaded);

						if (GlobalModule.LogErrors)
							Utils.LogDebug(GlobalModule.DebugLog, "Race data successfully loaded from database");
					}
					else
						slRaceData.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
				}

			}
		}

		/// <summary>
		/// Matches each runner of today's races to a horse by ShortName, the key of slistHorseData.
		/// It copies the SL and RP tissue prices and FC indexes and the ATR tissue price into both
		/// the Orig fields and the working fields, so working values start equal to the originals.
		/// Runners with no matching horse keep their values and races with null Runners are
		/// skipped. Betting systems are only told to update when the race list is not null.
		/// </summary>
		private void UpdateFCOdds()
		{
			if (GlobalModule.TodaysBetfairRaces == null)
				return;

			for (int i = 0; i < GlobalModule.TodaysBetfairRaces.Count; i++)
			{
				if (GlobalModule.TodaysBetfairRaces[i].Runners != null)
				{
					for (int j = 0; j < GlobalModule.TodaysBetfairRaces[i].Runners.Length; j++)
					{
						int index = GlobalModule.slistHorseData.IndexOfKey(GlobalModule.TodaysBetfairRaces[i].Runners[j].ShortName);
						if (index >= 0)
						{
							GlobalModule.TodaysBetfairRaces[i].Runners[j].OrigSLTissue = ((HorseData)GlobalModule.slistHorseData.GetByIndex(index)).SLTissuePrice;
							GlobalModule.TodaysBetfairRaces[i].Runners[j].OrigSLFCIndex = ((HorseData)GlobalModule.slistHorseData.GetByIndex(index)).SLFCIndex;
							GlobalModule.TodaysBetfairRaces[i].Runners[j].SLTissue = ((HorseData)GlobalModule.slistHorseData.GetByIndex(index)).SLTissuePrice;
							GlobalModule.TodaysBetfairRaces[i].Runners[j].SLFCIndex = ((HorseData)GlobalModule.slistHorseData.GetByIndex(index)).SLFCIndex;
							GlobalModule.TodaysBetfairRaces[i].Runners[j].OrigRPTissue = ((HorseData)GlobalModule.slistHorseData.GetByIndex(index)).RPTissuePrice;
							GlobalModule.TodaysBetfairRaces[i].Runners[j].OrigRPFCIndex = ((HorseData)GlobalModule.slistHorseData.GetByIndex(index)).RPFCIndex;
							GlobalModule.TodaysBetfairRaces[i].Runners[j].RPTissue = ((HorseData)GlobalModule.slistHorseData.GetByIndex(index)).RPTissuePrice;
							GlobalModule.TodaysBetfairRaces[i].Runners[j].RPFCIndex = ((HorseData)GlobalModule.slistHorseData.GetByIndex(index)).RPFCIndex;

							GlobalModule.TodaysBetfairRaces[i].Runners[j].OrigATRTissue = ((HorseData)GlobalModule.slistHorseData.GetByIndex(index)).ATRTissuePrice;
							GlobalModule.TodaysBetfairRaces[i].Runners[j].ATRTissue = ((HorseData)GlobalModule.slistHorseData.GetByIndex(index)).ATRTissuePrice;
						}
					}
				}
			}

			if (GlobalModule.bettingSystems == null)
				return;

			for (int i = 0; i < GlobalModule.bettingSystems.Length; i++)
				GlobalModule.bettingSystems[i].UpdateFCOdds();
		}

		/// <summary>
		/// Net effect for a matched runner: a non-zero ORRating from the horse data replaces
		/// OfficialRating whatever it held, and a zero ORRating leaves it unchanged. Example:
		/// runner 0 with horse 85 becomes 85; runner 90 with horse 0 stays 90. Betting systems then
		/// update as in UpdateFCOdds.
		/// </summary>
		private void UpdateOR()
		{
			if (GlobalModule.TodaysBetfairRaces == null)
				return;

			for (int i = 0; i < GlobalModule.TodaysBetfairRaces.Count; i++)
			{
				if (GlobalModule.TodaysBetfairRaces[i].Runners != null)
				{
					for (int j = 0; j < GlobalModule.TodaysBetfairRaces[i].Runners.Length; j++)
					{
						int index = GlobalModule.slistHorseData.IndexOfKey(GlobalModule.TodaysBetfairRaces[i].Runners[j].ShortName);
						if (index >= 0)
						{
							if (GlobalModule.TodaysBetfairRaces[i].Runners[j].OfficialRating == 0)
							{
								if (((HorseData)GlobalModule.slistHorseData.GetByIndex(index)).ORRating != 0)
									GlobalModule.TodaysBetfairRaces[i].Runners[j].OfficialRating = ((HorseData)GlobalModule.slistHorseData.GetByIndex(index)).ORRating;
							}
							else
								if (((HorseData)GlobalModule.slistHorseData.GetByIndex(index)).ORRating != 0)
									GlobalModule.TodaysBetfairRaces[i].Runners[j].OfficialRating = ((HorseData)GlobalModule.slistHorseData.GetByIndex(index)).ORRating;
						}
					}
				}
			}

			if (GlobalModule.bettingSystems == null)
				return;

			for (int i = 0; i < GlobalModule.bettingSystems.Length; i++)
				GlobalModule.bettingSystems[i].UpdateOR();
		}

		/// <summary>
		/// Static reader for the horse cache; it beeps and returns without touching the list when
		/// the file is missing. Field order is short name, old gender, course winner, distance
		/// winner, CD winner, beaten fav, gender and SL tissue, then optional lifetime runs, RP
		/// tissue, ATR tissue, RP FC index, SL FC index and OR.
		/// </summary>
		private static void LoadHorseInfoFromCSV()
		{
			string line, sShortName;
			string[] words;
			HorseData h;
			string sPath = string.Format(@"{0}\Info\Horses_{1:yyyyMMdd}.csv", Application.StartupPath, GlobalModule.loadDate);

			if (!System.IO.File.Exists(sPath))
			{
				System.Console.Beep();
				return;
			}

			System.IO.StreamReader sr = new System.IO.StreamReader(sPath);

			try
			{
				while ((line = sr.ReadLine()) != null)
				{
					if (GlobalModule.Separator == 1)
						words = line.Trim().Split('|');
					else
						words = line.Trim().Split(',');

					// At least 8 fields are required and fields past the end keep HorseData's own
					// values. Example: a 10-field line sets everything up to RP tissue, leaving
					// ATR tissue, both FC indexes and OR unset. Shorter lines are only logged, and
					// only when LogErrors is set.
					if (words.Length > 7)
					{
						h = new HorseData();
						sShortName = words[0].Trim();
						h.ShortName = sShortName;

						h.OldGender = words[1].Trim();
						h.CourseWinner = words[2].Trim();
						h.DistanceWinner = words[3].Trim();
						h.CDWinner = words[4].Trim();
						h.BeatenFav = words[5].Trim();

						try
						{
							h.Gender = words[6].Trim();
						}
						catch
						{
							h.Gender = string.Empty;
						}

						// GetHorseFlagsValue takes h by reference and runs once the gender and
						// winner text fields are filled.
						h.FlagValue = GetHorseFlagsValue(ref h);
						
						h.SLTissuePrice = GetTissuePrice(words[7].Trim());
						
						if( words.Length > 8 )
							h.LifetimeRuns = Utils.CheckInt(words[8].Trim(), -1);

						if (words.Length > 9)
							h.RPTissuePrice = GetTissuePrice(words[9].Trim());

						if (words.Length > 10)
							h.ATRTissuePrice = GetTissuePrice(words[10].Trim());

						// 99 is passed for the FC indexes and 0 for OR, the same values the
						// database loader uses for NULL.
						if (words.Length > 11)
							h.RPFCIndex = Utils.CheckInt(words[11].Trim(), 99);

						if (words.Length > 12)
							h.SLFCIndex = Utils.CheckInt(words[12].Trim(), 99);

						if (words.Length > 13)
							h.ORRating = Utils.CheckInt(words[13].Trim(), 0);

						// A repeated short name replaces the earlier entry, so the last line for a
						// horse wins.
						if (GlobalModule.slistHorseData.ContainsKey(sShortName))
						{
							int nIndex = GlobalModule.slistHorseData.IndexOfKey(sShortName);
							GlobalModule.slistHorseData.SetByIndex(nIndex, h);
						}
						else
							GlobalModule.slistHorseData.Add(sShortName, h);
					}
					else
					{
						if( GlobalModule.LogErrors)
							Utils.LogDebug(GlobalModule.DebugLog, string.Format("Invalid format in horse data file: [{0}]", line));
					}
				}
			}

			finally
			{
				if (sr != null) sr.Dispose();
			}
		}

		/// <summary>
		/// Static database loader for horses, with the same credential handling and error logging
		/// as the course loader; here the finally that closes the connection also covers a failed
		/// Open. Columns map in cache field order except lifetime runs, which is not queried. NULLs
		/// become empty strings, 0.0 prices, 99 FC indexes and 0 OR.
		/// </summary>
		private static void LoadHorseInfoFromDB()
		{
			if (!GlobalModule.bypass)
			{
				string			sShortName;
				string			connectionString = @"Provider=SQLOLEDB;Data Source=203.0.113.10;Initial Catalog=BetEngine";

				connectionString = string.Format("{0};User ID={1}", connectionString, Utils.Decrypt(GlobalModule.secureTag1, GlobalModule.programPublisher));
				connectionString = string.Format("{0};Password={1}", connectionString, Utils.Decrypt(GlobalModule.secureTag2, GlobalModule.programPublisher));

				OleDbConnection connection = new OleDbConnection(connectionString);
				try
				{
					connection.Open();

					System.Data.DataSet ds = new System.Data.DataSet();
					OleDbCommand cmd = new OleDbCommand("SELECT be_short_name, be_sex, be_course_winner, be_distance_winner, be_cd_winner, be_beaten_fav, be_sex_mf, be_sl_tissue, be_rp_odds, be_atr_tissue, be_rp_fcindex, be_sl_fcindex, be_or FROM be_horses_full WHERE be_date=? ORDER BY be_short_name", connection);
					cmd.Parameters.AddWithValue("@date", GlobalModule.loadDateString);
					try
					{
						OleDbDataReader reader = cmd.ExecuteReader();
						// Cleared only after the query runs, so a failure keeps the old horses;
						// LoadHorseInfo has already emptied the list anyway.
						GlobalModule.slistHorseData.Clear();
						while (reader.Read())
						{
							HorseData h = new HorseData();
							sShortName = reader.GetString(0);

							h.ShortName = sShortName;
							h.OldGender = reader.IsDBNull(1) ? string.Empty : reader.GetString(1);
							h.CourseWinner = reader.IsDBNull(2) ? string.Empty : reader.GetString(2);
							h.DistanceWinner = reader.IsDBNull(3) ? string.Empty : reader.GetString(3);
							h.CDWinner = reader.IsDBNull(4) ? string.Empty : reader.GetString(4);
							h.BeatenFav = reader.IsDBNull(5) ? string.Empty : reader.GetString(5);
							h.Gender = reader.IsDBNull(6) ? string.Empty : reader.GetString(6);
							h.SLTissuePrice = reader.IsDBNull(7) ? 0.0d : reader.GetDouble(7);
							h.RPTissuePrice = reader.IsDBNull(8) ? 0.0d : reader.GetDouble(8);
							h.ATRTissuePrice = reader.IsDBNull(9) ? 0.0d : reader.GetDouble(9);
							h.RPFCIndex = reader.IsDBNull(10) ? 99 : reader.GetInt32(10);
							h.SLFCIndex = reader.IsDBNull(11) ? 99 : reader.GetInt32(11);
							h.ORRating = reader.IsDBNull(12) ? 0 : reader.GetInt32(12);
							h.FlagValue = GetHorseFlagsValue(ref h);

							// Rows are ordered by short name, so repeats arrive together and the
							// last one replaces the others.
							if (GlobalModule.slistHorseData.ContainsKey(sShortName))
							{
								int nIndex = GlobalModule.slistHorseData.IndexOfKey(sShortName);
								GlobalModule.slistHorseData.SetByIndex(nIndex, h);
							}
							else
								GlobalModule.slistHorseData.Add(sShortName, h);
						}
						reader.Close();
					}
					finally
					{
						if (cmd != null) cmd.Dispose();
					}

				}
				catch(Exception e)
				{
					if (GlobalModule.LogErrors)
						Utils.LogException("Failed to download horse data from data source", e);
				}
				finally
				{
					connection.Close();
					if (connection != null) connection.Dispose();
				}
			}
		}

		/// <summary>
		/// Static reader for the race cache, beeping and returning when the file is missing. A line
		/// needs at least ID and class; course type, handicap, declared, going and meeting time
		/// type are optional, with -1 passed as the fallback for the three integers and Main for
		/// meeting time type. Course is not part of the cache, so it keeps RaceData's own value.
		/// </summary>
		private static void LoadRaceInfoFromCSV()
		{
			string			line;
			string[]		words;
			RaceData		d;
			string			sPath = string.Format(@"{0}\Info\Races_{1:yyyyMMdd}.csv", Application.StartupPath, GlobalModule.loadDate);

			if (!System.IO.File.Exists(sPath))
			{
				System.Console.Beep();
				return;
			}

			System.IO.StreamReader sr = new System.IO.StreamReader(sPath);

			try
			{
				while ((line = sr.ReadLine()) != null)
				{
					if (GlobalModule.Separator == 1)
						words = line.Trim().Split('|');
					else
						words = line.Trim().Split(',');

					if (words.Length > 1)
					{
						d = new RaceData();
						d.ID = words[0].Trim();
						d.Class = Utils.CheckInt(words[1].Trim(), 0);

						if (words.Length > 2)
							d.CourseType = Utils.CheckInt(words[2].Trim(), -1);

						if (words.Length > 3)
							d.Handicap = Utils.CheckInt(words[3].Trim(), -1);

						if (words.Length > 4)
							d.Declared = Utils.CheckInt(words[4].Trim(), -1);

						if (words.Length > 5)
							d.Going = words[5].Trim();

						if (words.Length > 6)
							d.MeetingTimeType = Utils.CheckInt(words[6].Trim(), (int)Enums.RaceTime.Main);

						// A repeated race ID replaces the earlier entry, so the last line wins.
						if (GlobalModule.slistRaceData.Contains(d.ID))
						{
							int nIndex = GlobalModule.slistRaceData.IndexOfKey(d.ID);
							GlobalModule.slistRaceData.SetByIndex(nIndex, d);
						}
						else
							GlobalModule.slistRaceData.Add(d.ID, d);
					}
					else
					{
						if( GlobalModule.LogErrors)
							Utils.LogDebug(GlobalModule.DebugLog, string.Format("Invalid format in race data file: [{0}]", line));
					}
				}
			}
			finally
			{
				if (sr != null) sr.Dispose();
			}
		}

		/// <summary>
		/// Static database loader for races keyed by be_race_sid, with the same credential handling
		/// and logging as the other loaders. NULL class, handicap and declarations become 0, NULL
		/// going becomes empty and NULL meeting time type becomes Main.
		/// </summary>
		private static void LoadRaceInfoFromDB()
		{
			if (!GlobalModule.bypass)
			{
				RaceData	r;
				string		connectionString = @"Provider=SQLOLEDB;Data Source=203.0.113.10;Initial Catalog=BetEngine";

				connectionString = string.Format("{0};User ID={1}", connectionString, Utils.Decrypt(GlobalModule.secureTag1, GlobalModule.programPublisher));
				connectionString = string.Format("{0};Password={1}", connectionString, Utils.Decrypt(GlobalModule.secureTag2, GlobalModule.programPublisher));

				OleDbConnection connection = new OleDbConnection(connectionString);

				try
				{
					connection.Open();

					System.Data.DataSet ds = new System.Data.DataSet();
					OleDbCommand cmd = new OleDbCommand("SELECT be_race_sid, be_course, be_class, be_course_type, be_handicap, be_declarations, be_going, be_meeting_time_type FROM be_races WHERE be_meeting_date=? ORDER BY be_race_sid", connection);
					cmd.Parameters.AddWithValue("@date", GlobalModule.loadDateString);

					try
					{
						OleDbDataReader reader = cmd.ExecuteReader();
						GlobalModule.slistRaceData.Clear();
						while (reader.Read())
						{
							r = new RaceData();
							r.ID = reader.GetString(0);
							r.Course = reader.GetString(1);
							r.Class = reader.IsDBNull(2) ? 0 : reader.GetInt32(2);
							r.CourseType = reader.IsDBNull(3) ? -1 : reader.GetInt32(3);
							r.Handicap = reader.IsDBNull(4) ? 0 : reader.GetInt32(4);
							r.Declared = reader.IsDBNull(5) ? 0 : reader.GetInt32(5);
							r.Going = reader.IsDBNull(6) ? string.Empty : reader.GetString(6);
							r.MeetingTimeType = reader.IsDBNull(7) ? (int)Enums.RaceTime.Main : reader.GetInt32(7);

							// A NULL course type is filled from another race at the same course.
							// Only rows already read in this query are in the list, so a race
							// inherits only from one read before it; if none has a type, it stays
							// -1.
							if (r.CourseType == -1)
								r.CourseType = GetMeetingType(reader.GetString(1));

							if (GlobalModule.slistRaceData.ContainsKey(r.ID))
							{
								int nIndex = GlobalModule.slistRaceData.IndexOfKey(r.ID);
								GlobalModule.slistRaceData.SetByIndex(nIndex, r);
							}
							else
								GlobalModule.slistRaceData.Add(r.ID, r);

						}
						reader.Close();
					}
					finally
					{
						if (cmd != null) cmd.Dispose();
					}
				}
				catch(Exception e)
				{
					if (GlobalModule.LogErrors)
						Utils.LogException("Failed to download race data from data source", e);
				}
				finally
				{
					connection.Close();
					if( connection != null ) connection.Dispose();
				}
			}
		}

		/// <summary>
		/// Linear scan of slistRaceData in key order, returning the CourseType of the first race at
		/// the given course whose type is not -1, or -1 if there is none. Example: races A (course
		/// X, type 2) then B (course X, NULL) gives B type 2; in the reverse order B keeps -1.
		/// </summary>
		private static int GetMeetingType(string course)
		{
			int nCourseType = -1;
			int n = 0;
			while(nCourseType == -1 && n < GlobalModule.slistRaceData.Count)
			{
				if (((RaceData)(GlobalModule.slistRaceData.GetByIndex(n))).Course == course)
					nCourseType = ((RaceData)(GlobalModule.slistRaceData.GetByIndex(n))).CourseType;
				n++;
			}
			return nCourseType;
		}

		/// <summary>
		/// Text that ConvertStringToDouble cannot turn into a number yields 0, either through its
		/// 0.0 fallback argument or through the catch.
		/// </summary>
		private static double GetTissuePrice(string sTissue)
		{
			double nTissue = 0;
			try
			{
				nTissue = Utils.ConvertStringToDouble(sTissue, 0.0D);
			}
			catch
			{
				nTissue = 0;
			}

			return nTissue;
		}

		/// <summary>
		/// Dense weight ranking, heaviest first: weights 140, 133, 133, 126 give ranks 1, 2, 2, 3.
		/// nRace must be a valid index into today's races.
		/// </summary>
		private void RankHorseWeights(int nRace)
		{
			if (GlobalModule.TodaysBetfairRaces == null || GlobalModule.TodaysBetfairRaces[nRace].Runners == null || GlobalModule.TodaysBetfairRaces[nRace].Runners.Length == 0)
				return;

			int[] weights = new int[GlobalModule.TodaysBetfairRaces[nRace].Runners.Length];
			long[] ids = new long[GlobalModule.TodaysBetfairRaces[nRace].Runners.Length];
			int n;
			for (n = 0; n < GlobalModule.TodaysBetfairRaces[nRace].Runners.Length; n++)
			{
				weights[n] = GlobalModule.TodaysBetfairRaces[nRace].Runners[n].Weight;
				ids[n] = GlobalModule.TodaysBetfairRaces[nRace].Runners[n].SelectionID;
			}
			// Sorting the weights carries the selection IDs along, and reversing both gives
			// descending weight; the order among tied runners does not matter since they share a
			// rank.
			Array.Sort(weights, ids);
			Array.Reverse(weights);
			Array.Reverse(ids);

			int nCurRank = 0;
			// 10000 is the starting comparison value; as long as the heaviest weight differs from
			// it, the first runner opens rank 1.
			int nCurWeight = 10000;
			for( n=0; n< weights.Length; n++)
			{
				// Ranks are written back by selection ID; a runner that cannot be found is skipped
				// and does not advance the rank.
				int nIndex = GetIndexFromRunnerList(ids[n], GlobalModule.TodaysBetfairRaces[nRace].Runners);
				if (nIndex >= 0)
				{
					if (weights[n] == nCurWeight)
						GlobalModule.TodaysBetfairRaces[nRace].Runners[nIndex].WeightRank = nCurRank;
					else
					{
						nCurRank++;
						GlobalModule.TodaysBetfairRaces[nRace].Runners[nIndex].WeightRank = nCurRank;
						nCurWeight = weights[n];
					}
				}
			}
		}

		/// <summary>
		/// Competition-style weight ranking, heaviest first, where ties leave a gap. nRankHelper
		/// counts the runners sharing the current rank and is added when a new weight starts. Trace
		/// for 140, 133, 133, 126: rank 1, rank 2, a tie keeping 2 and raising the helper to 2,
		/// then 2 + 2 = 4.
		/// </summary>
		private void RankHorseWeightsWithGaps(int nRace)
		{
			int nRankHelper = 1;
			if (GlobalModule.TodaysBetfairRaces == null || GlobalModule.TodaysBetfairRaces[nRace].Runners == null || GlobalModule.TodaysBetfairRaces[nRace].Runners.Length == 0)
				return;

			int[] weights = new int[GlobalModule.TodaysBetfairRaces[nRace].Runners.Length];
			long[] ids = new long[GlobalModule.TodaysBetfairRaces[nRace].Runners.Length];
			int n;
			for (n = 0; n < GlobalModule.TodaysBetfairRaces[nRace].Runners.Length; n++)
			{
				weights[n] = GlobalModule.TodaysBetfairRaces[nRace].Runners[n].Weight;
				ids[n] = GlobalModule.TodaysBetfairRaces[nRace].Runners[n].SelectionID;
			}
			Array.Sort(weights, ids);
			Array.Reverse(weights);
			Array.Reverse(ids);

			int nCurRank = 0;
			int nCurWeight = 10000;
			for (n = 0; n < weights.Length; n++)
			{
				int nIndex = GetIndexFromRunnerList(ids[n], GlobalModule.TodaysBetfairRaces[nRace].Runners);
				if (nIndex >= 0)
				{
					if (weights[n] == nCurWeight)
					{
						GlobalModule.TodaysBetfairRaces[nRace].Runners[nIndex].WeightRankWithGaps = nCurRank;
						nRankHelper++;
					}
					else
					{
						nCurRank += nRankHelper;
						nRankHelper = 1;
						GlobalModule.TodaysBetfairRaces[nRace].Runners[nIndex].WeightRankWithGaps = nCurRank;
						nCurWeight = weights[n];
					}
				}
			}
		}

		/// <summary>
		/// Dense ranking by DSLR in ascending order with no reverse, so the smallest DSLR gets rank
		/// 1; ties share a rank as in RankHorseWeights.
		/// </summary>
		private void RankHorseDSLR(int nRace)
		{
			if (GlobalModule.TodaysBetfairRaces == null || GlobalModule.TodaysBetfairRaces[nRace].Runners == null || GlobalModule.TodaysBetfairRaces[nRace].Runners.Length == 0)
				return;

			int[] dslrs = new int[GlobalModule.TodaysBetfairRaces[nRace].Runners.Length];
			long[] ids = new long[GlobalModule.TodaysBetfairRaces[nRace].Runners.Length];
			int n;
			for (n = 0; n < GlobalModule.TodaysBetfairRaces[nRace].Runners.Length; n++)
			{
				dslrs[n] = GlobalModule.TodaysBetfairRaces[nRace].Runners[n].DSLR;
				ids[n] = GlobalModule.TodaysBetfairRaces[nRace].Runners[n].SelectionID;
			}
			// The selection IDs move with the DSLR values, so each rank still reaches the right
			// runner through GetIndexFromRunnerList.
			Array.Sort(dslrs, ids);

			int nCurRank = 0;
			// The running value starts empty, so the first runner always opens rank 1, also
			// with a DSLR of 0. Example: DSLR 0, 5, 5, 12 gives ranks 1, 2, 2, 3.
			int? nCurDSLR = null;
			for (n = 0; n < dslrs.Length; n++)
			{
				int nIndex = GetIndexFromRunnerList(ids[n], GlobalModule.TodaysBetfairRaces[nRace].Runners);
				if (nIndex >= 0)
				{
					if (dslrs[n] == nCurDSLR)
						GlobalModule.TodaysBetfairRaces[nRace].Runners[nIndex].DSLRRank = nCurRank;
					else
					{
						nCurRank++;
						GlobalModule.TodaysBetfairRaces[nRace].Runners[nIndex].DSLRRank = nCurRank;
						nCurDSLR = dslrs[n];
					}
				}
			}
		}

	}
}
