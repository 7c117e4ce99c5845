/*
 * Builds and maintains the race list behind the races grid. CreateRaceArray counts the sorted-list
 * entries that pass IsValidRace and resets Races, then CreateRaces turns every passing entry of
 * GlobalModule.TodaysBetfairRaces into a MonitoredRaces row and links associated markets by
 * position. Later updates, such as start-time changes, BSP flags and live status, look rows up by
 * race number and write into the same Races list the grid is bound to. Checkbox handlers compare
 * bit masks built from the UI with the saved Criteria to enable the reload button, and a custom
 * inclusion string marks rows Included by 1-based position. The odds helpers move prices by a
 * percentage or by steps along GlobalModule.Ticks, in directions set by bet type and a reverse
 * flag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;

using BitFactory.Logging;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;

using MIVEFEN.Data;
using PelmeLin;

namespace SyveVo
{
	using static Utils;
	using static GlobalModule;

	public partial class BettingSystem : XtraUserControl
	{
		#region Control Handlers

		/// <summary>
		/// Builds a bit mask from the horse country boxes, one bit per box, and enables reload only
		/// when it differs from the saved Criteria.Horses.Country. For example, UK and USA checked
		/// give 1 + 4 = 5, so reload is enabled unless the saved value is 5. Events raised before
		/// InitialiseComplete are ignored.
		/// </summary>
		private void CountryCheck(object sender, EventArgs e)
		{
			if (InitialiseComplete)
			{
				int num = 0;
				if (chkHorseUK.Checked)
				{
					num += 1;
				}

				if (chkHorseIRE.Checked)
				{
					num += 2;
				}

				if (chkHorseUSA.Checked)
				{
					num += 4;
				}

				if (chkHorseRSA.Checked)
				{
					num += 8;
				}

				if (chkHorseAUS.Checked)
				{
					num += 16;
				}

				if (chkHorseNZ.Checked)
				{
					num += 32;
				}

				if (chkHorseUAE.Checked)
				{
					num += 64;
				}

				if (num != Criteria.Horses.Country)
				{
					btnReloadRaces.Enabled = true;
				}
				else
				{
					btnReloadRaces.Enabled = false;
				}
			}
		}

		/// <summary>
		/// Does the same mask comparison for horse course types against Criteria.Horses.CourseType:
		/// Flat is 1, NH is 2 and AW is 4, so all three checked give 7.
		/// </summary>
		private void CourseTypeCheck(object sender, EventArgs e)
		{
			if (InitialiseComplete)
			{
				int num = 0;
				if (chkHorseFlat.Checked)
				{
					num += 1;
				}

				if (chkHorseNH.Checked)
				{
					num += 2;
				}

				if (chkHorseAW.Checked)
				{
					num += 4;
				}

				if (num != Criteria.Horses.CourseType)
				{
					btnReloadRaces.Enabled = true;
				}
				else
				{
					btnReloadRaces.Enabled = false;
				}
			}
		}

		#endregion

		#region Formatting

		/// <summary>
		/// Takes the nRace-th value of the sorted list as an index into TodaysBetfairRaces and
		/// appends a row to Races only if that race passes IsValidRace. The list's keys are not
		/// read, and its order sets the order of Races. A null list adds nothing.
		/// </summary>
		public void CreateRace(int nRace, SortedList slistRaces)
		{
			if (slistRaces != null)
			{
				int num = (int)slistRaces.GetByIndex(nRace);
				int sport = GlobalModule.TodaysBetfairRaces[num].Sport;
				int country = GlobalModule.TodaysBetfairRaces[num].Country;
				bool bSPMarket = GlobalModule.TodaysBetfairRaces[num].BSPMarket;
				bool goesInPlay = GlobalModule.TodaysBetfairRaces[num].GoesInPlay;
				int courseType = GlobalModule.TodaysBetfairRaces[num].CourseType;
				int raceClass = GlobalModule.TodaysBetfairRaces[num].RaceClass;
				int handicap = GlobalModule.TodaysBetfairRaces[num].Handicap;
				ulong raceType = GlobalModule.TodaysBetfairRaces[num].RaceType;
				ulong altRaceType = GlobalModule.TodaysBetfairRaces[num].AltRaceType;
				ulong raceDistance = GlobalModule.TodaysBetfairRaces[num].RaceDistance;
				ulong course = GlobalModule.TodaysBetfairRaces[num].Course1;
				ulong course2 = GlobalModule.TodaysBetfairRaces[num].Course2;
				ulong course3 = GlobalModule.TodaysBetfairRaces[num].Course3;
				ulong course4 = GlobalModule.TodaysBetfairRaces[num].Course4;
				ulong course5 = GlobalModule.TodaysBetfairRaces[num].Course5;
				int marketType = GlobalModule.TodaysBetfairRaces[num].MarketType;
				int numberOfWinners = GlobalModule.TodaysBetfairRaces[num].NumberOfWinners;
				int declaredRunners = GlobalModule.TodaysBetfairRaces[num].DeclaredRunners;
				DateTime uTCStartTime = GlobalModule.TodaysBetfairRaces[num].UTCStartTime;
				int meetingTimeType = GlobalModule.TodaysBetfairRaces[num].MeetingTimeType;
				if (IsValidRace(sport, country, bSPMarket, goesInPlay, courseType, raceClass, handicap, raceType, altRaceType, raceDistance, course, course2, course3, course4, course5, marketType, numberOfWinners, declaredRunners, uTCStartTime, meetingTimeType))
				{
					// Day and month become single-bit masks to test against Criteria.RaceDays and
					// Criteria.RaceMonths. For example, currentDay 3 gives 8 and currentMonth 5
					// gives 2^4 = 16.
					int num2 = (int)Math.Pow(2.0, GlobalModule.currentDay);
					int num3 = (int)Math.Pow(2.0, GlobalModule.currentMonth - 1);
					MonitoredRaces monitoredRaces = new MonitoredRaces();
					// A race starts Included only when AutoInclude is 0 and both today's day bit
					// and month bit are set. Otherwise it is added excluded, and
					// ProcessCustomRaceInclusion may include it later when AutoInclude is above 1.
					if (Criteria.AutoInclude == 0 && (Criteria.RaceDays & num2) == num2 && (Criteria.RaceMonths & num3) == num3)
					{
						// When both market-type bits 1 and 2 are set for the sport (mask & 3 ==
						// 3), a market of type 1 is left out if DeselectWin is set, and one of
						// type 2 if DeselectPlace is set. Other market types stay included.
						if (GlobalModule.TodaysBetfairRaces[num].Sport == 1 && (Criteria.Horses.MarketTypes & 3) == 3)
						{
							monitoredRaces.Included = ((GlobalModule.TodaysBetfairRaces[num].MarketType != 1 || !Criteria.DeselectWin) && (GlobalModule.TodaysBetfairRaces[num].MarketType != 2 || !Criteria.DeselectPlace));
						}
						else if (GlobalModule.TodaysBetfairRaces[num].Sport == 2 && (Criteria.Dogs.MarketTypes & 3) == 3)
						{
							monitoredRaces.Included = ((GlobalModule.TodaysBetfairRaces[num].MarketType != 1 || !Criteria.DeselectWin) && (GlobalModule.TodaysBetfairRaces[num].MarketType != 2 || !Criteria.DeselectPlace));
						}
						else
						{
							monitoredRaces.Included = true;
						}
					}
					else
					{
						monitoredRaces.Included = false;
					}
					// RaceNo keeps the index into TodaysBetfairRaces, which every lookup by race
					// number relies on. AssocRaceIndex stays -1 until UpdateAssocRaceIndices runs.
					monitoredRaces.RaceNo = num;
					monitoredRaces.AssocRaceIndex = -1;
					monitoredRaces.ID = GlobalModule.TodaysBetfairRaces[num].ID;
					monitoredRaces.AltID = GlobalModule.TodaysBetfairRaces[num].AltID;
					monitoredRaces.Sport = sport;
					monitoredRaces.Country = country;
					monitoredRaces.CourseType = courseType;
					// The race type is wrapped in pipe characters, so 12 becomes "|12|".
					monitoredRaces.RaceType = $"|{raceType}|";
					monitoredRaces.RaceDistance = raceDistance;
					monitoredRaces.RaceNumber = GlobalModule.TodaysBetfairRaces[num].RaceNumber;
					monitoredRaces.StartTime = GlobalModule.TodaysBetfairRaces[num].StartTime;
					monitoredRaces.UTCStartTime = GlobalModule.TodaysBetfairRaces[num].UTCStartTime;
					// Only DisplayStartTime goes through ConvertToUKTime, and only when
					// UKTimeOnRaceGrid is set; StartTime keeps the source value.
					monitoredRaces.DisplayStartTime = ((!GlobalModule.UKTimeOnRaceGrid) ? monitoredRaces.StartTime : ConvertToUKTime(monitoredRaces.StartTime));
					monitoredRaces.Venue = GlobalModule.TodaysBetfairRaces[num].Venue;
					monitoredRaces.VenueCode = GlobalModule.TodaysBetfairRaces[num].VenueCode;
					monitoredRaces.Description = GlobalModule.TodaysBetfairRaces[num].Name;
					monitoredRaces.RaceDescriptor = $"{GlobalModule.TodaysBetfairRaces[num].Venue} ({GlobalModule.TodaysBetfairRaces[num].Name})";
					monitoredRaces.SortName = GlobalModule.TodaysBetfairRaces[num].SortName;
					monitoredRaces.GoesInPlay = GlobalModule.TodaysBetfairRaces[num].GoesInPlay;
					monitoredRaces.Winner = string.Empty;
					monitoredRaces.CorrectedWinner = false;
					monitoredRaces.ExchangeID = GlobalModule.TodaysBetfairRaces[num].ExchangeID;
					monitoredRaces.MarketID = GlobalModule.TodaysBetfairRaces[num].MarketID;
					monitoredRaces.MarketType = GlobalModule.TodaysBetfairRaces[num].MarketType;
					monitoredRaces.EWMarket = false;
					monitoredRaces.BSPMarket = GlobalModule.TodaysBetfairRaces[num].BSPMarket;
					monitoredRaces.CantGetResult = IsUnreachableResult(num);
					monitoredRaces.MarketStatus = GlobalModule.TodaysBetfairRaces[num].MarketStatus;
					monitoredRaces.MarketStatusCode = GetMarketStatusCode(GlobalModule.TodaysBetfairRaces[num].MarketStatus);
					monitoredRaces.InPlayDelay = GlobalModule.TodaysBetfairRaces[num].InPlayDelay;
					monitoredRaces.HasBeenInPlay = GlobalModule.TodaysBetfairRaces[num].HasBeenInPlay;
					monitoredRaces.Monitoring = GlobalModule.TodaysBetfairRaces[num].Monitoring;
					monitoredRaces.AwaitingResult = 0;
					monitoredRaces.AwaitingResultFlag = false;
					monitoredRaces.RaceStatus = string.Empty;
					// Selection and bet lists start empty, while Reserves, Subs and Runners start
					// null, so code reading those three must allow for null.
					monitoredRaces.SelectedRunners = new List<long>();
					monitoredRaces.MustRun = new List<long>();
					monitoredRaces.Reserves = null;
					monitoredRaces.Subs = null;
					monitoredRaces.AttemptedBets = new List<long>();
					monitoredRaces.Bets = new List<RaceSelections>();
					monitoredRaces.Runners = null;
					monitoredRaces.NumNonRunners = 0;
					monitoredRaces.NumRunners = 0;
					// Favourite odds start at -1.0, below any real price.
					monitoredRaces.FavOdds = -1.0;
					monitoredRaces.FavLiveOdds = -1.0;
					monitoredRaces.Commentary = string.Empty;
					monitoredRaces.SubReason = string.Empty;
					monitoredRaces.SinglePass = false;
					monitoredRaces.RowVisible = true;
					monitoredRaces.Skipped = false;
					monitoredRaces.TimeMarketSettledByTBE = nullDate;
					Races.Add(monitoredRaces);
				}
			}
		}

		/// <summary>
		/// A race's result counts as unreachable exactly when GetResultType returns -1 for its race
		/// number.
		/// </summary>
		private bool IsUnreachableResult(int nRace)
		{
			bool result = false;
			if (GetResultType(nRace) == -1)
			{
				result = true;
			}

			return result;
		}

		/// <summary>
		/// A negative index from the race-number lookup is ignored, leaving Races unchanged.
		/// </summary>
		public void UpdateBSPMarket(int nRace, bool status)
		{
			int raceIndexByRaceNo = GetRaceIndexByRaceNo(nRace);
			if (raceIndexByRaceNo >= 0)
			{
				Races[raceIndexByRaceNo].BSPMarket = status;
			}
		}

		/// <summary>
		/// Recomputes CantGetResult for every row. It then clears DataSource before setting it back
		/// to Races, so the grid binds to the list again before the refresh.
		/// </summary>
		public void UpdateUnreachableResult()
		{
			if (Races != null && Races.Count > 0)
			{
				for (int i = 0; i < Races.Count; i++)
				{
					Races[i].CantGetResult = IsUnreachableResult(Races[i].RaceNo);
				}
			}

			grdRaces.DataSource = null;
			grdRaces.DataSource = Races;
			RefreshRaceGrid();
		}

		/// <summary>
		/// Call after CreateRaceArray has prepared Races. Associated indices are linked only once
		/// all rows exist, because an associated market may appear later in the list.
		/// </summary>
		public void CreateRaces(SortedList sListRaces)
		{
			for (int i = 0; i < sListRaces.Count; i++)
			{
				CreateRace(i, sListRaces);
			}

			UpdateAssocRaceIndices();
		}

		/// <summary>
		/// Stores, for each row, the Races position of the race whose MarketID matches its source
		/// race's AssocMarketID, as returned by GetRaceIndexByMarketID. These are positions in
		/// Races, so they must be recomputed whenever Races is reordered.
		/// </summary>
		private void UpdateAssocRaceIndices()
		{
			if (Races != null && Races.Count != 0)
			{
				for (int i = 0; i < Races.Count; i++)
				{
					int raceNo = Races[i].RaceNo;
					string assocMarketID = GlobalModule.TodaysBetfairRaces[raceNo].AssocMarketID;
					int raceIndexByMarketID = GetRaceIndexByMarketID(assocMarketID);
					Races[i].AssocRaceIndex = raceIndexByMarketID;
				}
			}
		}

		/// <summary>
		/// Copies the new start time and sort name from TodaysBetfairRaces into the matching row,
		/// logs the old and new values, and sets StartTimeChanged. The list is re-sorted and the
		/// grid refreshed even when no row matched.
		/// </summary>
		public void UpdateChangedRaceStartTime(int raceNo)
		{
			if (Races != null && Races.Count != 0)
			{
				int raceIndexByRaceNo = GetRaceIndexByRaceNo(raceNo);
				if (raceIndexByRaceNo >= 0)
				{
					Utils.LogDebug(DebugLog, $"{raceIndexByRaceNo} : Updated local start time from {Races[raceIndexByRaceNo].StartTime:HH:mm} to {GlobalModule.TodaysBetfairRaces[raceNo].StartTime:HH:mm}");
					Utils.LogDebug(DebugLog, $"{raceIndexByRaceNo} : Updated sort name from {Races[raceIndexByRaceNo].SortName} to {GlobalModule.TodaysBetfairRaces[raceNo].SortName}");
					Races[raceIndexByRaceNo].StartTime = GlobalModule.TodaysBetfairRaces[raceNo].StartTime;
					Races[raceIndexByRaceNo].UTCStartTime = GlobalModule.TodaysBetfairRaces[raceNo].UTCStartTime;
					Races[raceIndexByRaceNo].DisplayStartTime = (GlobalModule.UKTimeOnRaceGrid ? ConvertToUKTime(Races[raceIndexByRaceNo].StartTime) : Races[raceIndexByRaceNo].StartTime);
					Races[raceIndexByRaceNo].StartTimeChanged = true;
					Races[raceIndexByRaceNo].SortName = GlobalModule.TodaysBetfairRaces[raceNo].SortName;
				}

				// Re-sorted because a changed start time moves the race's sort name; associated
				// race indices into Races are recomputed after this.
				Races.Sort((MonitoredRaces x, MonitoredRaces y) => x.SortName.CompareTo(y.SortName));
				UpdateAssocRaceIndices();
				grdRaces.RefreshDataSource();
			}
		}

		/// <summary>
		/// Sets the text of the control two levels above panRaces to the criteria title. The count
		/// of manually selected runners is added in brackets when a sport is checked with selection
		/// type 0 and auto-select is off; for example, 3 horse and 2 dog selections give "Title
		/// (5)". With ShowManualSelCount off only the title is shown, and with no races the text is
		/// left as it was.
		/// </summary>
		public void UpdateTabWithManualSelectionsCount()
		{
			if (!GlobalModule.ShowManualSelCount)
			{
				panRaces.Parent.Parent.Text = Criteria.Title;
				return;
			}

			if (Races != null && Races.Count != 0)
			{
				bool flag = false;
				int num = 0;
				if (chkHorses.Checked && rgHorseSelectionType.SelectedIndex == 0 && !chkAutoSelectRunners.Checked)
				{
					flag = true;
					for (int i = 0; i < Races.Count; i++)
					{
						if (Races[i].Sport == 1)
						{
							num += Races[i].SelectedRunners.Count;
						}
					}
				}

				if (chkDogs.Checked && rgDogSelectionType.SelectedIndex == 0 && !chkAutoSelectRunners.Checked)
				{
					flag = true;
					for (int j = 0; j < Races.Count; j++)
					{
						if (Races[j].Sport == 2)
						{
							num += Races[j].SelectedRunners.Count;
						}
					}
				}

				panRaces.Parent.Parent.Text = (flag ? $"{Criteria.Title} ({num})" : Criteria.Title);
			}
		}

		/// <summary>
		/// Re-derives DisplayStartTime for every row from StartTime using the current UK-time
		/// setting, then refreshes the title label.
		/// </summary>
		public void UpdateRaceStartTimes()
		{
			if (Races != null && Races.Count != 0)
			{
				for (int i = 0; i < Races.Count; i++)
				{
					Races[i].DisplayStartTime = (GlobalModule.UKTimeOnRaceGrid ? ConvertToUKTime(Races[i].StartTime) : Races[i].StartTime);
				}

				UpdateRaceTitle();
			}
		}

		public void UpdateRaceTitle()
		{
			// The grid's data-source row index is used to index Races directly. If no row is
			// focused, the label is left unchanged.
			int focusedDataSourceRowIndex = gvRaces.GetFocusedDataSourceRowIndex();
			if (focusedDataSourceRowIndex >= 0)
			{
				labRaceTitle.Text = $"{Races[focusedDataSourceRowIndex].DisplayStartTime:HH:mm} {Races[focusedDataSourceRowIndex].Venue} ({Races[focusedDataSourceRowIndex].Description})";
			}
		}

		#endregion

		#region Handle Custom Include

		public void AutoIncludeRaces()
		{
			if (Races != null)
			{
				ProcessCustomRaceInclusion();
			}
		}

		/// <summary>
		/// Parses txtQualifyingRaceSeq as pipe-separated numbers into QualifyingRaces, taking
		/// absolute values and storing 0 for any part that is not a number or overflows. A "*" part
		/// ends parsing and sets QualifyingRaceDefaultToInclude. The default multiplier is 1.0 when
		/// "*" comes first, otherwise the last parsed value; for example, "2|1.5|*" gives [2, 1.5]
		/// and multiplier 1.5. Blank text leaves both the list and the flag untouched.
		/// </summary>
		public void InitQualifyingRaces()
		{
			double num2 = 0.0;
			double num3 = 0.0;
			if (!Utils.IsBlank(txtQualifyingRaceSeq.Text))
			{
				string[] array = txtQualifyingRaceSeq.Text.Trim().Split('|');
				QualifyingRaces = new List<double>();
				Parameters.QualifyingRaceDefaultToInclude = false;
				for (int i = 0; !Parameters.QualifyingRaceDefaultToInclude && i < array.Length; i++)
				{
					if (array[i].Trim() == "*")
					{
						if (i == 0)
						{
							num3 = 1.0;
							num2 = 1.0;
						}
						else
						{
							num3 = num2;
							num2 = num3;
						}

						Parameters.QualifyingRaceDefaultToInclude = true;
						Parameters.QualifyingRaceDefaultMultiplier = num3;
					}
					else
					{
						if (i != 0)
						{
							num3 = num2;
						}
						try
						{
							num2 = Math.Abs(Convert.ToDouble(array[i]));
						}
						catch (OverflowException)
						{
							num2 = 0.0;
						}
						catch (FormatException)
						{
							num2 = 0.0;
						}

						QualifyingRaces.Add(num2);
					}
				}
			}
		}

		/// <summary>
		/// Applies Criteria.CustomAutoInclude, a comma-separated list of 1-based race positions,
		/// ranges "a-b" and "*". It runs only when AutoInclude is above 1, today's day and month
		/// bits are set and the string is not blank. Items only ever set Included to true, never
		/// false.
		/// </summary>
		public void ProcessCustomRaceInclusion()
		{
			int num = (int)Math.Pow(2.0, GlobalModule.currentDay);
			int num2 = (int)Math.Pow(2.0, GlobalModule.currentMonth - 1);
			if (Criteria.AutoInclude <= 1 || (Criteria.RaceDays & num) != num || (Criteria.RaceMonths & num2) != num2 || Utils.IsBlank(Criteria.CustomAutoInclude))
			{
				return;
			}

			string[] array = Criteria.CustomAutoInclude.Split(',');
			int num3 = 0;
			for (int i = 0; i < array.Length; i++)
			{
				// num3 holds the last position handled, so "*" includes every row from zero-based
				// index num3 onward. For example, "3,*" includes race 3 and every race after it,
				// while "*" alone includes all races.
				if (array[i].Contains("*"))
				{
					for (int j = num3; j < Races.Count; j++)
					{
						Races[j].Included = true;
					}

					continue;
				}

				// Each end of a range is raised to at least 1, and the ends may come in either
				// order; positions beyond Races.Count are skipped. For example, "5-2" includes
				// races 2 to 5 and leaves num3 at 5. An item with more than one "-" stops
				// processing of the rest of the list.
				if (array[i].Contains("-"))
				{
					string[] array2 = array[i].Split('-');
					if (array2.Length != 2)
					{
						break;
					}

					try
					{
						int num4 = Convert.ToInt32(array2[0]);
						if (num4 < 1)
						{
							num4 = 1;
						}

						int num5 = Convert.ToInt32(array2[1]);
						if (num5 < 1)
						{
							num5 = 1;
						}

						num3 = Math.Min(num4, num5);
						for (int k = num3; k <= Math.Max(num4, num5); k++)
						{
							if (k <= Races.Count)
							{
								Races[k - 1].Included = true;
							}
						}

						num3 = Math.Max(num4, num5);
					}
					catch (OverflowException)
					{
					}
					catch (FormatException)
					{
					}

					continue;
				}

				// A single number includes that race when it lies in 1..Races.Count. num3 is set
				// to it even when it is out of range, and a non-numeric item is skipped.
				try
				{
					int num6 = Convert.ToInt32(array[i]);
					if (num6 >= 1 && num6 <= Races.Count)
					{
						Races[num6 - 1].Included = true;
					}

					num3 = num6;
				}
				catch (OverflowException)
				{
				}
				catch (FormatException)
				{
				}
			}
		}

		#endregion

		#region Task Functions

		/// <summary>
		/// Counts the list entries that pass IsValidRace without adding rows. Races then gets a new
		/// empty list if any pass, or is cleared if none do (staying null if it was null), and the
		/// runners grid is unbound either way. _RaceListBuilt is false while this runs and true
		/// afterwards.
		/// </summary>
		public void CreateRaceArray(SortedList slistRaces)
		{
			_RaceListBuilt = false;
			int num = 0;
			for (int i = 0; i < slistRaces.Count; i++)
			{
				int num2 = (int)slistRaces.GetByIndex(i);
				int sport = GlobalModule.TodaysBetfairRaces[num2].Sport;
				int country = GlobalModule.TodaysBetfairRaces[num2].Country;
				bool bSPMarket = GlobalModule.TodaysBetfairRaces[num2].BSPMarket;
				bool goesInPlay = GlobalModule.TodaysBetfairRaces[num2].GoesInPlay;
				int courseType = GlobalModule.TodaysBetfairRaces[num2].CourseType;
				int raceClass = GlobalModule.TodaysBetfairRaces[num2].RaceClass;
				int handicap = GlobalModule.TodaysBetfairRaces[num2].Handicap;
				ulong raceType = GlobalModule.TodaysBetfairRaces[num2].RaceType;
				ulong altRaceType = GlobalModule.TodaysBetfairRaces[num2].AltRaceType;
				ulong raceDistance = GlobalModule.TodaysBetfairRaces[num2].RaceDistance;
				_ = GlobalModule.TodaysBetfairRaces[num2].RaceNumber;
				ulong course = GlobalModule.TodaysBetfairRaces[num2].Course1;
				ulong course2 = GlobalModule.TodaysBetfairRaces[num2].Course2;
				ulong course3 = GlobalModule.TodaysBetfairRaces[num2].Course3;
				ulong course4 = GlobalModule.TodaysBetfairRaces[num2].Course4;
				ulong course5 = GlobalModule.TodaysBetfairRaces[num2].Course5;
				int marketType = GlobalModule.TodaysBetfairRaces[num2].MarketType;
				int numberOfWinners = GlobalModule.TodaysBetfairRaces[num2].NumberOfWinners;
				int declaredRunners = GlobalModule.TodaysBetfairRaces[num2].DeclaredRunners;
				DateTime uTCStartTime = GlobalModule.TodaysBetfairRaces[num2].UTCStartTime;
				int meetingTimeType = GlobalModule.TodaysBetfairRaces[num2].MeetingTimeType;
				if (IsValidRace(sport, country, bSPMarket, goesInPlay, courseType, raceClass, handicap, raceType, altRaceType, raceDistance, course, course2, course3, course4, course5, marketType, numberOfWinners, declaredRunners, uTCStartTime, meetingTimeType))
				{
					num++;
				}
			}

			if (num > 0)
			{
				Races = new List<MonitoredRaces>();
				grdRunners.DataSource = null;
				gvRunners.RefreshData();
			}
			else
			{
				if (Races != null)
				{
					Races.Clear();
				}

				grdRunners.DataSource = null;
				gvRunners.RefreshData();
			}
			_RaceListBuilt = true;
		}

		public void DisableReload()
		{
			btnReloadRaces.Enabled = false;
		}

		/// <summary>
		/// Copies the race's status text to its row, or blanks it once the market status is Closed.
		/// </summary>
		public void DisplayLiveStatus(int nRace)
		{
			int raceIndexByRaceNo = GetRaceIndexByRaceNo(nRace);
			if (raceIndexByRaceNo >= 0)
			{
				if (GlobalModule.TodaysBetfairRaces[nRace].MarketStatus == TBEMarketStatus.Closed)
				{
					Races[raceIndexByRaceNo].RaceStatus = "";
				}
				else
				{
					Races[raceIndexByRaceNo].RaceStatus = GlobalModule.TodaysBetfairRaces[nRace].RaceStatusText;
				}
			}
		}

		#endregion

		#region Custom Race Selection

		/// <summary>
		/// The dog country mask uses the same bit values as the horse one for the boxes shown: UK
		/// is 1 and AUS is 16. It is compared with Criteria.Dogs.Country.
		/// </summary>
		private void DogCountryCheck(object sender, EventArgs e)
		{
			if (!InitialiseComplete)
			{
				return;
			}

			int num = 0;
			if (chkDogUK.Checked)
			{
				num += 1;
			}

			if (chkDogAUS.Checked)
			{
				num += 16;
			}

			if (num != Criteria.Dogs.Country)
			{
				btnReloadRaces.Enabled = true;
			}
			else
			{
				btnReloadRaces.Enabled = false;
			}
		}

		/// <summary>
		/// The dog course-type mask uses BAGS 1, Eve 2 and TV 4, compared with
		/// Criteria.Dogs.CourseType.
		/// </summary>
		private void DogCourseTypeCheck(object sender, EventArgs e)
		{
			if (!InitialiseComplete)
			{
				return;
			}

			int num = 0;
			if (chkDogBAGS.Checked)
			{
				num += 1;
			}

			if (chkDogEve.Checked)
			{
				num += 2;
			}

			if (chkDogTV.Checked)
			{
				num += 4;
			}

			if (num != Criteria.Dogs.CourseType)
			{
				btnReloadRaces.Enabled = true;
			}
			else
			{
				btnReloadRaces.Enabled = false;
			}
		}

		#endregion

		#region Background Task Functions

		/// <summary>
		/// Fetches the URL with a GET, using BFTimeout and the default proxy, with default
		/// credentials unless NoProxyCredentials is set. The body is written as UTF-8 to a .csv
		/// file in the startup folder named after the last URL segment, so a URL ending "/tips"
		/// writes tips.csv. If reading the body fails, the file is still created empty; exceptions
		/// from GetResponse pass to the caller.
		/// </summary>
		private void DownloadTipsFile(string sURL)
		{
			string text = null;
			HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(sURL);
			webRequest.Method = "GET";
			webRequest.Timeout = GlobalModule.BFTimeout;
			webRequest.Proxy = WebRequest.DefaultWebProxy;
			if (!GlobalModule.NoProxyCredentials)
			{
				webRequest.Credentials = CredentialCache.DefaultCredentials;
				webRequest.Proxy.Credentials = CredentialCache.DefaultCredentials;
			}
			WebResponse response = webRequest.GetResponse();
			using (StreamReader streamReader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
			{
				try
				{
					text = streamReader.ReadToEnd();
				}
				catch
				{
				}
				finally
				{
					streamReader.Close();
				}
			}
			string text2 = $"{Application.StartupPath}/{ExtractFilename(sURL)}.csv";
			using (StreamWriter streamWriter = new StreamWriter(text2, false, Encoding.UTF8))
			{
				try
				{
					if (text != null)
					{
						streamWriter.Write(text);
					}
				}
				catch
				{
				}
				finally
				{
					streamWriter.Close();
				}
			}
		}

		/// <summary>
		/// Returns the text after the last "/", or an empty string when there is none. For example,
		/// "a/b/c.txt" gives "c.txt", and a trailing slash gives an empty string.
		/// </summary>
		public string ExtractFilename(string sURL)
		{
			string result = string.Empty;
			int num = sURL.LastIndexOf("/");
			if (num >= 0)
			{
				result = sURL.Substring(num + 1, sURL.Length - num - 1);
			}

			return result;
		}

		#endregion

		#region Public Utility Functions

		/// <summary>
		/// Hides gcVirtualBank when the virtual bank is off, calls ResetMariaStake, applies the
		/// global override switches and sets LoadFirstRace.
		/// </summary>
		public void FinaliseSettings()
		{
			if (!Parameters.UseVirtualBank)
			{
				gcVirtualBank.Visible = false;
			}

			ResetMariaStake();
			UpdateOverrides(GlobalModule.EnableOverrides, GlobalModule.EnableAdvOverrides);
			Parameters.LoadFirstRace = true;
		}

		/// <summary>
		/// Returns the index in that row's Runners of the first runner whose ShortName equals
		/// sSelection exactly. It returns -1 when there is no match, when nRace is outside Races,
		/// or when Runners is null. nRace here is a position in Races, not a race number.
		/// </summary>
		private int FindSelectionInRace(int nRace, string sSelection)
		{
			int num = -1;
			if (Races == null || nRace < 0 || Races.Count <= nRace || Races[nRace].Runners == null)
			{
				return num;
			}

			for (int i = 0; num < 0 && i < Races[nRace].Runners.Count; i++)
			{
				if (Races[nRace].Runners[i].ShortName == sSelection)
				{
					num = i;
				}
			}

			return num;
		}

		#endregion

		#region 1326 Progression

		/// <summary>
		/// Returns the stake units for a step of the 1-3-2-6 sequence: 0 gives 1, 1 gives 3, 2
		/// gives 2 and 3 gives 6. Any other index, including negatives and 4 onward, gives 1, the
		/// same as the first step.
		/// </summary>
		private static int Get1326Stake(int index)
		{
			int result;
			switch (index)
			{
				case 0:
					result = 1;
					break;
				case 1:
					result = 3;
					break;
				case 2:
					result = 2;
					break;
				case 3:
					result = 6;
					break;
				default:
					result = 1;
					break;
			}
			return result;
		}

		#endregion

		#region Odds Commentary

		/// <summary>
		/// Prices above 1000 are reported as having no available odds. Otherwise the message shows
		/// the price and range to two decimals; for example, 4.5 with range 2 to 4 gives "Odds
		/// (4.50) outside range [2.00-4.00]". The method does not itself compare dOdds with the
		/// range.
		/// </summary>
		private static string OddsRangeCommentary(double dOdds, double minOdds, double maxOdds, bool bLive)
		{
			string result = string.Empty;
			if (dOdds > 1000.0)
			{
				result = "No available odds on the market for the selected runner";
			}
			else
			{
				if (bLive)
				{
					result = $"Live odds ({dOdds:F2}) outside range [{minOdds:F2}-{maxOdds:F2}]";
				}
				else
				{
					result = $"Odds ({dOdds:F2}) outside range [{minOdds:F2}-{maxOdds:F2}]";
				}
			}

			return result;
		}

		#endregion

		#region Odds Functions

		/// <summary>
		/// Moves a price according to nAdjust: 2 scales the part above 1 by dPct percent, 1 scales
		/// the whole price by dPct percent, and any other value steps nTicks places along
		/// GlobalModule.Ticks. Without bReversePrices, bet type 0 moves to lower prices and type 1
		/// to higher ones; the reverse flag swaps these directions. Prices below 1.01 or above 1000
		/// are returned unchanged.
		/// </summary>
		private double GetSureOdds(double dOdds, int nTicks, double dPct, int nAdjust, int nBetType, bool bReversePrices)
		{
			double result = dOdds;
			if (result < 1.01 || result > 1000.0)
			{
				return result;
			}

			if (!bReversePrices)
			{
				if (nAdjust == 2)
				{
					if (nBetType == 0)
					{
						// For example, 5.0 with dPct 10 for type 0 gives (5 - 1) * 0.9 + 1 = 4.6,
						// rounded to two places with midpoints away from zero, then passed to
						// GetValidOdds.
						result = Math.Round((dOdds - 1.0) * ((100.0 - dPct) / 100.0) + 1.0, 2, MidpointRounding.AwayFromZero);
					}
					else if (nBetType == 1)
					{
						result = Math.Round((dOdds - 1.0) * ((100.0 + dPct) / 100.0) + 1.0, 2, MidpointRounding.AwayFromZero);
					}
					result = GetValidOdds(result);
				}
				else if (nAdjust == 1)
				{
					if (nBetType == 0)
					{
						// For example, 5.0 with dPct 10 for type 0 gives 4.5 before GetValidOdds.
						result = Math.Round(dOdds * ((100.0 - dPct) / 100.0), 2, MidpointRounding.AwayFromZero);
					}
					else if (nBetType == 1)
					{
						result = Math.Round(dOdds * ((100.0 + dPct) / 100.0), 2, MidpointRounding.AwayFromZero);
					}
					result = GetValidOdds(result);
				}
				else
				{
					int num = nTicks;
					int num2 = 0;
					// The tick position is found by an exact match of the price rounded to two
					// places. If that misses, the GetValidOdds value is searched instead, and type
					// 0 takes one step fewer. If neither is found, the price is returned
					// unchanged.
					int i = Array.IndexOf(GlobalModule.Ticks, Math.Round(dOdds, 2));
					if (i == -1)
					{
						double validOdds = GetValidOdds(dOdds);
						num = ((nBetType == 0) ? (num - 1) : num);
						i = Array.IndexOf(GlobalModule.Ticks, validOdds);
					}
					if (i >= 0)
					{
						if (nBetType == 0)
						{
							// The index is clamped to 0 at the bottom and 349 at the top; for
							// example, position 10 with nTicks 3 gives index 7 for type 0.
							num2 = Math.Max(0, i - num);
						}
						else if (nBetType == 1)
						{
							num2 = Math.Min(349, i + num);
						}
						result = GlobalModule.Ticks[num2];
					}
				}
			}
			else if (nAdjust == 2)
			{
				// With bReversePrices, type 0 scales up instead: 5.0 with dPct 10 gives (5 - 1) *
				// 1.1 + 1 = 5.4.
				if (nBetType == 0)
				{
					result = Math.Round((dOdds - 1.0) * ((100.0 + dPct) / 100.0) + 1.0, 2, MidpointRounding.AwayFromZero);
				}
				else if (nBetType == 1)
				{
					result = Math.Round((dOdds - 1.0) * ((100.0 - dPct) / 100.0) + 1.0, 2, MidpointRounding.AwayFromZero);
				}
				result = GetValidOdds(result);
			}
			else if (nAdjust == 1)
			{
				if (nBetType == 0)
				{
					result = Math.Round(dOdds * ((100.0 + dPct) / 100.0), 2, MidpointRounding.AwayFromZero);
				}
				else if (nBetType == 1)
				{
					result = Math.Round(dOdds * ((100.0 - dPct) / 100.0), 2, MidpointRounding.AwayFromZero);
				}
				result = GetValidOdds(result);
			}
			else
			{
				// In reverse tick mode, type 0 steps up the ladder and type 1 steps down, with the
				// same clamping and the same one-step-fewer rule for type 0 when the price was off
				// the ladder.
				int num = nTicks;
				int num2 = 0;
				int i = Array.IndexOf(GlobalModule.Ticks, Math.Round(dOdds, 2));
				if (i == -1)
				{
					double validOdds = GetValidOdds(dOdds);
					num = ((nBetType == 0) ? (num - 1) : num);
					i = Array.IndexOf(GlobalModule.Ticks, validOdds);
				}
				if (i >= 0)
				{
					if (nBetType == 0)
					{
						num2 = Math.Min(349, i + num);
					}
					else if (nBetType == 1)
					{
						num2 = Math.Max(0, i - num);
					}
					result = GlobalModule.Ticks[num2];
				}
			}
			
			return result;
		}

		/// <summary>
		/// Does the same as GetSureOdds with every direction flipped. Without bReversePrices, type
		/// 0 moves to higher prices and type 1 to lower, and when the price is off the ladder it is
		/// type 1 that takes one step fewer. Prices below 1.01 or above 1000 are also returned
		/// unchanged.
		/// </summary>
		private double GetProfitOdds(double dOdds, int nTicks, double dPct, int nAdjust, int nBetType, bool bReversePrices)
		{
			double result = dOdds;
			if (result < 1.01 || result > 1000.0)
			{
				return result;
			}

			if (!bReversePrices)
			{
				if (nAdjust == 2)
				{
					if (nBetType == 0)
					{
						// For example, 5.0 with dPct 10 for type 0 gives (5 - 1) * 1.1 + 1 = 5.4
						// before GetValidOdds.
						result = Math.Round((dOdds - 1.0) * ((100.0 + dPct) / 100.0) + 1.0, 2, MidpointRounding.AwayFromZero);
					}
					else if (nBetType == 1)
					{
						result = Math.Round((dOdds - 1.0) * ((100.0 - dPct) / 100.0) + 1.0, 2, MidpointRounding.AwayFromZero);
					}
					result = GetValidOdds(result);
				}
				else if (nAdjust == 1)
				{
					if (nBetType == 0)
					{
						result = Math.Round(dOdds * ((100.0 + dPct) / 100.0), 2, MidpointRounding.AwayFromZero);
					}
					else if (nBetType == 1)
					{
						result = Math.Round(dOdds * ((100.0 - dPct) / 100.0), 2, MidpointRounding.AwayFromZero);
					}
					result = GetValidOdds(result);
				}
				else
				{
					int num = nTicks;
					int num2 = 0;
					int i = Array.IndexOf(GlobalModule.Ticks, Math.Round(dOdds, 2));
					if (i == -1)
					{
						double validOdds = GetValidOdds(dOdds);
						num = ((nBetType == 1) ? (num - 1) : num);
						i = Array.IndexOf(GlobalModule.Ticks, validOdds);
					}
					if (i >= 0)
					{
						if (nBetType == 0)
						{
							// For example, position 10 with nTicks 3 gives index 13 for type 0,
							// never past 349.
							num2 = Math.Min(349, i + num);
						}
						else if (nBetType == 1)
						{
							num2 = Math.Max(0, i - num);
						}
						result = GlobalModule.Ticks[num2];
					}
				}
			}
			else if (nAdjust == 2)
			{
				if (nBetType == 0)
				{
					// With reversed prices, type 0 lowers the price: 5.0 at 10 percent gives 4.6.
					result = Math.Round((dOdds - 1.0) * ((100.0 - dPct) / 100.0) + 1.0, 2, MidpointRounding.AwayFromZero);
				}
				else if (nBetType == 1)
				{
					result = Math.Round((dOdds - 1.0) * ((100.0 + dPct) / 100.0) + 1.0, 2, MidpointRounding.AwayFromZero);
				}
				result = GetValidOdds(result);
			}
			else if (nAdjust == 1)
			{
				if (nBetType == 0)
				{
					result = Math.Round(dOdds * ((100.0 - dPct) / 100.0), 2, MidpointRounding.AwayFromZero);
				}
				else if (nBetType == 1)
				{
					result = Math.Round(dOdds * ((100.0 + dPct) / 100.0), 2, MidpointRounding.AwayFromZero);
				}
				result = GetValidOdds(result);
			}
			else
			{
				int num = nTicks;
				int num2 = 0;
				int i = Array.IndexOf(GlobalModule.Ticks, Math.Round(dOdds, 2));
				if (i == -1)
				{
					double validOdds = GetValidOdds(dOdds);
					num = ((nBetType == 1) ? (num - 1) : num);
					i = Array.IndexOf(GlobalModule.Ticks, validOdds);
				}
				if (i >= 0)
				{
					if (nBetType == 0)
					{
						// Reverse tick mode here steps type 0 down and type 1 up, the same
						// directions as the non-reversed tick mode of GetSureOdds.
						num2 = Math.Max(0, i - num);
					}
					else if (nBetType == 1)
					{
						num2 = Math.Min(349, i + num);
					}
					result = GlobalModule.Ticks[num2];
				}
			}

			return result;
		}

		#endregion
	}
}
